using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Popup listing kiosks to place on a lot or to use for an outdoor advert.
/// </summary>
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
		// Builds once on start; later rebuilds happen only when the kiosks tick moves on.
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
		int _i = rows.transform.childCount;
		for (int _c = 0; _c < _i; _c++) {
			Destroy (rows.transform.GetChild (_c).gameObject);
		}

		// Step is negative so rows go down; a 60 high row gives -65.
		int _rowHeight = -1 * (int)base_row.GetComponent<RectTransform>().sizeDelta.y - 5;
		// With step -65 the first row sits at -42 (integer halving of -65 gives -32).
		int _y = (_rowHeight / 2) - 10;

		List<Kiosk> _kiosks = new List<Kiosk>();
		// Any other display value leaves the list empty.
		if (display == displayTypes.all) {
			_kiosks = kiosks.all;
		}
		if (display == displayTypes.usable) {
			_kiosks = kiosks.usable;
		}
		foreach (Kiosk _k in _kiosks) {

			string _name = _k.name;
			Kiosk _ko = _k;
			GameObject _row = Instantiate(base_row, transform.position, transform.rotation);
			_row.SetActive (true);
			_row.transform.SetParent(rows.transform);
			_row.transform.localScale = new Vector3 (1, 1, 1);
			_row.transform.name = _name;
			_row.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,_y);
			_y += _rowHeight;

			_row.GetComponent<pnl_baserow_kiosk> ().kiosk = _k;

			if (sizeMatters) {
				// Marks kiosks bigger than the required size when the size check is on.
				_row.GetComponent<pnl_baserow_kiosk>().sizeDiff.SetActive((int)_k.BaseKiosk.size > (int)size);
			}

			//PreCaching
			if (_row.transform.Find ("btn_place")) {
				// The lambda captures this row's kiosk, so each button places its own kiosk.
				_row.transform.Find ("btn_place").GetComponent<UnityEngine.UI.Button> ().onClick.AddListener (() => 
					{
					// Lot and advert are separate checks, so if both are set both actions run.
					if(lot) {
						company.startPlaceKioskOnLot(lot, _k);
					}
					if(advOutdoor) {
						company.startPlaceAdvert(_k, advOutdoor);
					}
					UIManagerScript.ClosePanel(this.GetComponent<UnityEngine.UI.Image>());
					}
				);
			}
		}
	}

	private void HideIfClickedOutside(GameObject panel)
	{
		if (Input.GetMouseButton(0) && panel.activeSelf && !RectTransformUtility.RectangleContainsScreenPoint(
			panel.GetComponent<RectTransform>(),
			Input.mousePosition,
			Camera.main))
		{

			panel.GetComponent<UnityEngine.UI.Image>().rectTransform.anchoredPosition = new Vector3(-4820, 0, 0);

			on = false;
		}
	}

	/// <summary>
	/// Opens at the cursor and binds the lot or advert from whichever row component the parent has.
	/// </summary>
	public void ShowPanel(Transform parent) {
		UnityEngine.UI.Image _target = this.GetComponentInParent<UnityEngine.UI.Image> ();
		int _screenX = (int)((Input.mousePosition.x - (Screen.width / 2)) + (_target.rectTransform.sizeDelta.x / 2));
		int _screenY = (int)((Input.mousePosition.y - (Screen.height / 2)));
		int _short = (int)((Screen.height / 2) - (_target.rectTransform.sizeDelta.y / 2));
		int _long = (int)(-(Screen.height / 2) + (_target.rectTransform.sizeDelta.y / 2));

		if (_screenY > _short) {
			_screenY = _short;
		}
		if (_screenY < _long) {
			_screenY = _long;
		}

		_target.rectTransform.anchoredPosition = new Vector3 (_screenX, _screenY, 0);
		_target.enabled = true;

		// Both targets are cleared first, so a value from an earlier opening does not stay set.
		_target.GetComponent<pnl_usable_kiosks> ().lot = null;
		_target.GetComponent<pnl_usable_kiosks> ().advOutdoor = null;
		if (parent.GetComponent<pnl_baserow_lot> ()) {
			_target.GetComponent<pnl_usable_kiosks> ().lot = parent.GetComponent<pnl_baserow_lot>().lot;
		}
		if (parent.GetComponent<Pnl_baserow_advOutdoor> ()) {
			_target.GetComponent<pnl_usable_kiosks> ().advOutdoor = parent.GetComponent<Pnl_baserow_advOutdoor>().advOutdoor;
		}

		on = true;
	}
}
