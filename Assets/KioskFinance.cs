/*
 * Records a kiosk's expenses and income in per-day ledgers indexed by gametime.day, in slot 0 of
 * the weekly arrays, and in every matching entry of the expenses and incomes category tables.
 * Profit also passes the amount to the company's finance and its operations log, while Expence
 * records only in this kiosk. nextDay charges company cash for the ingredient shortfall and for
 * equipment running costs, nextWeek zeroes all weekly tables, Update recomputes the current day's
 * net every frame, and FixedUpdate charges assistant salaries on a step counter. Start must run
 * before the others, because it sets the gametime they index with.
 */
using System.Collections.Generic;
using UnityEngine;

public class KioskFinance : MonoBehaviour {
  public AudioSource audioSrc;

  public Company company;
  Game game;
  gametime gametime;

  public Kiosk kiosk;

  /// <summary>
  /// Expence adds the amount to every entry whose type matches, so two entries with the same type
  /// would each receive it.
  /// </summary>
  public KioskExpense[] expenses;
  public KioskIncome[] incomes;

  /// <summary>
  /// These lists are indexed by gametime.day and cleared over indices 0..6 by nextWeek, so each
  /// must hold at least seven elements.
  /// </summary>
  public List<int> totalNet;
  public List<int> totalIncome;
  public List<int> totalExpence;

  /// <summary>
  /// This class writes only element 0 of the three week arrays, which holds the running totals for
  /// the current week.
  /// </summary>
  public int[] resultWeek;
  public int[] incomeWeek;
  public int[] expencesWeek;

  [System.Serializable]
  public class KioskExpense {
    public string name;
    public ExpenceTypes type;
    public int value;
    public int amountWeek;
    /// <summary>
    /// Indexed by gametime.day, so the day value must stay within 0..6.
    /// </summary>
    public int[] history = new int[7];
  }
  [System.Serializable]
  public class KioskIncome {
    public string name;
    public ProfitTypes type;
    public int value;
    public int amountWeek;
    public int[] history = new int[7];
  }

  public void Expence(int amount, ExpenceTypes expType) {
    // gametime is assigned in Start, so a call before Start fails with a null reference.
    totalExpence[gametime.day] += amount;
    expencesWeek[0] += amount;
    foreach(KioskExpense kioskExpense in expenses) {
      if(kioskExpense.type == expType) {
        kioskExpense.value += amount;
        kioskExpense.history[gametime.day] += amount;
        kioskExpense.amountWeek += amount;
      }
    }

  }

  public void Profit(int amount, ProfitTypes incType) {
    company.finance.AddIncome(amount,incType);
    // For an amount of 40 this appends "<color=green>", the type name, ":40", "</color>" and a
    // CRLF, so the log renders green in rich text.
    company.finance.operations.Add("<color=green>"+incType+":"+amount+"</color>\r\n");
    totalIncome[gametime.day] += amount;
    incomeWeek[0] += amount;
    foreach(KioskIncome kioskIncome in incomes) {
      if(kioskIncome.type == incType) {
        kioskIncome.value += amount;
        kioskIncome.history[gametime.day] += amount;
        kioskIncome.amountWeek += amount;
      }
    }
  }

  void showMoney() {

  }



  public void nextDay() {
    foreach(KioskIngredients.KioskIngredient kioskIngredient in kiosk.ingredients.all) {
      // Only the shortfall is paid: a plan of 10 with 4 left costs 6 × price1, and 12 left buys
      // nothing.
      int toBuy = kioskIngredient.planTommorow-kioskIngredient.leftToday;
      if(toBuy>0) {
        company.finance.AddCashOut(kioskIngredient.baseIngredient.price1*toBuy,CashOutTypes.Ingredients);
      }
    }
    foreach(KioskEquipment.Equipment equipment in kiosk.equipment.all) {
      // Each item's running cost is booked in this kiosk's ledger and also paid from company cash.
      kiosk.finance.Expence(equipment.baseEquipment.dayCosts,ExpenceTypes.Equipment);
      company.finance.AddCashOut(equipment.baseEquipment.dayCosts,CashOutTypes.AssetsBuy);
    }
  }

  /// <summary>
  /// Besides this kiosk's tables, this zeroes the daily income of every company recipe, which is
  /// company-wide data.
  /// </summary>
  public void nextWeek() {
    resultWeek[0] = 0;
    incomeWeek[0] = 0;
    expencesWeek[0] = 0;

    foreach(Company.recipe recipeOnMenu in company.recipes) {
      for(int i=0;i<=6;i++) {
        recipeOnMenu.income[i]=0;
      }
    }

    foreach(KioskIncome kioskIncome in incomes) {
      kioskIncome.value = 0;
      for(int i=0;i<=6;i++) {
        kioskIncome.history[i]=0;
      }
      kioskIncome.amountWeek=0;
    }
    foreach(KioskExpense kioskExpence in expenses) {
      kioskExpence.value = 0;
      for(int i=0;i<=6;i++) {
        kioskExpence.history[i]=0;
      }
      kioskExpence.amountWeek=0;
    }
    for(int i=0;i<=6;i++) {
      totalIncome[i] = 0;
      totalExpence[i] = 0;
      totalNet[i] = 0;
    }
  }

  public KioskFinance GetFinance() {
    return this;
  }

	/// <summary>
	/// Week arrays are made here unless a save has loaded them, so Update must not run before
	/// Start has set gametime.
	/// </summary>
	void Start () {

    // A length of 0 means no save filled the arrays; arrays loaded from a save keep their values.
    if(resultWeek.Length == 0) {
      resultWeek = new int[7];
      incomeWeek = new int[7];
      expencesWeek = new int[7];
    }

    game = Game.gameGlobal;
    gametime = game.gametime;

    // Falls back to the game's company only when none was assigned on the component.
    if(!company) {
      company = game.company;
    }

	}

	void Update () {
    // Net is derived here each frame, not at booking time, so it lags one frame behind Expence and
    // Profit.
    totalNet[gametime.day]=totalIncome[gametime.day]-totalExpence[gametime.day];
    resultWeek[0]=incomeWeek[0]-expencesWeek[0];
	}

  int count = 0;
  /// <summary>
  /// Every 1000 physics steps, salaries are charged for this kiosk's assistants, booked against
  /// its ledger.
  /// </summary>
  void FixedUpdate() {
    // The counter advances once per physics step and resets at 1000, so salaries repeat every 1000
    // steps.
    count ++;
    if(count == 1000) {
      count = 0;
      foreach (Worker worker in kiosk.assistants) {
        Expence(worker.Salary,ExpenceTypes.Salary);
      }
    }
  }
}
