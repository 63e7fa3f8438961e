using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Row for one recipe with price, brewing and sale controls and a tier requirement marker.
/// </summary>
public class Pnl_baserow_kioskrecipe : MonoBehaviour
{
    public Text lbl_name, lbl_sold, lbl_quality, lbl_complexity, lbl_brewtime, lbl_price, lbl_income, lbl_canBeBrewed, lbl_speed;

    public Button btn_price_plus, btn_price_minus, btn_brew, btn_sell, btn_info, btn_recipe;

    public Toggle tgl_brew;

    public GameObject redLine;

    public Pnl_kiosk_recipes_details pnl_details;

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
