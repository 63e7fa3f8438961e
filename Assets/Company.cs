/*
 * Holds one company's state, including its finance, office, workers, machines, lots and kiosks,
 * and passes day and week events down to them. The player's company registers itself as the global
 * instance in Awake, and competitor companies skip that. Brand is recomputed every frame as the
 * average customer estimation for the current day. Placing adverts and kiosks runs through office
 * tasks whose delegates apply the change, and StartOperation routes an operation to the collection
 * that owns the object's type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class Company : MonoBehaviour
{
	public int id;
	public string title;
	public static Company companyGlobal;
	public	Game game;

	public bool isCompetitor;
	public	CompanyFinance finance;
	public	office office;
	public	int bankruptcyLvl;
	public int prevBankruptcyLvl;


	public List<Doer> Doers;

	public Workers workers;
	public Coffeemachines coffeemachines;
	public	Lots	lots;	//locations
	public	Kiosks	kiosks;
	public	float		brand = 50;

	public	recipe[]recipes;

	private gametime gametime;

	#region monoBehavior Methods

	void Awake () {
		if (!isCompetitor) {
			// Only one player company is kept; on a duplicate the new one is destroyed.
			if (companyGlobal != null) {
				Destroy (this);
			} else {
				companyGlobal = this;
			}
	
		}
	}

	void Start () {
		game = Game.gameGlobal;
		gametime = game.gametime;
		foreach(recipe recipe in recipes){
			recipe.name = recipe.baseRecipe.name;
			// Income restarts as seven zeros on each Start, so earlier values are discarded.
			recipe.income = new int[7];
		}
		foreach(Kiosk kiosk in kiosks.all){
			kiosk.updateEmployee();
		}
	}


	void Update () {
		brand = 0f;
		// Sums each customer's estimation at the current day index, then divides by the customer
		// count.
		foreach(baseCustomer bc in  game.GetComponentInChildren<BaseCustomers>().customers){
			brand +=  bc.estimation[gametime.day];
		}
		brand = brand / game.GetComponentInChildren<BaseCustomers>().customers.Length;
	}
	
	void FixedUpdate () {
		
	}

	#endregion

	public void EndDay () {
		prevBankruptcyLvl = bankruptcyLvl;
		// The bankruptcy level rises by one for each day that ends with negative cash and falls by
		// one for each day with non-negative cash, never going below zero: level 2 with cash -10
		// becomes 3.
		if (bankruptcyLvl > 0 && finance.Cash >= 0) {
			bankruptcyLvl --;	
		}
		if (finance.Cash < 0) {
			bankruptcyLvl ++;	
		}
	}

	public void nextDay(){
		Debug.Log ("Company nextDay");

		// Single kiosks and lots advance first, then finance, workers and the kiosk collection.
		for(int i =0; i < kiosks.all.Count; i ++)
		{
			kiosks.all[i].nextDay();
		}

		for(int i =0; i < lots.all.Count; i ++)
		{
			lots.all[i].nextDay();
		}

		finance.nextDay();
		workers.NextDay();
		kiosks.NextDay();

	}
	public void finishDay(){
		foreach(Kiosk kiosk in kiosks.all){
			kiosk.finishDay ();	
		}
	}
	public void nextWeek(){
		for(int i =0; i < kiosks.all.Count; i ++)
		{
			kiosks.all[i].nextWeek();
		}
		finance.nextWeek();
		office.nextWeek ();
	}
	public void startPlaceAdvert (Kiosk kiosk, AdvOutdoor adv){
		Task task = new GameObject("Task").AddComponent<Task>();
		// The delegate places the advert when the task runs, and the task is stored on both the
		// advert and the kiosk.
		task.InintiateTask (kiosk, delegate {
			PlaceAdvert(kiosk, adv);
		}, 100, "Place advert");
		adv.task = task;
		kiosk.task = task;
		kiosks.lastUpdateTick = game.tick;
		office.StartTask (task);
	}
	public void PlaceAdvert(Kiosk kiosk, AdvOutdoor adv){
		// The advert records its kiosk id, and the kiosk's marketing gets an entry holding both
		// the reference and the id.
		adv.SetKiosk (kiosk.id);
		KioskMarketing.KioskMarketingAdv advert = new KioskMarketing.KioskMarketingAdv();
		advert.adv = adv; advert.advID = adv.id;
		kiosk.marketing.AddAdv (advert);
	}
	public void startPlaceKioskOnLot (Lot lot, Kiosk kiosk){
		Task task = new GameObject("Task").AddComponent<Task>();
		task.InintiateTask (kiosk, delegate {
			PlaceKioskOnLot (lot, kiosk);
		}, 100, "Place kiosk at lot");
		lot.task = task;
		kiosk.task = task;
		kiosks.lastUpdateTick = game.tick;
		office.StartTask (task);
	}
	public void PlaceKioskOnLot(Lot lot, Kiosk kiosk){
		// Moves the kiosk onto the lot, closes it, hides the lot's sprite and collider, and links
		// kiosk and lot by id in both directions.
		kiosk.transform.position = lot.transform.position;
		//need to be deactivated
		kiosk.open = false;
		kiosk.location = ObjectBehaviour.Locations.street;

		lot.gameObject.transform.GetComponent<SpriteRenderer>().enabled = false;
		lot.gameObject.transform.GetComponentInChildren<BoxCollider2D>().enabled = false;
		lot.location = ObjectBehaviour.Locations.street;
		kiosk.dayPlaced = gametime.daysFromStart;
		kiosks.update ();
		kiosk.gameObject.transform.SetParent (kiosks.holder.gameObject.transform);
		kiosk.lotID = lot.id; lot.kioskID = kiosk.id;
		lot.UpdateData (); kiosk.UpdateData ();
		kiosk.lastUpdateTick = game.tick;
		// The kiosk also joins the game-wide kiosk list before the company lists are refreshed.
		game.allKiosks.Add (kiosk);
		kiosks.update ();
		lots.update ();
	}


	public void StartOperation(ObjectBehaviour obj, Doer doer, Operation operation){
		// The check matches exact types only, so a subclass of these types starts no operation.
		if(obj.GetType() == typeof(Coffeemachine)){
			coffeemachines.StartOperation((Coffeemachine) obj, doer, (CoffeemachineOperation) operation);
		}
		if(obj.GetType() == typeof(Kiosk)){
			kiosks.StartOperation((Kiosk) obj, doer, (KioskOperation) operation);
		}
		if(obj.GetType() == typeof(Worker)){
			workers.StartOperation((Worker) obj, doer, (WorkerOperation) operation);
		}
	}

	/// <summary>
	/// A per-recipe sales record, and Serializable lets Unity show and save it in the recipes
	/// array.
	/// </summary>
	[Serializable]
	public class recipe {
		public string name;
		public baseRecipe baseRecipe;
		public	int	sold;
		public	int[]income;
	}

}
