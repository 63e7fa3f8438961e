/*
 * Shows one outdoor advert as a UI row and keeps it in sync with that advert. Start wires the
 * buttons and sets the labels that don't change. Update polls every frame: prices, whether the
 * kiosk can be afforded and the per-slot customer counts are rewritten each time. The
 * kiosk-dependent controls are redrawn through updateData only when the advert's lastUpdateTick
 * moves past this row's copy. zoneToggle flips the advert's zoneToggle flag, its attraction zone
 * and the button caption together, so all three stay matched.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Pnl_baserow_advOutdoor : MonoBehaviour
{
	public AdvOutdoor advOutdoor;
	public Text lbl_name;
	public Text lbl_price;
	public Text lbl_DayPrice;
	public Text lbl_visits;
	public Text lbl_range;
	public Text lbl_daysLeft;
	public Text lbl_kioskName;
	public Button btn_zone_toggle;
	public Button btn_kiosk;
	public Button btn_info;
	public Button btn_locate;
	public Button btn_assignKiosk;
	public Button btn_removeKiosk;
	public pnl_usable_kiosks pnlAllKiosks;
	public pnl_action action;
	public Text[] lbl_CustomersPass;
	public Text[] lbl_CustomersInterest;
	public Text lbl_CustomersPassWeek;
	public Text lbl_CustomersInterestWeek;


    public UIManagerScript UIManager;
    Company company;

    /// <summary>
    /// Starts at -1 so the first Update runs updateData for any advert whose tick is 0 or more.
    /// </summary>
    public int lastUpdateTick = -1;


    // Use this for initialization
    void Start()
	{
		UIManager = UIManagerScript.UIManagerGlobal;
		company = Game.gameGlobal.company;

		// The action panel is shown whenever it is assigned, but its target object is set only
		// when an advert is present too.
		if (action)
		{
			action.gameObject.SetActive(true);
		}
		if (advOutdoor && action)
		{
			action.gameObject.SetActive(true);
			action.obj = advOutdoor;
		}

		if (btn_info)
		{
            // The lambdas read the advOutdoor field when clicked, so they act on whichever advert
            // the row holds at that moment.
            btn_info.onClick.AddListener(() =>
            {
                UIManager.OpenBasePnl(advOutdoor);
            });
        }
		if (btn_locate)
		{
			btn_locate.onClick.AddListener(() =>
			{
				UIManager.Locate(advOutdoor.transform);
			});
		}

		if (lbl_name)
		{
			lbl_name.text = advOutdoor.name;
		}

		if (btn_zone_toggle)
		{
			btn_zone_toggle.onClick.AddListener(() =>
			{
				zoneToggle();
			});
		}

		// The caption is set from the current flag so it already matches the zone's state before
		// any click; zoneToggle keeps it matched afterwards.
		if (btn_zone_toggle)
		{
			if (!advOutdoor.zoneToggle)
			{
				btn_zone_toggle.GetComponentInChildren<Text>().text = "Show zone";
			}
			else
			{
				btn_zone_toggle.GetComponentInChildren<Text>().text = "Hide zone";
			}
		}

		if(btn_removeKiosk)
		{
			btn_removeKiosk.onClick.AddListener(() => {
				advOutdoor.RemoveKiosk();
			});
		}

		if (lbl_range)
		{
			// Visibility is divided by 10 for display, so a visibility of 250 reads as "25m".
			lbl_range.text = (advOutdoor.visibility / 10).ToString() + "m";
		}

		if (btn_assignKiosk)
        {
			btn_assignKiosk.onClick.AddListener(() =>
			{
				pnlAllKiosks.ShowPanel(this.transform);
			});
		}
	}

    void Update()
	{
		if (advOutdoor)
		{
			// Polling the tick avoids rebuilding listeners and kiosk labels every frame; only a
			// newer advert tick triggers updateData.
			if(lastUpdateTick < advOutdoor.lastUpdateTick)
			{
				updateData();
				lastUpdateTick = advOutdoor.lastUpdateTick;
			}
			if(lbl_DayPrice)
            {
				lbl_DayPrice = Helpers.AsMoney(lbl_DayPrice, advOutdoor.DayPrice, 0);
			}
			if (lbl_price)
			{
				lbl_price = Helpers.AsMoney(lbl_price, advOutdoor.PlacePrice, 0);
			}
			if (btn_assignKiosk)
			{
				// Assigning needs cash for both prices at once: with 90 cash, a day price of 20
				// and a place price of 80, the total is 100, so the button is disabled with a
				// reason.
				if(company.finance.Cash < advOutdoor.DayPrice + advOutdoor.PlacePrice)
                {
					Helpers.Disable(btn_assignKiosk, "Not enough money");
                }
                else
                {
					Helpers.Enable(btn_assignKiosk);
				}
			}
			// Label i shows customersPass[i], so customersPass needs at least as many entries as
			// there are labels; empty label slots are skipped, and i is passed on as the slot
			// index.
			for (int i = 0; i < lbl_CustomersPass.Count(); i++)
			{
				if (lbl_CustomersPass[i])
				{
					lbl_CustomersPass[i] = Helpers.AsKioskMarketing(lbl_CustomersPass[i], advOutdoor.customersPass[i], i);
				}
			}
			if (lbl_CustomersPassWeek)
			{
				// The weekly total sums every entry of customersPass, including entries that have
				// no label.
				lbl_CustomersPassWeek.text = advOutdoor.customersPass.Sum().ToString();
			}
			for (int i = 0; i < lbl_CustomersInterest.Count(); i++)
			{
				if (lbl_CustomersInterest[i])
				{
					lbl_CustomersInterest[i] = Helpers.AsKioskMarketing(lbl_CustomersInterest[i], advOutdoor.customersLearn[i], i);
				}
			}
			if (lbl_CustomersInterestWeek)
			{
				lbl_CustomersInterestWeek.text = advOutdoor.customersLearn.Sum().ToString();
			}
		}
	}

	/// <summary>
	/// Shows either the remove and kiosk buttons or the assign button, depending on whether the
	/// advert has a kiosk, and refreshes the kiosk name.
	/// </summary>
	void updateData()
	{
		if(btn_removeKiosk)
        {
			btn_removeKiosk.gameObject.SetActive(advOutdoor.Kiosk != null);
		}
		if (btn_assignKiosk)
		{
			btn_assignKiosk.gameObject.SetActive(advOutdoor.Kiosk == null);
		}
		if(btn_kiosk)
        {
			// Clearing first keeps repeated calls from stacking handlers, so a click opens only
			// the current kiosk.
			btn_kiosk.onClick.RemoveAllListeners();
			if(advOutdoor.Kiosk != null)
            {
				btn_kiosk.onClick.AddListener(() =>
				{
					UIManager.OpenBasePnl(advOutdoor.Kiosk);
				});
			}
			btn_kiosk.gameObject.SetActive(advOutdoor.Kiosk != null);
		}
		if (lbl_kioskName)
		{
			if(advOutdoor.Kiosk != null)
            {
				lbl_kioskName.text = advOutdoor.Kiosk.BaseKiosk.title;
			}
			else
            {
				lbl_kioskName.text = "-";
			}
		}
	}

	/// <summary>
	/// Needs btn_zone_toggle and advOutdoor.attractionZone to be set; each call inverts the state
	/// that Start last showed.
	/// </summary>
	public void zoneToggle()
	{
		if (advOutdoor.zoneToggle)
		{
			btn_zone_toggle.GetComponentInChildren<Text>().text = "Show zone";
			advOutdoor.attractionZone.SetActive(false);
			advOutdoor.zoneToggle = false;
		}
		else
		{
			btn_zone_toggle.GetComponentInChildren<Text>().text = "Hide zone";
			advOutdoor.attractionZone.SetActive(true);
			advOutdoor.zoneToggle = true;
		}
	}
}
