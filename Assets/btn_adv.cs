using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds UI references for a button bound to one PromoteKioskChannel.
/// </summary>
public class Btn_adv : MonoBehaviour
{
    public Text lbl_name;
    public Button Button;
    public PromoteKioskChannel channel;
    public tooltip tooltip;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
