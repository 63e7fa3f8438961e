using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references to labels and a button; it sets none of them.
/// </summary>
public class Btn_doer_action : MonoBehaviour
{
    public Text lbl_name;
    public Text lbl_time;
    public Text lbl_costs;
    public Text lbl_points;
    public Button Button;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
