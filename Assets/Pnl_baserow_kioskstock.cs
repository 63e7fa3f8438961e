using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Row for one stock item with yesterday, today and tomorrow quantities and buttons to plan or buy
/// urgently.
/// </summary>
public class Pnl_baserow_kioskstock : MonoBehaviour
{
    public Image icon;
    public Text lbl_name, lbl_yesterday_left, lbl_today_planned, lbl_today_bought, lbl_today_used, lbl_today_left, lbl_today_urgent, lbl_tommorow, lbl_tommorowToBuy, lbl_tommorowToBuyCost;
    public Button btn_plan_plus, btn_plan_minus, btn_buy_urgent_plus_1, btn_buy_urgent_plus_10, btn_buy_urgent_minus_1, btn_buy_urgent_minus_10;
    public GameObject tierReq;
    public Text lbl_tierReq;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
