/*
 * Shows one equipment type as a UI row, either in a catalogue or tied to a kiosk. Start fills the
 * fixed labels and the effect lines and wires the remove button. It then calls Update once so that
 * button states are correct before the first frame. When a kiosk is set, Update enables placing
 * based on business points, allows removal only while the kiosk is closed and shows the tier
 * warning.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Pnl_baserow_equipment : MonoBehaviour
{
	public Image icon;
	public Text lbl_name;
	public Text lbl_dayCost;
	public Text lbl_mountCost;
	public Text lbl_mountTime;
	public Text lbl_mountPoints;
	public GameObject line;

	public BaseEquipment equipment;
	public Button btn_place;
	public Button btn_remove;
	public Kiosk kiosk;
	public List<Text> lbls_effects;
	Company company;

	public GameObject tierReq;
	public Text lbl_tierReq;
    // Use this for initialization
    void Start()
	{
		company = Game.gameGlobal.company;

		if (equipment)
		{
			if (lbl_name)
			{
				lbl_name.text = equipment.name;
			}
			if (lbl_dayCost)
			{
				lbl_dayCost.text = Helpers.ToMoney(equipment.dayCosts) + "/" + Lang.GetString("DAY");
			}
			if (lbl_mountCost)
			{
				lbl_mountCost.text = Helpers.ToMoney(equipment.mountCost);
			}
			if (lbl_mountTime)
			{
				lbl_mountTime.text = Helpers.ToHourMin(equipment.mountTime, true);
			}
			if (lbl_mountPoints)
			{
				lbl_mountPoints.text = equipment.mountPoints.ToString() + Lang.GetString("PTC");
			}
			if (icon)
			{
				icon.sprite = equipment.icon;
			}
			if (lbl_tierReq)
            {
				lbl_tierReq.text = "Min production Tier " + equipment.minTier.ToString() + " required";
			}
			// i is the next free effect label. Non-zero stats fill labels in this order: ergonomy,
			// visibility, order time, delivery time, with at most three stat lines. For example,
			// ergonomy 0, visibility 5 and order time -2 fill label 0 with "Attractivness:5" and
			// label 1 with "Order time:-2"; the customer-type effects then continue from i.
			if (lbls_effects.Count > 0)
			{
				int i = 0;
				if (equipment.ergonomy != 0 && i < 3)
				{
					lbls_effects[i].text = "Ergonomy:" + equipment.ergonomy.ToString();
					i++;
				}
				if (equipment.visibility != 0 && i < 3)
				{
					lbls_effects[i].text = "Attractivness:" + equipment.visibility.ToString();
					i++;
				}
				if (equipment.orderTime != 0 && i < 3)
				{
					lbls_effects[i].text = "Order time:" + equipment.orderTime.ToString();
					i++;
				}
				if (equipment.deliveryTime != 0 && i < 3)
				{
					lbls_effects[i].text = "Delivery time:" + equipment.deliveryTime.ToString();
					i++;
				}
				foreach (BaseEquipment.AttractivnessEffect ef in equipment.attractivnessEffects)
				{
					lbls_effects[i].text = ef.baseCustomer.name + " attr +" + ef.effect.ToString();
					i++;
				}
			}
		}
		if (btn_remove)
		{
			btn_remove.onClick.AddListener(() =>
			{
				Game.gameGlobal.company.kiosks.startRemoveEquipmentInKiosk(kiosk, equipment);
			});
		}
		// Runs the per-frame checks at once so the buttons, colours and tier warning are correct
		// before the first render.
		Update();
	}

	// Update is called once per frame
	void Update()
	{
		if (this.line)
		{
			// The underline grows 6 units per character of the name, so a 7-letter name gives a
			// width of 42.
			this.line.GetComponent<RectTransform>().sizeDelta = new Vector2(equipment.name.Length * 6, 1);
		}
		if (kiosk != null)
		{
			if (lbl_mountPoints)
			{
				// Equal counts pass: needing 3 points with 3 available enables placing and clears
				// the tooltip note.
				if (equipment.mountPoints <= company.office.businessPoints)
				{
					lbl_mountPoints.color = Color.green;
					if (btn_place)
					{
						Helpers.Enable(btn_place);
						btn_place.GetComponent<tooltip>().extraText = null;
					}
				}
				else
				{
					lbl_mountPoints.color = Color.red;
					if (btn_place)
					{
						Helpers.Disable(btn_place, null);
						btn_place.GetComponent<tooltip>().extraText = "no_business_points";
					}
				}
			}
			if (kiosk.open)
			{
				if (btn_remove)
				{
					Helpers.Disable(btn_remove, "Can't remove equipment while kiosk working");
				}
			}
			else
			{
				if (btn_remove)
				{
					Helpers.Enable(btn_remove);
				}
			}
			if(tierReq)
            {
				// The warning shows only when the equipment's minimum tier is above the company's
				// production tier.
				tierReq.SetActive(equipment.minTier > company.office.production.tier);
			}
		}
	}
}
