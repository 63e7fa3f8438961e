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
		int _i = rows.transform.childCount;
		for (int _c = 0; _c < _i; _c++) {
			Destroy (rows.transform.GetChild (_c).gameObject);
		}

		int _y = -40;
		foreach (Worker _wrk in workers.usable) {

			string _name = _wrk.gameObject.name;
			Worker _wrkr = _wrk;
			GameObject _row = Instantiate(base_row, transform.position, transform.rotation);
			_row.SetActive (true);
			_row.transform.SetParent(rows.transform);
			_row.transform.localScale = new Vector3 (1, 1, 1);
			_row.transform.name = _name;
			_row.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,_y);
			_y-=90;

			//PreCaching
			_row.transform.Find("info/name").GetComponent<UnityEngine.UI.Text>().text = _name;
			_row.GetComponent<pnl_usable_personal_row> ().employee = _wrk;
		};
	}

}
