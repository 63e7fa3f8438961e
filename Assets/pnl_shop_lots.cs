/*
 * Rebuilds a list of lot offers by cloning a hidden template row once per offer in the shop, and
 * keeps each row's component in pnls in offer order.
 */
using UnityEngine;
using UnityEngine.EventSystems; 

public class pnl_shop_lots : MonoBehaviour {

	public GameObject base_row;
	public GameObject rows;
	public pnl_baserow_lot[] pnls;

	void Start () {
		base_row.SetActive(false);
	}
	
	public void updateData (ShopLots shop,Company company) {
		//clear out existing list items
		int rowCount = rows.transform.childCount;
		for (int i = 0; i < rowCount; i++) {
			Destroy (rows.transform.GetChild (i).gameObject);
		}

		// pnls is reallocated on each call, so its length matches the offer count; zero offers
		// give an empty array and no rows.
		pnls = new pnl_baserow_lot[shop.lotsOffers.Count];
		int rowNum = 0;
		foreach (Lot lotOffer in shop.lotsOffers) {

			string lotName = lotOffer.name;
			GameObject row = Instantiate(base_row, transform.position, transform.rotation);
			row.SetActive (true);
			row.transform.SetParent(rows.transform);
			row.transform.localScale = new Vector3 (1, 1, 1);
			row.transform.name = lotName;
			row.GetComponent<pnl_baserow_lot>().lot = lotOffer;
			pnls[rowNum] = row.GetComponent<pnl_baserow_lot>();
			rowNum++;
		}
	}

}
