/*
 * Lists kiosks in a pop-up chooser: rows are rebuilt from a hidden template at Start and whenever
 * the company's Kiosks source reports a newer tick. ShowPanel opens it for a lot or an outdoor
 * advert taken from the clicked parent. Each row's place button starts placing that row's kiosk on
 * whichever target is set, then closes the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class pnl_usable_kiosks : MonoBehaviour {

	public enum displayTypes {all, usable, working, office, outsource};

	//this gameObject bound in unity-editor
	public GameObject base_row;
	public GameObject rows;

	public Lot lot;
	public AdvOutdoor advOutdoor;

	public displayTypes display = displayTypes.all;

	public bool sizeMatters = false;
	public Sizes size = Sizes.XS;

	public Company company;
	public Kiosks kiosks;

	public UIManagerScript UIManagerScript;
	public UnityEngine.UI.Image pnl_kiosk;
	public bool on = false;

	public int lastUpdateTick = -1;

	void Start () {
		company = Company.companyGlobal;
		kiosks = company.kiosks;

		//Hide the example object, we will clone it later
		base_row.SetActive(false);
		updateData ();
	}

	void Update () {
		if(kiosks && kiosks.lastUpdateTick > lastUpdateTick){
			updateData ();
			lastUpdateTick = kiosks.lastUpdateTick;
		}

		if (on) {
			HideIfClickedOutside (this.gameObject); 
		}
	}

	public void updateData () {
		//clear out existing list items
		int rowCount = rows.transform.childCount;
		for (int i = 0; i < rowCount; i++) {
			Destroy (rows.transform.GetChild (i).gameObject);
		}

		// Rows stack downward by template height plus a 5-unit gap; a 40-high template gives
		// rowStep -45 and rowY -22 - 10 = -32, so rows sit at -32, -77 and -122.
		int rowStep = -1 * (int)base_row.GetComponent<RectTransform>().sizeDelta.y - 5;
		int rowY = (rowStep / 2) - 10;

		List<Kiosk> shownKiosks = new List<Kiosk>();
		// Only all and usable fill the list; any other display value leaves it empty, and no rows
		// are made.
		if (display == displayTypes.all) {
			shownKiosks = kiosks.all;
		}
		if (display == displayTypes.usable) {
			shownKiosks = kiosks.usable;
		}
		foreach (Kiosk kiosk in shownKiosks) {

			string kioskName = kiosk.name;
			GameObject row = Instantiate(base_row, transform.position, transform.rotation);
			row.SetActive (true);
			row.transform.SetParent(rows.transform);
			row.transform.localScale = new Vector3 (1, 1, 1);
			row.transform.name = kioskName;
			row.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,rowY);
			rowY += rowStep;

			row.GetComponent<pnl_baserow_kiosk> ().kiosk = kiosk;

			if (sizeMatters) {
				// The size-difference marker shows only when the kiosk's size comes after the
				// requested size in the Sizes order.
				row.GetComponent<pnl_baserow_kiosk>().sizeDiff.SetActive((int)kiosk.BaseKiosk.size > (int)size);
			}

			//PreCaching
			if (row.transform.Find ("btn_place")) {
				// Each lambda captures that iteration's kiosk, so each button places its own
				// kiosk; if both lot and advOutdoor are set, both actions run.
				row.transform.Find ("btn_place").GetComponent<UnityEngine.UI.Button> ().onClick.AddListener (() => 
					{
					if(lot) {
						company.startPlaceKioskOnLot(lot, kiosk);
					}
					if(advOutdoor) {
						company.startPlaceAdvert(kiosk, advOutdoor);
					}
					UIManagerScript.ClosePanel(this.GetComponent<UnityEngine.UI.Image>());
					}
				);
			}
		}
	}

	private void HideIfClickedOutside(GameObject panel)
	{
		// A held left press outside the rectangle moves the panel to x -4820 and clears on, so
		// Update stops testing clicks.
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
		// Position is relative to the mouse and clamped in Y to keep the panel on screen, as in
		// ShowPanel of pnl_usable_coffeemachines.
		int screenX = (int)((Input.mousePosition.x - (Screen.width / 2)) + (target.rectTransform.sizeDelta.x / 2));
		int screenY = (int)((Input.mousePosition.y - (Screen.height / 2)));
		int maxY = (int)((Screen.height / 2) - (target.rectTransform.sizeDelta.y / 2));
		int minY = (int)(-(Screen.height / 2) + (target.rectTransform.sizeDelta.y / 2));

		if (screenY > maxY) {
			screenY = maxY;
		}
		if (screenY < minY) {
			screenY = minY;
		}

		target.rectTransform.anchoredPosition = new Vector3 (screenX, screenY, 0);
		target.enabled = true;

		// Both targets are cleared first, so a value from an earlier opening does not stay set.
		target.GetComponent<pnl_usable_kiosks> ().lot = null;
		target.GetComponent<pnl_usable_kiosks> ().advOutdoor = null;
		if (parent.GetComponent<pnl_baserow_lot> ()) {
			target.GetComponent<pnl_usable_kiosks> ().lot = parent.GetComponent<pnl_baserow_lot>().lot;
		}
		if (parent.GetComponent<Pnl_baserow_advOutdoor> ()) {
			target.GetComponent<pnl_usable_kiosks> ().advOutdoor = parent.GetComponent<Pnl_baserow_advOutdoor>().advOutdoor;
		}

		on = true;
	}
}
