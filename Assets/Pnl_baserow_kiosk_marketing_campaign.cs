using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the campaign and its labels; Start and Update are empty, so nothing here fills the labels.
/// </summary>
public class Pnl_baserow_kiosk_marketing_campaign : MonoBehaviour
{
	public KioskMarketing.KioskMarketingCampaign campaign;
	public Text lbl_name;
	public Text lbl_daysLeft;
	public Text lbl_budgetDay;
	public Text lbl_effect;
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
}
