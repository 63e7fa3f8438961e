/*
 * Lists the company's coffee machines in a pop-up panel: when the Coffeemachines source reports a
 * newer tick, every row is rebuilt from a hidden template and the totals are written to labels.
 * The filter buttons set toShow, recolor themselves and only toggle row visibility, without
 * rebuilding. ShowPanel places the panel near the mouse and records the kiosk from the clicked
 * parent, and while on is set a press outside the panel moves it off-screen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class pnl_usable_coffeemachines : MonoBehaviour {

	public enum displayTypes {all, usable, working, office, outsource};

	//this gameObject bound in unity-editor
	public GameObject base_row;
	public GameObject rows;

	public Kiosk kiosk;

	public displayTypes toShow = displayTypes.all;

	public Company company;
	public Coffeemachines coffeemachines;

	public UIManagerScript UIManagerScript;
	public UnityEngine.UI.Image pnl_coffeemachine;

	public pnl_baserow_coffeemachine[] pnls;
	public UnityEngine.UI.Button btn_all;
	public UnityEngine.UI.Button btn_placed;
	public UnityEngine.UI.Button btn_free;
	public bool on = false;

	public UnityEngine.UI.Button btn_shop;
	public GameObject shopPnl;
	public UnityEngine.UI.Button btn_help;
	public GameObject helpPnl;

	public List<pnl_baserow_coffeemachine> coffeemachinePnls;

    public UnityEngine.UI.Text lbl_total;
    public UnityEngine.UI.Text lbl_used;
    public UnityEngine.UI.Text lbl_value;
    public UnityEngine.UI.Text lbl_name;

	/// <summary>
	/// Starting at -1 makes the first Update rebuild as soon as the source tick is zero or more.
	/// </summary>
	public int lastUpdateTick = -1;

	void Start () {
		company = Company.companyGlobal;

		//Hide the example object, we will clone it later
		base_row.SetActive(false);
		if (shopPnl) {
			shopPnl.SetActive (false);
		}
		if (helpPnl) {
			helpPnl.SetActive (false);
		}

		if (btn_shop) {
			btn_shop.onClick.AddListener (() => { shopPnl.SetActive (!shopPnl.activeSelf); });
		}
		if (btn_help) {
			btn_help.onClick.AddListener (() => { helpPnl.SetActive (!helpPnl.activeSelf); });
		}

		if (btn_all) {
			btn_all.onClick.AddListener(() => {
				toShow = displayTypes.all;

				// The selected filter button turns white and the other two return to green (148,
				// 219, 126).
				btn_all.GetComponentInChildren<UnityEngine.UI.Image>().color = new Color32(255, 255, 255, 255);
				if (btn_placed) {btn_placed.GetComponentInChildren<UnityEngine.UI.Image>().color = new Color32(148, 219, 126, 255);}
				if (btn_free) {btn_free.GetComponentInChildren<UnityEngine.UI.Image>().color = new Color32(148, 219, 126, 255);}

				updateVisibility ();
			});
		}

		if (btn_placed) {
			btn_placed.onClick.AddListener(() => {
				toShow = displayTypes.working;

				btn_placed.GetComponentInChildren<UnityEngine.UI.Image>().color = new Color32(255, 255, 255, 255);
				if (btn_all) {btn_all.GetComponentInChildren<UnityEngine.UI.Image>().color = new Color32(148, 219, 126, 255);}
				if (btn_free) {btn_free.GetComponentInChildren<UnityEngine.UI.Image>().color = new Color32(148, 219, 126, 255);}

				updateVisibility ();
			});
		}

		if (btn_free) {
			btn_free.onClick.AddListener(() => {
				toShow = displayTypes.usable;

				btn_free.GetComponentInChildren<UnityEngine.UI.Image>().color = new Color32(255, 255, 255, 255);
				if (btn_placed) {btn_placed.GetComponentInChildren<UnityEngine.UI.Image>().color = new Color32(148, 219, 126, 255);}
				if (btn_all) {btn_all.GetComponentInChildren<UnityEngine.UI.Image>().color = new Color32(148, 219, 126, 255);}

				updateVisibility ();
			});
		}

	}

	void Update () {
		// Rows are rebuilt only when the source tick has moved past the last one seen, not on
		// every frame.
		if(coffeemachines && coffeemachines.lastUpdateTick > lastUpdateTick){
			updateData ();
			lastUpdateTick = coffeemachines.lastUpdateTick;
		}

		if (on) {
			HideIfClickedOutside (this.gameObject); 
		}

		if (lbl_name) {
			lbl_name.text = "- " + toShow;
		}

	}

	public void updateData () {
		//clear out existing list items
		int rowCount = rows.transform.childCount;
		for (int i = 0; i < rowCount; i++) {
			// Destroy is deferred to the end of the frame, so childCount stays fixed during this
			// loop.
			Destroy (rows.transform.GetChild (i).gameObject);
		}
		coffeemachinePnls.Clear ();

		int totalValue = 0;
		foreach (Coffeemachine coffeemachine in coffeemachines.all) {

			string machineName = coffeemachine.name;
			GameObject row = Instantiate(base_row, transform.position, transform.rotation);
			row.SetActive (true);
			row.transform.SetParent(rows.transform);
			row.transform.localScale = new Vector3 (1, 1, 1);
			row.transform.name = machineName;

			//PreCaching
			row.GetComponent<pnl_baserow_coffeemachine> ().coffeemachine = coffeemachine;

			// updateVisibility walks this list, not the transform children, so it is cleared and
			// refilled together with the rows.
			coffeemachinePnls.Add (row.GetComponent<pnl_baserow_coffeemachine> ());

			// Sums every machine's market value, whatever the filter; for example 120 + 80 gives
			// 200.
			totalValue += coffeemachine.marketValue;
		}

		if (lbl_total) {
			lbl_total.text = coffeemachines.all.Count.ToString ();
		}
		if (lbl_used) {
			lbl_used.text = coffeemachines.working.Count.ToString ();
		}
		if (lbl_value) {
			lbl_value = Helpers.AsMoney (lbl_value, totalValue);
		}
		updateVisibility();
	}

	public void updateVisibility () {
		foreach (pnl_baserow_coffeemachine pnl in coffeemachinePnls) {
			// all shows every row, usable shows machines whose location is usable, and working
			// shows those at a kiosk; office and outsource match no condition and hide every row.
			pnl.gameObject.SetActive (
				(toShow == displayTypes.usable && pnl.coffeemachine.location == ObjectBehaviour.Locations.usable) || 
				(toShow == displayTypes.working && pnl.coffeemachine.location == ObjectBehaviour.Locations.kiosk) || 
				toShow == displayTypes.all);
		}
	}

	private void HideIfClickedOutside(GameObject panel)
	{
		// Hides only while the left button is held with the pointer outside the panel's rectangle,
		// tested through Camera.main; the panel is moved to x -4820 rather than deactivated.
		if (Input.GetMouseButton(0) && panel.activeSelf && !RectTransformUtility.RectangleContainsScreenPoint(
			panel.GetComponent<RectTransform>(),
			Input.mousePosition,
			Camera.main))
		{

			panel.GetComponent<UnityEngine.UI.Image>().rectTransform.anchoredPosition = new Vector3(-4820, 0, 0);

			on = false;
		}
	}

	public void ShowPanel(Transform parent) {
		UnityEngine.UI.Image target = this.GetComponentInParent<UnityEngine.UI.Image> ();
		// Converts the mouse position to centre-anchored coordinates and shifts right by half the
		// panel width; for example, screen width 1920, mouse x 100 and a 400-wide panel give 100 -
		// 960 + 200 = -660.
		int screenX = (int)((Input.mousePosition.x - (Screen.width / 2)) + (target.rectTransform.sizeDelta.x / 2));
		int screenY = (int)((Input.mousePosition.y - (Screen.height / 2)));
		int maxY = (int)((Screen.height / 2) - (target.rectTransform.sizeDelta.y / 2));
		int minY = (int)(-(Screen.height / 2) + (target.rectTransform.sizeDelta.y / 2));

		// Y is clamped to keep the panel on screen: a 1080 screen and a 600-tall panel give maxY
		// 240 and minY -240, so mouse y 1000 (460) ends at 240.
		if (screenY > maxY) {
			screenY = maxY;
		}
		if (screenY < minY) {
			screenY = minY;
		}

		target.rectTransform.anchoredPosition = new Vector3 (screenX, screenY, 0);
		target.enabled = true;
		target.GetComponent<pnl_usable_coffeemachines> ().kiosk = parent.GetComponent<Pnl_kiosk_equipment>().kiosk;
		on = true;
	}


}
