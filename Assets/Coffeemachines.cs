/*
 * Keeps the company's coffee machines and handles buying, selling, assigning them to kiosks,
 * starting operations, and saving and loading. The all list is the master set, and update rebuilds
 * working (placed at a kiosk) and usable (in storage) from each machine's location, so any change
 * to all or to a location must be followed by update. Slow actions run as Task objects handed to
 * the office, each carrying a delegate that applies the change. Saved entries are keyed by list
 * position, and LoadAll rebuilds the list from the prefab.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Coffeemachines : MonoBehaviour
{

	public List<Coffeemachine> all;
	public List<Coffeemachine> usable;
	public List<Coffeemachine> working;

	public pnl_usable_coffeemachines pnl_usable;
	public pnl_usable_coffeemachines pnl_usable2;
	public GameObject usableHolder;

	public int lastUpdateTick;
	public shop.Coffemachines shop;
	public List<CoffeemachineOperation> Operations;
	Company	company;
	Game game;

	public GameObject holder;
	public GameObject prefab;
	public CoffeemachineOperation overhaulOperation;

	// Use this for initialization
	void Start () {
		game = Game.gameGlobal;
		company = game.company;
		updateFromHolder ();
		update ();
	}
	
	// Update is called once per frame
	void Update(){	
	}

	/// <summary>
	/// Machines at any other location go into neither list.
	/// </summary>
	public void update(){
		working.Clear();
		usable.Clear();

		foreach(Coffeemachine coffeemachine in all){
			if(coffeemachine.location == ObjectBehaviour.Locations.kiosk){
				working.Add(coffeemachine);	
			}
			if(coffeemachine.location == ObjectBehaviour.Locations.usable){
				usable.Add(coffeemachine);	
			}
		}
		lastUpdateTick = game.tick;
	}
	/// <summary>
	/// Rebuilds all from the active machine components anywhere under holder, nested children
	/// included.
	/// </summary>
	void updateFromHolder(){
		all.Clear ();
		foreach(Coffeemachine cm in holder.transform.GetComponentsInChildren<Coffeemachine>()){
			all.Add (cm);
		}
	}
	void updatePanels(){
		pnl_usable.updateData();
		pnl_usable2.updateData();
	}
	public void StartOperation(Coffeemachine coffeemachine, Doer doer, CoffeemachineOperation operation){

		Task task = new GameObject("Task").AddComponent<Task>();
		// The operation price is booked twice: once as a company cash outflow and once as an
		// office equipment expense.
		company.finance.AddCashOut(coffeemachine.getOperationPrice(doer,operation), CashOutTypes.Operations);
		company.office.AddExpence(coffeemachine.getOperationPrice(doer,operation), ExpenceTypes.Equipment);
		// An unnamed doer adds nothing to the task title, and a named one adds its name in
		// parentheses.
		string dName = doer.name == null ? String.Empty : "(" +  doer.name + ")";

		// The task carries the operation's action for this machine and a duration scaled by the
		// doer's time coefficient.
		task.InintiateTask(coffeemachine, operation.action(coffeemachine), coffeemachine.getOperationTime(doer,operation), 
		                                operation.name + " coffeemachine " + dName);
		coffeemachine.task = task;
		company.office.StartTask(task);
	}



	public void startAssign(Coffeemachine coffeemachine, Kiosk kiosk){
		Task task = new GameObject("Task").AddComponent<Task>();
		// Assignment is deferred: the delegate calls assign when the task runs, with a duration of
		// 100.
		task.InintiateTask (coffeemachine, delegate {
			company.coffeemachines.assign(kiosk, coffeemachine);
		}, 100, "Assign coffemachine to kioks");
		coffeemachine.task = task;
		kiosk.coffeemachineTask = task;
		kiosk.equipment.lastUpdateTick = game.tick;
		coffeemachine.lastUpdateTick = game.tick;
		company.office.StartTask(task);
		lastUpdateTick = game.tick;
	}

	public void assign(Kiosk kiosk, Coffeemachine coffeemachine){
		Debug.Log("Assign coffemachine (" + coffeemachine + ") to kiosk (" + kiosk + ")");

		// The link is set in both directions, by reference and by id, so saving and updateData can
		// rely on the ids.
		coffeemachine.kiosk = kiosk; coffeemachine.kioskID = kiosk.id;
		kiosk.coffeemachine = coffeemachine; kiosk.coffeemachineID = coffeemachine.id;
		coffeemachine.location = ObjectBehaviour.Locations.kiosk;
		coffeemachine.kiosk.lastUpdateTick = company.game.tick;
		coffeemachine.kiosk.equipment.lastUpdateTick = company.game.tick;
		coffeemachine.lastUpdateTick = company.game.tick;
		// updateData resolves the kiosk again from the new id, and then update moves the machine
		// into working.
		coffeemachine.updateData();
		update();
	}
	public Coffeemachine buy(Coffeemachine coffeemachine){
		// A new-machine offer is copied so the shop keeps its template, while a used offer is
		// moved itself and its offer is removed.
		if (coffeemachine.used == false) {
			GameObject newCoffeemachine = Instantiate (coffeemachine.gameObject) as GameObject;
			newCoffeemachine.gameObject.transform.SetParent (usableHolder.gameObject.transform);
			newCoffeemachine.GetComponent<Coffeemachine> ().location = ObjectBehaviour.Locations.usable;
			newCoffeemachine.GetComponent<Coffeemachine> ().lastUpdateTick = Game.gameGlobal.tick;
			newCoffeemachine.GetComponent<Coffeemachine> ().investigated = true;
			coffeemachine = newCoffeemachine.GetComponent<Coffeemachine> ();
		} else {
			coffeemachine.gameObject.transform.SetParent (usableHolder.gameObject.transform);
			coffeemachine.location = ObjectBehaviour.Locations.usable;
			coffeemachine.investigated = true;
			this.shop.removeOffer(coffeemachine);
		}
		// The machine gets an id no owned machine has: kiosks and saves link machines by id.
		foreach (Coffeemachine cm in all) {
			// Ids 2 and 5 with a copy carrying 3: 2 is skipped and 5 raises the id to 6.
			if (cm.id >= coffeemachine.id) coffeemachine.id = cm.id + 1;
		}
		coffeemachine.lastUpdateTick = Game.gameGlobal.tick;
		// The price charged is the machine's current market value.
		company.finance.AddCashOut(coffeemachine.marketValue, CashOutTypes.PurchaseAssets);
		all.Add (coffeemachine);
		update();
		return coffeemachine;
	}
	public void sell(Coffeemachine coffeemachine){
		coffeemachine.gameObject.transform.SetParent (shop.gameObject.transform);
		coffeemachine.state = Coffeemachine.States.sold;
		// Income is the sell price, and the 20% discount is booked separately as an expense.
		company.finance.AddIncome(coffeemachine.GetSellPrice(), ProfitTypes.ActiveSell);
		company.office.AddExpence (coffeemachine.GetSellDiscount (), ExpenceTypes.Other);
		all.Remove(coffeemachine);
		update();
	}

	public void SaveAll(){
		// The count is saved first so LoadAll knows how many numbered entries to read.
		game.savegameFile.Save ("coffeemachinesCount", all.Count);

		for (int i = 0; i < all.Count; i ++) {
			// Entries are keyed by list position, not by machine id, so the keys run from 0 to
			// count-1.
			SaveCoffeemachine(all[i].GetComponent<Coffeemachine>(), i);
		}
	}
	void SaveCoffeemachine(Coffeemachine coffeemachine, int id){
		game.savegameFile.Save (("Coffeemachine" + id), coffeemachine);
	}
	public void LoadAll(){

		int childCount = holder.transform.childCount;
		for (int i = 0; i < childCount; i++) {
			// Unity's Destroy takes effect at the end of the frame, so the old children still
			// exist while the new ones are added.
			Destroy (holder.transform.GetChild(i).gameObject);
		}

		all.Clear ();
		int coffeemachinesCount = game.savegameFile.Load<int> ("coffeemachinesCount");
		for (int i = 0; i < coffeemachinesCount; i++) {
			LoadPrefab(i);
		}	
		update ();
	}
	void LoadPrefab(int id){
		GameObject newCoffeemachine = Instantiate (prefab) as GameObject;
		// LoadInto fills the fresh prefab's fields from the saved entry before the prefab is
		// parented.
		game.savegameFile.LoadInto (("Coffeemachine" + id), newCoffeemachine.GetComponent<Coffeemachine>());
		newCoffeemachine.transform.SetParent (holder.transform);
		// Start is called directly so the base model, kiosk and per-cup values are resolved at
		// once rather than waiting for Unity.
		newCoffeemachine.GetComponent<Coffeemachine> ().Start ();
		all.Add (newCoffeemachine.GetComponent<Coffeemachine> ());

	}
}
