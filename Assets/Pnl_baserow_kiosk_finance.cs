using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Kiosk finance row bound to the KioskFinance whose days it shows.
/// </summary>
public class Pnl_baserow_kiosk_finance : MonoBehaviour
{
    public KioskFinance kioskFinance;
    public Text lbl_name;
    public Text[] lbl_days;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
