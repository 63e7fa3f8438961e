using System;
using UnityEngine;
using UnityEngine.UI;

// Panel with kiosk info and controls
public class pnl_kiosk : MonoBehaviour {
	public Slider sldrClearness;    // Indicator slider for cleanliness.
	public Slider sldAttractivness; // Indicator slider for attractiveness.
	public Kiosk kiosk; // Kiosk we're currently operating upon.
	public Text lbl_line;       // Display for line of people.
	public Text lbl_brewed;	    // Display for cups brewed.
	public Text lbl_bestSell;   // Display for most entries brewed.
	public Text lbl_finance;    // Display for finance.
	public Text lbl_status;		// Display for Status.
	public Text lbl_state;		// Display for kiosk State.
	public UIManagerScript UIManager; // Link to UIManager.
	public Image pnl_base_worker;
	public Image pnl_base_lot;
	public Toggle tglMorePause; // Defines whether to wait 300 or 100 ticks.
	public Text tmpLog; // Display Log.
	public Slider action; // Display action.
	public GameObject btnWorker;
	public Button btnLot;
	public Button btn_remove;
	public Button btn_locate;
	public Button btn_work_toggle;
	public Company company;
	public bool removing = false;

	// Use this for initialization
	void Start () {
		company = Company.companyGlobal;
		if(action){action.gameObject.SetActive(false);}



		if(btn_work_toggle){
			btn_work_toggle.onClick.AddListener(() => {
				kiosk.WorkToggle();
				});
		}

		if(btn_locate){
			btn_locate.onClick.AddListener(() => {
				UIManager.mainCam.transform.position = new Vector3(kiosk.transform.position.x, kiosk.transform.position.y, UIManager.mainCam.transform.position.z);
				});
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (kiosk != null) {
			foreach (var entry in kiosk.log) {
			}
			// Slider shows the whole-number part of cleanliness; the colour checks below run in
			// rising severity so the lowest matching band wins, e.g. 15 ends red, 45 yellow, 80
			// green.
			sldrClearness.value = (int)(kiosk.clearness);
			// At exactly 100 or above none of these branches match, so the fill keeps whatever
			// colour it had before.
			if(kiosk.clearness < 100.0f){
				sldrClearness.fillRect.GetComponent<Image>().color = Color.green;
			}
			if(kiosk.clearness < 60.0f){
				sldrClearness.fillRect.GetComponent<Image>().color = Color.yellow;
			}
			if(kiosk.clearness < 20.0f){
				sldrClearness.fillRect.GetComponent<Image>().color = Color.red;
			}

			sldAttractivness.value = (int)(kiosk.attractivness);
		
			lbl_line.text = kiosk.lineLenght.ToString();
			if (kiosk.barista) {
				btnWorker.GetComponentInChildren <Text>().text = kiosk.barista.name.ToString ();
				// Runs every frame, so the listener is replaced rather than added again.
				btnWorker.GetComponent<Button>().onClick.RemoveAllListeners ();
				btnWorker.GetComponent<Button>().onClick.AddListener (() => {
					UIManager.OpenBasePnl(kiosk.barista);
				});
			}
			if (kiosk.Lot) {
				btnLot.GetComponentInParent <Text>().text = kiosk.Lot.name.ToString ();
				btnLot.onClick.RemoveAllListeners ();
				btnLot.onClick.AddListener (() => {
					UIManager.OpenBasePnl(kiosk.Lot);
				});
			}
			lbl_brewed.text = kiosk.coffeBrewed.ToString();
			if (kiosk.coffeTopBrewed != null) {
				lbl_bestSell.text = kiosk.coffeTopBrewed.name.ToString();
			}
			// Net finance is stored in cents, so 12345 shows as $123.45; a negative value
			// formatted with parentheses is rewritten to a leading minus sign.
			lbl_finance.text = string.Format("{0:C2}", kiosk.finance.totalNet[0]/100.00f).Replace("($", "-$").Replace(")", string.Empty);
			if (kiosk.finance.totalNet [0] < 0) {
				lbl_finance.color = Color.red;
			} else {
				lbl_finance.color = Color.green;
			}

			// Written every frame, so the toggle state always overrides any order time set
			// elsewhere.
			if (tglMorePause.isOn) {
					kiosk.orderTime = 300;
			} else {
					kiosk.orderTime = 100;
			}

			if(kiosk.Lot != null){
				Lot lot = kiosk.Lot;
				if(kiosk.operation == Kiosk.Operations.removing){
					// The slider range is fixed only on the first frame of removal so the bar
					// keeps the starting total as its full length.
					if(!removing){
						removing = true;
						action.gameObject.SetActive(true);
						// Range runs from minus the starting timer up to 0, so progress is shown
						// by the negated timer moving toward zero.
						action.minValue = -1 * kiosk.timerTotal;
						action.maxValue = 0;
					}
					action.value = -1 * kiosk.timerTotal;
				}
			}

			// Hides the progress bar once the kiosk is back in the usable location after removal.
			if(kiosk.location == ObjectBehaviour.Locations.usable && removing){
				removing = false;
				action.gameObject.SetActive(false);

			}


		}//if kiosk != null 
	} //update
}
