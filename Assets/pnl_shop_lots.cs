using UnityEngine;
using UnityEngine.EventSystems; 

/// <summary>
/// Lists lot offers as rows cloned from a hidden template row.
/// </summary>
public class pnl_shop_lots : MonoBehaviour {

	public GameObject base_row;
	public GameObject rows;
	public pnl_baserow_lot[] pnls;

	void Start () {
		// The template stays hidden; only its active clones are shown.
		base_row.SetActive(false);
	}
	
	public void updateData (ShopLots shop,Company company) {
		//clear out existing list items
		int _i = rows.transform.childCount;
		// Destroy takes effect at frame end, so the child count stays fixed during this loop.
		for (int _c = 0; _c < _i; _c++) {
			Destroy (rows.transform.GetChild (_c).gameObject);
		}

		int _y = -80;
		// Sized to the offer count; every slot is filled in order below.
		pnls = new pnl_baserow_lot[shop.lotsOffers.Count];
		int _pc = 0;
		foreach (Lot _o in shop.lotsOffers) {

			string _name = _o.name;
			Lot _po = _o;
			GameObject _row = Instantiate(base_row, transform.position, transform.rotation);
			_row.SetActive (true);
			_row.transform.SetParent(rows.transform);
			_row.transform.localScale = new Vector3 (1, 1, 1);
			_row.transform.name = _name;
			_row.GetComponent<pnl_baserow_lot>().lot = _o;
			pnls[_pc] = _row.GetComponent<pnl_baserow_lot>();
			_pc++;
		}
	}

}
