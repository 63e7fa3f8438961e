/*
 * Each time the panel is enabled it rebuilds the saved game list: old rows are destroyed and a
 * shown copy of the hidden template row is made for each savegame.
 */
using UnityEngine;
using static Game;
public class pnl_loadGame : MonoBehaviour {
	public GameObject rows;
	public GameObject base_row;
	// Use this for initialization
	void OnEnable () {

		base_row.SetActive (false);
		int count = rows.transform.childCount;
		for (int i=0; i<count; i++) {
			Destroy(rows.transform.GetChild(i).gameObject);
		}
		foreach (Savegame savegame in gameGlobal.savegames) {
			GameObject row = Instantiate(base_row, this.transform.position, this.transform.rotation);
			row.SetActive(true);
			row.transform.SetParent(this.rows.transform);
			// Moving each new row to the top means the list shows the last savegame first.
			row.transform.SetAsFirstSibling();
			row.transform.localScale=new Vector3(1,1,1);
			row.GetComponent<Pnl_loadGameRow>().savegame=savegame;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
