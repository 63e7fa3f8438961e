/*
 * Each frame shows one kiosk's attraction for one customer type: the name, extended by the lot
 * title, turns red when the attraction is negative, and two sliders split the value by its sign.
 */
using UnityEngine;
using UnityEngine.UI;

public class pnl_baserow_customerKiosk : MonoBehaviour {
	public Kiosk kiosk;
	public baseCustomer baseCustomer;
	public Text lbl_name;
	public Slider sldr_attrPos;
	public Slider sldr_attrNeg;
	public Button btn_info;

	// Use this for initialization
	void Start () {
	
	}
	
	public void Update ()
	{
		if (kiosk) {
			int attr=kiosk.marketing.customerTypes.Find (type=>type.baseCustomer==baseCustomer).Attraction;
			if(lbl_name){
				lbl_name.text=kiosk.BaseKiosk.title;
				if(kiosk.Lot){
					lbl_name.text=lbl_name.text+" at "+kiosk.Lot.title;
				}
				if(attr<0){
					lbl_name.color=Color.red;
				}else{
					lbl_name.color=Color.white;
				}
			}
			if(sldr_attrPos){
				// Split by sign: attraction 5 sets this slider to 5 and the negative one to 0,
				// while -3 gives 0 here and -3 there.
				sldr_attrPos.value=(attr<=0)?0:attr;
			}
			if(sldr_attrNeg){
				sldr_attrNeg.value=(attr>=0)?0:attr;
			}
		}
	}
}
