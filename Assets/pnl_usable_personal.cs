/*
 * Builds the worker list once on start: existing rows are removed, then each usable worker gets an
 * active clone of the hidden template row, stacked downward and labelled with the worker's object
 * name.
 */
using UnityEngine;
using UnityEngine.EventSystems; 

/// <summary>
/// Lists usable workers as rows 90 apart, starting at -40.
/// </summary>
public class pnl_usable_personal : MonoBehaviour {

	public Workers workers;
	
	public GameObject base_row;
	public GameObject rows;

	void Start () {
		base_row.SetActive(false);
		updateData();
	}

	void Update () {

	}

	public void updateData () {
		//clear out existing list items
		int rowCount = rows.transform.childCount;
		for (int i = 0; i < rowCount; i++) {
			// Destroy only takes effect at frame end, so the child count read above stays valid
			// while this loop runs.
			Destroy (rows.transform.GetChild (i).gameObject);
		}

		int rowY = -40;
		foreach (Worker worker in workers.usable) {

			string workerName = worker.gameObject.name;
			GameObject row = Instantiate(base_row, transform.position, transform.rotation);
			row.SetActive (true);
			row.transform.SetParent(rows.transform);
			row.transform.localScale = new Vector3 (1, 1, 1);
			row.transform.name = workerName;
			row.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,rowY);
			// With three workers the rows land at -40, -130 and -220.
			rowY-=90;

			//PreCaching
			row.transform.Find("info/name").GetComponent<UnityEngine.UI.Text>().text = workerName;
			row.GetComponent<pnl_usable_personal_row> ().employee = worker;
		};
	}

}
