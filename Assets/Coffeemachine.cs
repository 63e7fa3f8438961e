/*
 * Models one coffee machine: it finds its base model and kiosk from stored ids, recomputes its
 * wear figures every physics step, and rolls for a breakdown after each brew. Condition runs on a
 * 0..10000 scale and drives productivity, taste effect, remaining cups, break chance and market
 * value. The number of brews since the last service picks a wear factor of 1, 2 or 4, which scales
 * wear and cost per cup. FixedUpdate, FinishBrew and Wear read the base model and kiosk that
 * updateData resolves from the ids.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Coffeemachine : ObjectBehaviour
{
	[SerializeField]
	private Base.coffeemachine baseCoffemachine;
	public int baseCoffeemachineID;
	[ShowOnly]
	public int marketValue;
	public int shopPrice;
	[ShowOnly]
	public int oneCupCost;
	[ShowOnly]
	public int oneCupWear;
	public bool used;
	public int condition;
	[ShowOnly]
	public		int productivity;
	[ShowOnly]
	public		int qualityEffect;
	[ShowOnly]
	public		float totalWearSpeed;
	public	bool investigated;
	[ShowOnly]
	public float leftCupsAmount;
	public	int timer; //delay before can brew next coffee
	public	States state;
	public	Operations operation;
	public	ergonomicTypes ergonomic;
	public	breakChances breakChance;
	public	int lastService;
	public	WearSpeeds wearSpeed;

	public	List<BrewLogEntry> brewLog = new List<BrewLogEntry>();
	public Kiosk kiosk; public int kioskID;
	public	int brewed;
	public int lastUpdateTick;

	public float baseWearSpeed;
	public int oldMarketValue;

	Game game;

	public enum States {
		operational,
		broken,
		sold
	}
	public enum Operations {
		none,
		brewing,
		mounting,
		removing,
		service,
		repair,
	}
	public enum WearSpeeds {
		low,
		moderate,
		high
	}
	public enum breakChances {
		no,
		low,
		moderate,
		high
	}
	public enum ergonomicTypes
	{
		low,
		normal,
		superior,
		legendary
	}
	public Base.coffeemachine BaseCoffemachine {
		get {
			return baseCoffemachine;
		}
	}
	public void Start(){
		game = Game.gameGlobal;
		company = Company.companyGlobal;
		// The base model and kiosk are resolved first because the lines below read the base model.
		updateData();
		// Remaining cups scale with condition, so 1000 base cups at condition 2500 gives 250 cups.
		leftCupsAmount = baseCoffemachine.baseCupsAmount * condition / 10000;
		oneCupCost = (int)((float)shopPrice / baseCoffemachine.baseCupsAmount);
		oneCupWear = (int)( 10000f / baseCoffemachine.baseCupsAmount * 100f);
	}
	public void updateData(){
		updateBaseCoffeemachine();
		updateKiosk();
		lastUpdateTick = company.game.tick;

	}
	/// <summary>
	/// The reference is reset to null before the linear scan, so an unmatched id leaves no base
	/// model and a duplicate id keeps the last match.
	/// </summary>
	void updateBaseCoffeemachine(){
		baseCoffemachine = null;
		foreach(Base.coffeemachine cm in game.baseCoffeemachines){
			if(cm.id == baseCoffeemachineID){
				baseCoffemachine = cm;
			}
		}
	}
	/// <summary>
	/// Company kiosks are searched before the competitor's, so when both hold the id the
	/// competitor's kiosk wins, and no match leaves kiosk null.
	/// </summary>
	void updateKiosk(){
		kiosk = null;
		foreach (Kiosk k in company.kiosks.all) {
			if(k.id == kioskID)
			{
				kiosk = k;
			}
		}
		foreach (Kiosk k in game.competitor.kiosks.all) {
			if(k.id == kioskID)
			{
				kiosk = k;
			}
		}

	}
	void Awake(){
		// Awake runs before Start has resolved the base model, so productivity is computed only if
		// a serialized reference is already present.
		if (BaseCoffemachine) {
			productivity = BaseCoffemachine.productivity * condition / 10000;
		}
	}
	void  Update () {
	}
	void  FixedUpdate () {
		// Counts down by one each physics step and stops at zero.
		if (timer > 0) {
			timer --;	
		}

		// Productivity scales linearly with condition: a base of 200 at condition 5000 gives 100.
		productivity = BaseCoffemachine.productivity * condition / 10000;
		qualityEffect = baseCoffemachine.taste;
		// Below 7500 the taste is lowered by half of how far the condition percent plus 25 falls
		// short of 100, with integer truncation: condition 5000 gives (50+25-100)/2 = -12, while
		// 7499 still gives 0.
		if(condition < 7500){
			qualityEffect = (100 * condition / 10000 + 25 - 100) / 2 + baseCoffemachine.taste;

		}
		totalWearSpeed = TotalWearSpeed();
		if(condition <0){
			condition = 0;
		}

		breakChance = GetBreakChance ();
		wearSpeed = GetWearSpeed ();
		leftCupsAmount = baseCoffemachine.baseCupsAmount * condition / 10000;
		// Wear factor: 1 for low wear, 2 for moderate and 4 for high.
		float wS = 1;
		if(wearSpeed == WearSpeeds.moderate){
			wS = 2;	
		}
		if(wearSpeed == WearSpeeds.high){
			wS = 4;	
		}

		// With 1000 base cups and moderate wear, each cup takes 20 condition points, so a full
		// machine lasts 500 cups.
		oneCupWear = (int)( 10000f / baseCoffemachine.baseCupsAmount * wS);
		// The cost per cup is divided in floats and truncated only at the end.
		oneCupCost = (int)((float)shopPrice / baseCoffemachine.baseCupsAmount * wS  );
		// Dividing by the wear factor cancels it from the cup cost, so market value is the
		// remaining cups at the base per-cup price: a shopPrice of 5000 over 1000 cups with factor
		// 2 gives a cup cost of 10, and 250 cups are then worth 1250.
		marketValue = (int)( leftCupsAmount * oneCupCost / wS  );
	}

	/// <summary>
	/// The thresholds run in rising severity and the last match wins: 9500 gives no, 8000 low, 5000
	/// moderate, 2999 high.
	/// </summary>
	public breakChances GetBreakChance(){
		breakChances chance = breakChances.no;
		if (condition < 9000) {
			chance = breakChances.low;	
		}
		if (condition < 6000) {
			chance = breakChances.moderate;	
		}
		if (condition < 3000) {
			chance = breakChances.high;	
		}
		return chance;
	}
	/// <summary>
	/// FinishBrew increments lastService for each brew: 201 to 600 gives moderate, and above 600
	/// gives high.
	/// </summary>
	public WearSpeeds GetWearSpeed(){
		WearSpeeds sp = WearSpeeds.low;
		if (lastService > 200) {
			sp = WearSpeeds.moderate;	
		}
		if (lastService > 600) {
			sp = WearSpeeds.high;	
		}
		return sp;
	}

	/// <summary>
	/// Uses the wearSpeed stored by the last FixedUpdate: a baseWearSpeed of 50 at high wear gives
	/// 50*4/100 = 2.
	/// </summary>
	public float TotalWearSpeed(){
		float speed = 0f;
		float wS = 1;
		if(wearSpeed == WearSpeeds.moderate){
			wS = 2;	
		}
		if(wearSpeed == WearSpeeds.high){
			wS = 4;	
		}
		speed = baseWearSpeed * wS  / 100f;
		return speed;
	}
	public void NextDay () {
		
	}
	public void StartBrew(){
		operation = Operations.brewing;
		lastUpdateTick = company.game.tick;
	}
	public void FinishBrew(){
		brewed ++;
		lastService ++;
		operation = Operations.none;

		// The breakdown roll runs only for kiosks with an id below 10000, and kiosk must already
		// be resolved.
		if (kiosk.id < 10000) {

			//breakChance have here old value because condition changed on end of the day
			States prevState = state;
			// Random.Range with ints excludes the upper bound, so this is 1 in 999, moderate is 1
			// in 199, and high is 1 in 39.
			if (breakChance == breakChances.low && UnityEngine.Random.Range (1, 1000) == 1) {
				state = States.broken;
			}
			if (breakChance == breakChances.moderate && UnityEngine.Random.Range (1, 200) == 1) {
				state = States.broken;
			}
			if (breakChance == breakChances.high && UnityEngine.Random.Range (1, 40) == 1) {
				state = States.broken;
			}

			// Comparing with the saved state sends the message only when this brew broke the
			// machine, not when it was already broken.
			if (prevState != state) {
				if (state == States.broken) {
					game.addMessage ("Production", "Coffee machine are broken", "One of coffee machines are broken. Repair it or replace with operational coffee machine.", 2);
				}

			}

		}

		lastUpdateTick = company.game.tick;


	}


	/// <summary>
	/// Lowers condition by the per-cup wear from FixedUpdate, floors it at zero, and books the
	/// per-cup cost as an equipment expense of the kiosk.
	/// </summary>
	public void Wear (float amount) {
		condition -= oneCupWear;

		if (condition <= 0) {
			condition = 0;	
		}

		kiosk.finance.Expence (oneCupCost, ExpenceTypes.Equipment);
	}

	public int getRepairTime(){
		// Condition is on a 0..10000 scale, so it is taken as a percent first: 2500 gives 7500.
		int repairTime = (100 - condition / 100) * 100 ;
		return repairTime;
	}

	public int getOverhaulPrice(){
		// The base value minus what the remaining cups are worth at its per-cup value: 5000 over
		// 1000 cups with 400 cups left gives 5000 - 2000 = 3000.
		int price = (baseCoffemachine.marketValue - (int)(leftCupsAmount * (BaseCoffemachine.marketValue / baseCoffemachine.baseCupsAmount) ));
		return price;
	}
	public int GetSellDiscount(){
		// Buyers get 20% off: a market value of 1000 gives a discount of 200 and a sell price of
		// 800.
		return (int)(marketValue*0.2f);
	}

	public int GetSellPrice(){
		return marketValue - GetSellDiscount();
	}

	public override int getOperationTime(Doer doer, Operation operation){
		// The coefficients are percentages: a timeKoeff of 150 gives 1500.
		return (int)( 1000d * (doer.timeKoeff/100d));
	}

	public override int getOperationPrice(Doer doer, Operation operation){
		return (int)( operation.basePrice * doer.priceKoeff/100d);
	}
	public override int getOperationAssets(Operation operation){
		// The assets for any operation equal the overhaul price.
		return getOverhaulPrice () ;
	}
	public override int getOperationPoints(Doer doer, Operation operation){
		return (int)( operation.basePoints * doer.pointsKoeff /100d);
	}
	public override int getOperationChance(Doer doer, Operation operation){
		return doer.chanceKoeff;
	}
}
