using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Finance row with a name label, one label per day and a week total.
/// </summary>
public class Pnl_baserow_company_finance : MonoBehaviour
{
    public Text lbl_name;
    public Text[] lbl_days;
    public Text lbl_week;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
