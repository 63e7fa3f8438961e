/*
 * Shows one row with the details of a kiosk's coffee machine, plus an info button. Start caches
 * the kiosk from the nearest parent pnl_baserow_kiosk. Each Update then takes that kiosk's current
 * machine and fills the labels, or hides the row when the kiosk has no machine.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class pnl_kiosk_coffeemachine: MonoBehaviour
{
    public Coffeemachine coffeemachine;
    public Kiosk kiosk;
    public GameObject row;
	public Text lbl_name;
	public Text lbl_productivity;
	public Text lbl_wear;
	public Text lbl_value;
	public Text lbl_ergonomic;
	public Text lbl_status;
    public Button btn_info;
    public Button btn_remove;
    public Slider action;
    public bool removing = false;
    public bool mounting = false;
    public bool repairing = false;
    public bool repair = false;
	public UIManagerScript UIManagerScript;
	public Image pnl_coffeemachine;
	public Company company;

	// Use this for initialization
	void Start () {
		company = Company.companyGlobal;

		
		btn_info.onClick.AddListener(() => {
			this.UIManagerScript.OpenBasePnl(coffeemachine);
			});

		// The kiosk is found through the parent row, so this panel must sit under a
		// pnl_baserow_kiosk, and any kiosk set in the Inspector is overwritten here.
		kiosk = GetComponentInParent(typeof(pnl_baserow_kiosk)).GetComponent<pnl_baserow_kiosk>().kiosk;
	}
	
	// Update is called once per frame
	void Update () {
        // If assigned to a kiosk, take its coffee machine.
        if (kiosk != null)
        {
            coffeemachine = kiosk.coffeemachine;
        }
        // If there is a coffee machine, display its details.
        if (coffeemachine != null)
        {
			row.SetActive(true);
			lbl_name.text = coffeemachine.name;
			lbl_productivity.text = coffeemachine.productivity.ToString() + " cups/hour";
			// Condition is divided by 100 and rounded to a whole number, e.g. 8750 shows as "88%".
			lbl_wear.text = (coffeemachine.condition / 100.0).ToString("F0") + "%";
			// Market value is in cents: -1250 becomes -12.50, and a parenthesized negative such as
			// "($12.50)" is rewritten as "-$12.50".
			lbl_value.text = string.Format("{0:C2}", coffeemachine.marketValue/100.00f).Replace("($", "-$").Replace(")", string.Empty);
			lbl_ergonomic.text = coffeemachine.ergonomic.ToString();
			lbl_status.text = coffeemachine.state.ToString();
			// Removal is offered only while the kiosk is closed.
			if(!kiosk.open){
				btn_remove.interactable = true;
			}else{
				btn_remove.interactable = false;
			}
       }else{
			row.SetActive(false);
	   }
    }
}
