/*
 * Lists all of the company's workers in a pop-up chooser, rebuilding rows from a hidden template
 * when the Workers source reports a newer tick and then reapplying the current filter. The filter
 * buttons change toShow and only toggle row visibility. The two ShowPanel overloads record a kiosk
 * or a department before positioning the panel by the mouse, and each row gets a back reference to
 * this panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems; 

public class pnl_usable_workers : MonoBehaviour {

	public enum displayTypes {all, usable, working, office, outsource, baristas, managers};

	//this gameObject bound in unity-editor
	public GameObject base_row;
	public GameObject rows;

	public Kiosk kiosk;
	public Department department;

	public displayTypes toShow = displayTypes.all;
	public displayTypes assign;

	public Company company;
	public Workers workers;

	public UIManagerScript UIManagerScript;
	public UnityEngine.UI.Image pnl_worker;

	public UnityEngine.UI.Button btn_all;
	public UnityEngine.UI.Button btn_placed;
	public UnityEngine.UI.Button btn_free;

	public UnityEngine.UI.Button btn_shop;
	public GameObject shopPnl;

	public List<pnl_baserow_worker> workerPnls;

	public bool on = false;

	public Vector3 basePos = new Vector3(-3000, 0, 0);

	public int lastUpdateTick = -1;

	void Start () {
		company = Company.companyGlobal;

		//Hide the example object, we will clone it later
		base_row.SetActive(false);

		if (btn_all) {
			btn_all.onClick.AddListener(() => {
				toShow = displayTypes.all;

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

	public void updateVisibility () {
		foreach (pnl_baserow_worker pnl in workerPnls) {
			// working covers workers at a kiosk or in the office, usable covers those with
			// location usable, all shows everything, and the other enum values hide every row.
			pnl.gameObject.SetActive (
				(toShow == displayTypes.usable && pnl.worker.location == ObjectBehaviour.Locations.usable) || 
				(toShow == displayTypes.working && (pnl.worker.location == ObjectBehaviour.Locations.kiosk || pnl.worker.location == ObjectBehaviour.Locations.office)) || 
				toShow == displayTypes.all);
		}
	}

	private void HideIfClickedOutside(GameObject panel)
	{
		if (Input.GetMouseButton(0) && panel.activeSelf && !RectTransformUtility.RectangleContainsScreenPoint(
			panel.GetComponent<RectTransform>(),
			Input.mousePosition,
			Camera.main))
		{

			// Moves the panel to x -4820 instead of deactivating it, so the GameObject stays
			// active while off-screen.
			panel.GetComponent<UnityEngine.UI.Image>().rectTransform.anchoredPosition = new Vector3(-4820, 0, 0);

			on = false;
		}
	}


	void Update () {
		if(workers && workers.lastUpdateTick > lastUpdateTick){
			updateData ();
			// Rebuilt rows start active, so the filter must be reapplied right after updateData,
			// or every row would show whatever toShow is.
			updateVisibility();
			lastUpdateTick = workers.lastUpdateTick;
		}

		if (on) {
			HideIfClickedOutside (this.gameObject); 
		}
	}

	public void updateData () {
		// Cleared first so that updateVisibility never reaches rows that are about to be
		// destroyed.
		workerPnls.Clear ();

		//clear out existing list items
		int rowCount = rows.transform.childCount;
		for (int i = 0; i < rowCount; i++) {
			Destroy (rows.transform.GetChild (i).gameObject);
		}

		foreach (Worker worker in workers.all) {
			string workerName = worker.gameObject.name;
			GameObject row = Instantiate(base_row, transform.position, transform.rotation);
			row.SetActive (true);
			row.transform.SetParent(rows.transform);
			row.transform.name = workerName;
			row.transform.localScale = new Vector3 (1, 1, 1);

			//PreCaching
			row.GetComponent<pnl_baserow_worker> ().worker = worker;
			row.GetComponent<pnl_baserow_worker> ().pnl_usable_workers = this;

			workerPnls.Add (row.GetComponent<pnl_baserow_worker> ());

		}
	}

	public void ShowPanel(Transform parent, Kiosk kiosk) {
		// The overloads differ only in which target they set; the other target keeps whatever an
		// earlier opening left in it.
		this.kiosk = kiosk;
		showPanel (parent);
	}

	public void ShowPanel(Transform parent, Department department) {
		this.department = department;
		showPanel (parent);
	}

	private void showPanel(Transform parent) {
		// Enabling the component resumes Update, where the tick-driven rebuilds and the
		// outside-click hide run.
		this.enabled = true;

		UnityEngine.UI.Image target = this.GetComponentInParent<UnityEngine.UI.Image> ();
		// X is the mouse offset from the screen centre plus half the panel width, so the panel
		// opens to the right of the pointer.
		int screenX = (int)((Input.mousePosition.x - (Screen.width / 2)) + (target.rectTransform.sizeDelta.x / 2));
		int screenY = (int)((Input.mousePosition.y - (Screen.height / 2)));
		int maxY = (int)((Screen.height / 2) - (target.rectTransform.sizeDelta.y / 2));
		int minY = (int)(-(Screen.height / 2) + (target.rectTransform.sizeDelta.y / 2));

		// Clamps Y to plus or minus half the screen height less half the panel height; a 1080
		// screen and a 600-tall panel give -240 to 240.
		if (screenY > maxY) {
			screenY = maxY;
		}
		if (screenY < minY) {
			screenY = minY;
		}
		
		target.rectTransform.anchoredPosition = new Vector3 (screenX, screenY, 0);

		on = true;
	}

}
