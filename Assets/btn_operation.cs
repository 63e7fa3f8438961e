using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds UI references for a button bound to one Operation.
/// </summary>
public class Btn_operation : MonoBehaviour
{
    public Text lbl_name;
    public Button Button;
    public Operation operation;
    public tooltip tooltip;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
