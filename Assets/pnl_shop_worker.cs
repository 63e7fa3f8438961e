/*
 * Holds a shop.employees reference; its Start and Update methods are empty.
 */
using UnityEngine;
using UnityEngine.EventSystems; 

public class pnl_shop_worker : MonoBehaviour {

	public shop.employees shop;

	void Start () {

	}

	void Update () {
	}
}
