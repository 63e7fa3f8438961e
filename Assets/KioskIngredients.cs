/*
 * Tracks each ingredient's stock for yesterday, today and tomorrow: plans, usage, leftovers and
 * urgent purchases. changePlanTomorrow and Spend keep toBuyTommorow equal to the plan shortfall,
 * clamped at zero. nextDay shifts today's values into yesterday and rolls the plan forward, and
 * buyUrgent moves the urgent plan into today's stock. The costs are charged by
 * KioskFinance.nextDay and Kiosks.startBuyUrgent, which read these fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class KioskIngredients : ObjectBehaviour {
  public List<KioskIngredient> all;

  [System.Serializable]
  public class KioskIngredient {
    public string name;
    public baseIngredient baseIngredient;
    public int baseIngredientID;
    public int qualityYesterday;
    public int qualityTommorow;
    public float price;
    public int qualityToday=100;
    public int planToday;
    public int planYesterday;
    public int planTommorow;
    public int toBuyTommorow;
    public int usedToday;
    public int usedYesterday;
    public int leftToday;
    public int leftYesterday;
    public int urgentPlanToday;
    public int urgentToday;
    public int urgentYesterday;
    /// <summary>
    /// The plan is clamped at 0 before the shortfall is recomputed: plan 5 with change -8 gives
    /// plan 0, and with 3 left toBuy becomes 0.
    /// </summary>
    public void changePlanTomorrow(int change) {
      planTommorow += change;
      if(planTommorow<0) {
        planTommorow = 0;
      }
      toBuyTommorow = planTommorow - leftToday;
      if(toBuyTommorow<0) {
        toBuyTommorow=0;
      }
    }
    public void changeAmountUrgent(int change) {
      urgentToday += change;
      if(urgentToday<0) {
        urgentToday=0;
      }
    }
    /// <summary>
    /// leftToday is not clamped and can drop below zero, which raises toBuyTommorow by the same
    /// amount.
    /// </summary>
    public void Spend(int amount) {
      usedToday += amount;
      leftToday -= amount;
      toBuyTommorow = planTommorow - leftToday;
      if(toBuyTommorow<0) {
        toBuyTommorow=0;
      }
    }
  }
  public void nextDay() {
    foreach(KioskIngredient kioskIngredient in all) {
      kioskIngredient.planYesterday=kioskIngredient.planToday;
      kioskIngredient.planToday=kioskIngredient.planTommorow;

      kioskIngredient.urgentYesterday=kioskIngredient.urgentToday;
      kioskIngredient.urgentToday=0;
      kioskIngredient.urgentPlanToday=0;

      kioskIngredient.leftYesterday=kioskIngredient.leftToday;
      // planToday was just set to planTommorow, so stock above the plan carries over on top of it:
      // left 12 with plan 10 gives 10 + 2 = 12, and left 7 gives 10.
      if(kioskIngredient.leftToday>kioskIngredient.planTommorow) {
        kioskIngredient.leftToday = kioskIngredient.planToday + (kioskIngredient.leftToday - kioskIngredient.planTommorow);
      } else {
        kioskIngredient.leftToday = kioskIngredient.planToday;
      }
      kioskIngredient.usedYesterday=kioskIngredient.usedToday;
      kioskIngredient.usedToday=0;
      kioskIngredient.toBuyTommorow = kioskIngredient.planTommorow - kioskIngredient.leftToday;
      if(kioskIngredient.toBuyTommorow<0) {
        kioskIngredient.toBuyTommorow=0;
      }
    }
  }

  /// <summary>
  /// Adds each urgentPlanToday to today's stock and to the urgent total, then clears it. Payment
  /// was already booked in Kiosks.startBuyUrgent before this runs as the task's action.
  /// </summary>
  public void buyUrgent() {
    foreach(KioskIngredient kioskIngredient in all) {
      int toBuy = kioskIngredient.urgentPlanToday;
      int price = kioskIngredient.baseIngredient.price1*toBuy;
      kioskIngredient.urgentToday += toBuy;
      kioskIngredient.leftToday += toBuy;
      kioskIngredient.toBuyTommorow = kioskIngredient.planTommorow - kioskIngredient.leftToday;
      if(kioskIngredient.toBuyTommorow<0) {
        kioskIngredient.toBuyTommorow=0;
      }
      kioskIngredient.urgentPlanToday=0;
    }
  }

  /// <summary>
  /// Copies display names from the base ingredients, so every entry needs its baseIngredient set.
  /// </summary>
  void Start() {
    foreach(KioskIngredient kioskIngredient in all) {
      kioskIngredient.name = kioskIngredient.baseIngredient.name;
    }
  }

  void Update() {

  }

}
