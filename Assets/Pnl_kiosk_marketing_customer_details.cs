/*
 * Each frame, rebuilds the breakdown of what draws or repels one customer type at one kiosk.
 * Results of the base customer's effects and of matching equipment effects go into positive or
 * negative name/value columns. The total Attraction drives two sliders.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pnl_kiosk_marketing_customer_details : MonoBehaviour {

	public KioskMarketing.KioskMarketingCustomerType customer;
	public Kiosk kiosk;
	public Text lbl_name;

	public Text lbl_positiveTxt;
	public Text lbl_positiveValues;
	public Text lbl_negativeTxt;
	public Text lbl_negativeValues;

	public Text lbl_base;

	public Slider slrd_arrtactivePos;
	public Slider slrd_arrtactiveNeg;
	
	// Use this for initialization
	void Start () {
		if(lbl_name) { lbl_name.text = customer.baseCustomer.name; }

	}
	
	// Update is called once per frame
	void Update () {
		

		// The columns are cleared first because the loops below append to them every frame.
		lbl_positiveTxt.text = string.Empty;
		lbl_positiveValues.text = string.Empty;

		lbl_negativeTxt.text = string.Empty;
		lbl_negativeValues.text = string.Empty;

		//calculates and shows effects and final value;
		foreach(AttractionEffect e in customer.baseCustomer.effects){
			int result = e.Result(kiosk, customer);
			// Zero results appear in neither column. Negative values carry their own minus sign;
			// positive ones get "+".
			if(result > 0){lbl_positiveTxt.text += e.posName + "\r\n"; lbl_positiveValues.text += "+" + result + "\r\n";}
			if(result < 0){lbl_negativeTxt.text += e.negName + "\r\n"; lbl_negativeValues.text += result + "\r\n";}
		}


		foreach(KioskEquipment.Equipment equip in kiosk.equipment.all){
			
			foreach(BaseEquipment.AttractivnessEffect e in equip.baseEquipment.attractivnessEffects){
				
				// Only equipment effects aimed at this customer's base type count.
				if(e.baseCustomer == customer.baseCustomer){
					int result = e.effect;
					if(result > 0){lbl_positiveTxt.text += equip.baseEquipment.name + "\r\n"; lbl_positiveValues.text += "+" + result + "\r\n";}
					if(result < 0){lbl_negativeTxt.text += equip.baseEquipment.name + "\r\n"; lbl_negativeValues.text += result + "\r\n";}
				}
				
			}
		}

		if(slrd_arrtactivePos && slrd_arrtactiveNeg){

			int val = customer.Attraction;

			// The sign picks the slider: 30 gives positive 30 and negative 0, and -12 gives
			// positive 0 and negative -12.
			if(val >= 0){
				slrd_arrtactivePos.value = val;
				slrd_arrtactiveNeg.value = 0;
			}else{
				slrd_arrtactivePos.value = 0;
				slrd_arrtactiveNeg.value = val;
			}
		}
	}
}
