/*
 * Builds one row per base customer type in Start. The types come from the BaseCustomers component
 * under the global game object. Each row is cloned from base_row under rows, recorded in
 * marketingCustomers, given its name and koeff values, and wired to open that customer's base
 * panel. All detail panels and the template row are then hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

public class Pnl_marketing: MonoBehaviour {
	
	private Company company;
	private UIManagerScript UIManager;
	public GameObject base_row;
	public GameObject rows;
	public GameObject base_rowHeader;
	public GameObject headers;

	//marketing
	[System.Serializable]
	public class MarketingCustomer{
		/// <summary>
		/// Pairs a customer type with the row panel created for it, so its details can be hidden
		/// later.
		/// </summary>
		public baseCustomer baseCustomer;
		public Pnl_marketing_customer pnl;
	}

	private Game game;
	private baseCustomer[] baseCustomers;
	public List<MarketingCustomer> marketingCustomers;

	// Use this for initialization
	void Start () {
		
		company = Game.gameGlobal.company;

		UIManager = UIManagerScript.UIManagerGlobal;

		game = Game.gameGlobal;
		baseCustomers = game.GetComponentInChildren<BaseCustomers>().customers;

		foreach(baseCustomer baseCustomer in baseCustomers){


			string name = baseCustomer.name;

			GameObject newObj = Instantiate(base_row,transform.position,transform.rotation, rows.transform);

			Pnl_marketing_customer code = newObj.transform.GetComponent<Pnl_marketing_customer>();
			code.customer = baseCustomer;

			MarketingCustomer customer = new MarketingCustomer();
			customer.baseCustomer = baseCustomer;
			customer.pnl = code;

			marketingCustomers.Add(customer);

			if(code.lbl_name){code.lbl_name.text = name;}
			code.pnl_details.koeff = baseCustomer.koeff;
			code.pnl_details.koeffP = baseCustomer.koeffP; 
			code.pnl_details.koeffQ = baseCustomer.koeffQ;

			if(code.btn_details){
				// The foreach variable is fresh for each iteration, so each button opens its own
				// customer.
				code.btn_details.onClick.AddListener(() => { UIManager.OpenBasePnl(baseCustomer); });
			}

			code.pnl_details.baseCustomer = baseCustomer;
		}

		// This runs after every row exists, since it walks marketingCustomers.
		hideAllDetails();
		base_row.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void hideAllDetails(){
		foreach(MarketingCustomer customer in marketingCustomers){
			Pnl_marketing_customer code = customer.pnl;
			code.pnl_details.gameObject.SetActive(false);
		}
	}
}
