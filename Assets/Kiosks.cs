/*
 * Manages the company's kiosks. all is rebuilt from the holder object's children, and update sorts
 * it into working (street) and usable lists and stamps lastUpdateTick. Kiosk actions are queued as
 * Task objects started through the office, with costs booked when the task is created. buy and
 * sell move kiosks between the shop and the holder and reset their recipes and ingredients.
 * SaveAll and LoadAll store each kiosk's components under keys built from its list index, and
 * NextDay may vandalise kiosks standing on a lot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Kiosks : MonoBehaviour {
  public List<Kiosk> all;
  public List<Kiosk> usable;
  public List<Kiosk> working;
  /// <summary>
  /// buy raises this before assigning the new id, and LoadAll lifts it to the largest loaded id.
  /// </summary>
  public int maxId;
  public GameObject holder;
  public List<KioskOperation> Operations;
  public shop.Kiosks shop;
  public KioskOperation BuyUrgentOperation;
  public Doer BuyUrgentDoer;
  public int lastUpdateTick;
  public GameObject prefab;
  Game game;
  Company company;
  public KioskOperationRemove operationRemove;
  public CoffeemachineOperationRemove removeCoffeemachineOperation;

  public void Start () {
    game = Game.gameGlobal;
    company = game.company;
    // The list must be rebuilt from the holder before update splits it.
    updateFromHolder();
    update();
  }

  void Update () {
	}

  public void update() {
    working.Clear();
    usable.Clear();
    foreach(Kiosk kiosk in all) {
      if(kiosk.location==ObjectBehaviour.Locations.street) {
        working.Add(kiosk);
      }
      if(kiosk.location==ObjectBehaviour.Locations.usable) {
        usable.Add(kiosk);
      }
    }
    lastUpdateTick = game.tick;
  }

  public void updateFromHolder() {
    all.Clear();
    foreach(Kiosk kiosk in holder.transform.GetComponentsInChildren<Kiosk>()) {
      all.Add(kiosk);
    }
  }

  /// <summary>
  /// The operation price is booked twice, as company cash out and as an office expense. The task
  /// gets the delegate from operation.action(kiosk) and the duration from getOperationTime; for the
  /// removal operation the task is also attached to the kiosk's lot.
  /// </summary>
  public void StartOperation(Kiosk kiosk, Doer doer, KioskOperation operation) {
    GameObject task = new GameObject("Task");
    task.AddComponent<Task>();
    company.finance.AddCashOut(kiosk.getOperationPrice(doer,operation),CashOutTypes.Operations);
    company.office.AddExpence(kiosk.getOperationPrice(doer,operation),ExpenceTypes.Equipment);
    task.GetComponent<Task>().InintiateTask(kiosk,operation.action(kiosk),kiosk.getOperationTime(doer,operation),operation.name+" kiosk at "+doer.name);
    kiosk.task = task.GetComponent<Task>();
    if(operation==operationRemove) {
      kiosk.Lot.task = task.GetComponent<Task>();
    }
    company.office.StartTask(task.GetComponent<Task>());
  }

  public void startPlaceEquipmentInKiosk(Kiosk kiosk, BaseEquipment equipment) {
    // Equipment is placed only while the kiosk is closed; otherwise the call does nothing and logs
    // nothing.
    if(!kiosk.open) {
      // When SpendBusiness returns false, no task is created and nothing is charged.
      if(company.office.SpendBusiness(equipment.mountPoints)) {
        GameObject task = new GameObject("Task");
        task.AddComponent<Task>();
        task.GetComponent<Task>().InintiateTask(kiosk.equipment,()=>{kiosk.equipment.Add(equipment);},equipment.mountTime,"Install "+equipment.name+" at kiosk");
        // The mount cost is charged now, before the install delegate runs.
        kiosk.finance.Expence(equipment.mountCost,ExpenceTypes.Equipment);
        company.finance.AddCashOut(equipment.mountCost,CashOutTypes.AssetsBuy);
        kiosk.equipment.task = task.GetComponent<Task>();
        company.office.StartTask(task.GetComponent<Task>());
      } else {
        Debug.Log("Fail to place equipment - not enough production points");
      }
    }

  }

  public void startBuyUrgent(Kiosk kiosk) {
    // Sums price1 × urgentPlanToday over all ingredients and charges it when the task starts.
    // buyUrgent reads urgentPlanToday again when the task runs.
    int price = 0;
    foreach(KioskIngredients.KioskIngredient kioskIngredient in kiosk.ingredients.all) {
      price+= kioskIngredient.baseIngredient.price1*kioskIngredient.urgentPlanToday;
    }
    if(company.office.SpendBusiness(kiosk.getOperationPoints(company.kiosks.BuyUrgentDoer,company.kiosks.BuyUrgentOperation))) {
      GameObject task = new GameObject("Task");
      task.AddComponent<Task>();
      task.GetComponent<Task>().InintiateTask(kiosk.ingredients,()=>{kiosk.ingredients.buyUrgent();},kiosk.getOperationTime(company.kiosks.BuyUrgentDoer,company.kiosks.BuyUrgentOperation),"Buy urgent ingredients");
      company.finance.AddCashOut(price,CashOutTypes.Ingredients);
      kiosk.ingredients.task = task.GetComponent<Task>();
      company.office.StartTask(task.GetComponent<Task>());
    } else {
      Debug.Log("Fail to buy urgent - not enough production points");
    }
  }

  public void startRemoveEquipmentInKiosk(Kiosk kiosk, BaseEquipment equipment) {
    if(!kiosk.open) {
      // Removal always costs 10 business points and uses a task duration of 100.
      if(company.office.SpendBusiness(10)) {
        GameObject task = new GameObject("Task");
        task.AddComponent<Task>();
        task.GetComponent<Task>().InintiateTask(kiosk.equipment,()=>{company.kiosks.removeEquipmentInKiosk(kiosk,equipment);},100,"Remove "+equipment.name+" from kiosk");
        kiosk.equipment.task = task.GetComponent<Task>();
        company.office.StartTask(task.GetComponent<Task>());
      } else {
        Debug.Log("Fail to remove kiosk - not enough production points");
      }
    }
  }

  public void removeEquipmentInKiosk(Kiosk kiosk, BaseEquipment equipment) {
    kiosk.equipment.Remove(equipment);
  }

  public void buy(Kiosk kiosk) {
    // The counter rises on both branches, so each purchase takes a new id.
    maxId++;
    // An unused kiosk is cloned, so the shop's template stays in place; a used kiosk from the shop
    // is moved itself and withdrawn from the offers.
    if(!kiosk.used) {
      GameObject tempKiosk=Instantiate(kiosk.gameObject);
      tempKiosk.gameObject.transform.SetParent(holder.gameObject.transform);
      tempKiosk.GetComponent<Kiosk>().location = ObjectBehaviour.Locations.usable;
      tempKiosk.GetComponent<Kiosk>().lastUpdateTick = Game.gameGlobal.tick;
      tempKiosk.GetComponent<Kiosk>().id=maxId;
      all.Add(tempKiosk.GetComponent<Kiosk>());
      kiosk = tempKiosk.GetComponent<Kiosk>();
    } else {
      kiosk.gameObject.transform.SetParent(holder.gameObject.transform);
      kiosk.location = ObjectBehaviour.Locations.usable;
      shop.removeOffer(kiosk);
      kiosk.lastUpdateTick = Game.gameGlobal.tick;
      kiosk.id=maxId;
      all.Add(kiosk);
    }
    // Either way the kiosk gets fresh recipes at standard prices and fresh ingredients at quality
    // 50, so it keeps no earlier stock or sales.
    kiosk.recipes.Clear();
    foreach(baseRecipe baseRecipe in game.baseRecipes) {
      Kiosk.KioskRecipe kioskRecipe =new Kiosk.KioskRecipe();
      kioskRecipe.baseRecipe = baseRecipe;
      kioskRecipe.baserecipeID=baseRecipe.id;
      kioskRecipe.sold = new int[7];
      kioskRecipe.income = new int[7];
      kioskRecipe.price = baseRecipe.standartPrice;
      kiosk.recipes.Add(kioskRecipe);
    }
    kiosk.ingredients.all.Clear();
    foreach(baseIngredient baseIngredient in game.baseIngredients) {
      KioskIngredients.KioskIngredient kioskIngredient = new KioskIngredients.KioskIngredient();
      kioskIngredient.baseIngredient=baseIngredient;
      kioskIngredient.baseIngredientID = baseIngredient.id;
      kioskIngredient.qualityToday = 50;
      kiosk.ingredients.all.Add(kioskIngredient);
    }
    company.finance.AddCashOut(kiosk.shopPrice,CashOutTypes.PurchaseAssets);
    update();
  }
  public void sell(Kiosk kiosk) {
    // Dependents are released first: the barista is unassigned, and the coffee machine and lot
    // removal delegates run at once rather than through a Task.
    if(kiosk.barista) {
      company.workers.unAssign(kiosk.barista);
    }
    if(kiosk.coffeemachine) {
      removeCoffeemachineOperation.action(kiosk.coffeemachine)();
    }
    if(kiosk.Lot) {
      operationRemove.action(kiosk)();
    }
    all.Remove(kiosk);
    kiosk.gameObject.transform.SetParent(shop.gameObject.transform);
    kiosk.location=ObjectBehaviour.Locations.sold;
    // The sell price is credited as income, and the discount is booked separately as an office
    // expense.
    company.finance.AddIncome(kiosk.GetSellPrice(),ProfitTypes.ActiveSell);
    company.office.AddExpence(kiosk.GetSellDiscount(),ExpenceTypes.Other);
    update();
  }
  public void LoadAll() {
    int childCount = holder.transform.childCount;
    for(int i=0;i<childCount;i++) {
      // Unity destroys objects at the end of the frame, so all is refilled from the loads instead
      // of from updateFromHolder.
      Destroy(holder.transform.GetChild(i).gameObject);
    }
    all.Clear();
    // This count is written by SaveAll, and the kiosks are read from keys with indices 0 up to
    // count - 1.
    int countLoad = game.savegameFile.Load<int>("kiosksCount");
    for(int i=0;i<countLoad;i++) {
      LoadPrefab(i);
    }
    foreach(Kiosk kiosk in all) {
      kiosk.initBaseElements();
      maxId = Mathf.Max(maxId, kiosk.id);
    }
    update();
  }
  /// <summary>
  /// The key names must match those in SaveKiosk exactly.
  /// </summary>
  void LoadPrefab(int id) {
    GameObject tempKiosk = Instantiate(prefab);
    tempKiosk.transform.SetParent(holder.transform);
    game.savegameFile.LoadInto<Kiosk>("Kiosk"+id,tempKiosk.GetComponent<Kiosk>());
    game.savegameFile.LoadInto<KioskEquipment>("KioskEquipment"+id,tempKiosk.GetComponent<Kiosk>().equipment);
    game.savegameFile.LoadInto<KioskIngredients>("KioskIngredients"+id,tempKiosk.GetComponent<Kiosk>().ingredients);
    game.savegameFile.LoadInto<KioskFinance>("KioskFinance"+id,tempKiosk.GetComponent<Kiosk>().finance);
    game.savegameFile.LoadInto<KioskMarketing>("KioskMarketing"+id,tempKiosk.GetComponent<Kiosk>().marketing);
    all.Add(tempKiosk.GetComponent<Kiosk>());
  }

  public void SaveAll() {
    game.savegameFile.Save<int>("kiosksCount",all.Count);
    // Keys use the list index, not kiosk.id, so ids survive only inside the saved Kiosk data.
    for(int i=0;i<all.Count;i++) {
      SaveKiosk(all[i].GetComponent<Kiosk>(),i);
    }
  }

  void SaveKiosk(Kiosk kiosk, int id) {
    game.savegameFile.Save<Kiosk>("Kiosk"+id,kiosk);
    game.savegameFile.Save<KioskEquipment>("KioskEquipment"+id,kiosk.equipment);
    game.savegameFile.Save<KioskIngredients>("KioskIngredients"+id,kiosk.ingredients);
    game.savegameFile.Save<KioskFinance>("KioskFinance"+id,kiosk.finance);
    game.savegameFile.Save<KioskMarketing>("KioskMarketing"+id,kiosk.marketing);
  }

  public void NextDay() {
    foreach(Kiosk kiosk in all) {
      if(kiosk.Lot) {
        // Random.Range(0,20) returns 0..19, so each kiosk on a lot has a 1 in 20 chance per day.
        if(Random.Range(0,20)==1 ) {
          kiosk.getVandalised();
        }
      }
    }
  }
}
