/*
 * Runs one coffee kiosk in the simulation. It resolves stored IDs for its kiosk type, lot, barista
 * and coffee machine against game-wide lists, checks every physics step which recipes can be
 * brewed, and drives one order at a time through take-order, brew and delivery timers. startBrew
 * arms the timers and records the customer and recipe. FixedUpdate counts the timers down and
 * moves the operation forward, and Update calls brewFinish when they run out; brewFinish spends
 * ingredients, books income and scores the customer. Daily and weekly hooks reset timers and the
 * seven per-weekday statistics slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//Контроллер киоска
public class Kiosk : ObjectBehaviour {
	public Task coffeemachineTask;
	public Task equipmentTask;
	public Task baristaTask;

	/// <summary>
	/// Serialized link to the kiosk type. updateBaseKiosk overwrites it from baseKioskID, and
	/// FixedUpdate copies its baseBeauty and range onto this kiosk every step, so Start and
	/// FixedUpdate need a match.
	/// </summary>
	[SerializeField] private BaseKiosk baseKiosk;
	public int baseKioskID;
	public BaseKiosk BaseKiosk { get { return baseKiosk; } }
		
	[HeaderAttribute("Subelements")]
	public KioskEquipment equipment;
	public KioskIngredients ingredients;
	public KioskFinance finance;
	public KioskMarketing marketing;

	public GameObject baristaObj;
	/// <summary>
	/// updateBarista resolves this from baristaID. Without a barista, FixedUpdate sets the order
	/// and delivery times to 999 and updateRecipes blocks every recipe.
	/// </summary>
	public Worker barista;
	public int baristaID;

	/// <summary>
	/// updateEmployeeArray only nulls every slot; the array length comes from serialized data.
	/// </summary>
	public Worker[] assistants;

	public int lastUpdateTick;
	public float lastWorkersUpdateTick;

	/// <summary>
	/// updateLot resolves this from lotID, searching the player's lots first and then the
	/// competitor's, so a competitor match wins.
	/// </summary>
	[SerializeField] private Lot lot;
	public int lotID;
	public Lot Lot { get { return lot; } }

	/// <summary>
	/// This class sets only none, takeOrder, brew and delivery. FixedUpdate moves takeOrder to brew
	/// and brew to delivery as each timer reaches zero.
	/// </summary>
	public enum Operations {
		none,
		takeOrder,
		brew,
		delivery,
        placing,
        removing
    };

	[HeaderAttribute("Marketing parameters")]
	[TooltipAttribute("Clearness value between 0 and 100.")]
	public float clearness = 100f;
	[TooltipAttribute("Attractivness value between 0 and 100.")]
	public float attractivness = 50f;
	[TooltipAttribute("Radius of cofedesire effect")]
	public int range = 300;

	public Operations operation = Operations.none;
	public bool open = false;

	public int bookValue = 0;
	public int marketValue = 0;
	public int shopPrice = 0;
	public AudioSource audioSrc;

	public int dayPlaced = 0;

	public bool used = false;

	public pnl_kiosk_workers pnl_kiosk_workers;


	public int beauty = 1;

	/// <summary>
	/// FixedUpdate recomputes both from the barista's serviceProductivity. startBrew copies them
	/// into timers with floors of 40 and 20.
	/// </summary>
	public int orderTime = 0;
	public int deliveryTime = 0;

	[System.Serializable]
	public class KioskRecipe {
		public baseRecipe baseRecipe;
		public int baserecipeID;
		public int price;
		public int quality;
		public int brewTime;
		public bool canBeBrewed;
		public int[] sold = new int[7];
		public int[] income = new int[7];
		/// <summary>
		/// When false, updateRecipes forces canBeBrewed off even if no reason is listed.
		/// </summary>
		public bool brewAllowed = true;

		//общая причина почему нельзя сварить
		public List<string> reasonsCantBrew = new List<string>();

		/// <summary>
		/// Starts at the base recipe's standard price; initRecipes applies the floor of 25 later.
		/// </summary>
		public KioskRecipe(baseRecipe baseRecipe) {
			this.baseRecipe = baseRecipe;
			this.baserecipeID = baseRecipe.id;
			price = baseRecipe.standartPrice;
		}
		/// <summary>
		/// Leaves canBeBrewed false, so startBrew returns false when no kiosk recipe matches.
		/// </summary>
		public KioskRecipe() {

		}

		/// <summary>
		/// Adds change and floors the result at 25; e.g. price 30 with change -10 gives 25, not 20.
		/// </summary>
		public void change_price(int change) {
			this.price += change;
			if (price < 25) {
				price = 25;
			}
		}
	}

	/// <summary>
	/// FixedUpdate counts each timer down by one per physics step while its operation is active,
	/// and re-sums timerTotal from the other three.
	/// </summary>
	public int timerTotal = 0;
	public int timerOrder = 0;
	public int timerBrew = 0;
	public int timerDelivery = 0;
	/// <summary>
	/// calcModifiers rebuilds this each FixedUpdate from the equipment's order-time values, and
	/// FixedUpdate sums them into orderTime.
	/// </summary>
	private List<int> orderTimeModifiers = new List<int>(0);

	/// <summary>
	/// The customer being served. When it is null, brewFinish sells at the kiosk price and skips
	/// satisfaction scoring.
	/// </summary>
	public Customer customer;
	/// <summary>
	/// Start creates this list, AcceptInLine appends to it and endDay clears it.
	/// </summary>
	public List<Customer> line;
	/// <summary>
	/// AcceptInLine sets this to the newcomer's zero-based index, but Update resets it to the count
	/// every frame.
	/// </summary>
	public int lineLenght;

	public bool zoneToggle = false;

	/// <summary>
	/// Non-null while an order is in progress; brewFinish, Close and endDay clear it.
	/// </summary>
	public baseRecipe brewRecipe;

	/// <summary>
	/// Update rebuilds today's slot from the recipes' sold counts each frame.
	/// </summary>
	public int[] coffeBrewed = new int[7];
	public baseRecipe coffeTopBrewed;
	/// <summary>
	/// nextWeek and brewFinish both read these slots, so each of the seven must hold an object.
	/// </summary>
	public KioskBrewLog[] brewLog = new KioskBrewLog[7];

	public GameObject checkPoint;
	public GameObject servicePoint;
	public GameObject baristaPoint;
	public GameObject drinkPoint;

	public GameObject zone;

	public List<KioskRecipe> recipes = new List<KioskRecipe>();

	public int moving_to_line = 0;

	public Coffeemachine coffeemachine;
	public int coffeemachineID;

	//история кофе
	public List<logEntity> log = new List<logEntity>();
	/// <summary>
	/// One sale record. It keeps only the customer's coffee data, and a null customer leaves cofee
	/// unset.
	/// </summary>
	[System.Serializable]
	public class logEntity {
		public baseRecipe recipeOrdered;
		public customerLog customer;
		public decimal price;

		public logEntity(baseRecipe logRecipe, Customer logCustomer, decimal logPrice) {
			recipeOrdered = logRecipe;
			this.customer = new customerLog();

			if (logCustomer != null) {
				this.customer.cofee = logCustomer.coffee;
			}

			price = logPrice;
		}

		public class customerLog {
			public Customer.coffeeClass cofee;
		}
	}

	public int space = 0;

	/// <summary>
	/// Binds the global objects and creates a 128x128 render texture for the kiosk camera, which
	/// OnDestroy releases. UpdateData must run before the zone, mesh and sprite setup, because all
	/// three read the resolved kiosk type.
	/// </summary>
	public void Start() {
		this.og = UIManagerScript.UIManagerGlobal;

		// A company assigned before Start is kept; otherwise the player's global company is used.
		if (!company) {
			company = Company.companyGlobal;
		}

		this.game = Game.gameGlobal;
		this.gametime = game.gametime;

		this.renderTexture = new RenderTexture(128, 128, 16, RenderTextureFormat.ARGB32);
		this.renderTexture.Create();
		this.cam.targetTexture = renderTexture;

		this.line = new List<Customer>();
		
		this.game = Game.gameGlobal;
		this.gametime = game.gametime;
		UpdateData();

		// The zone diameter is range times 2.1 on x and z, e.g. range 300 gives 630, with a flat
		// y.
		this.zone.transform.localScale = new Vector3(baseKiosk.range * 2.1f, 0f, baseKiosk.range * 2.1f);

		foreach (GameObject go in meshes) {
			
			//Активны меши только нашего типа
			go.SetActive(go.name == baseKiosk.name);
		}

		sprite2d.sprite = baseKiosk.sprite;
		spriteOutline.sprite = baseKiosk.outline;

		// The outline colour tells competitor kiosks apart from the player's.
		if (company.isCompetitor) {
			spriteOutline.color = new Color32(0xFF, 0x99, 0x33, 0xFF);
		} else {
			spriteOutline.color = new Color32(0x85, 0xff, 0x33, 0xFF);
		}
	}

	//ссылка на UI контроллер
	public UnityEngine.UI.Image pnl_kiosk;
	public RenderTexture renderTexture;



    //Получение данных
    public void UpdateData() {
		// Each lookup first nulls its reference, so an ID with no match yields null rather than
		// the previous object.
		updateBaseKiosk();
		updateLot();
		updateBarista();
		updateCoffeemachine();
		updateEmployeeArray();

		lastUpdateTick = game.tick;
	}

	/// <summary>
	/// Searches game.baseKiosks by id; if ids repeat, the last match wins.
	/// </summary>
	public void updateBaseKiosk() {
		this.baseKiosk = null;

		foreach (BaseKiosk bk in this.game.baseKiosks) {
			if (bk.id == this.baseKioskID) {
				this.baseKiosk = bk;
			}
		}

		
	}

	/// <summary>
	/// When no lot matches, the kiosk is parked off-screen, each sibling 100 units lower; e.g.
	/// sibling index 2 goes to y = -1700.
	/// </summary>
	public void updateLot() {
		this.lot = null;

		foreach (Lot lot in company.lots.all) {
			if (lot.id == this.lotID) {
				this.lot = lot;
			}
		}
		foreach (Lot lot in game.competitor.lots.all) {
			if (lot.id == this.lotID) {
				this.lot = lot;
			}
		}
		if (this.lot != null) {
			this.transform.position = lot.transform.position;
		} else {
			this.transform.position = new Vector3(-1000f, -1500f - transform.GetSiblingIndex() * 100, -2f);
		}

	}

	public void updateBarista() {
		this.barista = null;

		foreach (Worker worker in company.workers.all) {
			if (worker.id == this.baristaID) {
				barista = worker;
			}
		}
	}

	public void updateCoffeemachine() {
		this.coffeemachine = null;

		foreach (Coffeemachine cm in company.coffeemachines.all) {
			if (cm.id == this.coffeemachineID) {
				this.coffeemachine = cm;
			}
		}
	}
		
	/// <summary>
	/// Relinks serialized child data to game definitions by ID. game is set here so these calls
	/// work before Start has run.
	/// </summary>
	public void initBaseElements() {
		game = Game.gameGlobal;

		this.initRecipes();
		this.initEquipment();
		this.initIngredients();
		this.initMarketing();
	}

	/// <summary>
	/// Adds a KioskRecipe for each base recipe not yet present, so running this again adds no
	/// duplicates. It then relinks every recipe's baseRecipe by ID and raises prices under 25 to
	/// 25.
	/// </summary>
	public void initRecipes() {
		foreach (baseRecipe baseRecipe in game.baseRecipes) {
			bool skip = false;
			foreach (KioskRecipe recipe in this.recipes) {
				if (recipe.baserecipeID == baseRecipe.id) {
					skip = true;
				}
			}
			if (!skip) {
				this.recipes.Add(new KioskRecipe(baseRecipe));
			}
		}

		foreach (KioskRecipe recipe in this.recipes) {
			foreach (baseRecipe baseRecipe in game.baseRecipes) {
				if (baseRecipe.id == recipe.baserecipeID) {
					recipe.baseRecipe = baseRecipe;
				}
			}
			if (recipe.price < 25) {
				recipe.price = 25;
			}
		}
	}

	public void initEquipment() {
		foreach (KioskEquipment.Equipment ke in equipment.all) {
			foreach (BaseEquipment baseEquipment in game.equipment) {
				if (baseEquipment.id == ke.baseEquipmentID) {
					ke.baseEquipment = baseEquipment;
				}
			}
		}

	}

	public void initIngredients() {
		foreach (KioskIngredients.KioskIngredient ki in ingredients.all) {
			foreach (baseIngredient baseIngredient in game.baseIngredients) {
				if (baseIngredient.id == ki.baseIngredientID) {
					ki.baseIngredient = baseIngredient;
				}
			}
		}
	}

	/// <summary>
	/// Relinks customer types, campaign channels, campaign contacts and outdoor adverts by their
	/// IDs.
	/// </summary>
	public void initMarketing() {
		foreach (KioskMarketing.KioskMarketingCustomerType kmct in marketing.customerTypes) {
			foreach (baseCustomer baseCustomer in game.baseCustomers) {
				if (baseCustomer.id == kmct.baseCustomerID) {
					kmct.baseCustomer = baseCustomer;
				}
			}
		}

		foreach (KioskMarketing.KioskMarketingCampaign kmcs in marketing.campaigns) {
			foreach (PromoteKioskChannel promoteKioskChannel in game.promoteKioskChannels) {
				if (promoteKioskChannel.id == kmcs.channelID) {
					kmcs.channel = promoteKioskChannel;
				}
			}

			foreach (KioskMarketing.KioskMarketingCampaign.KioskMarketingCampaignCustomerContacts kmcc in kmcs.customerContacts) {
				foreach (baseCustomer baseCustomer in game.baseCustomers) {
					if (baseCustomer.id == kmcc.baseCustomerID) {
						kmcc.baseCustomer = baseCustomer;
					}
				}
			}
		}

		// Outdoor adverts are linked both ways: SetKiosk also points each advert back at this
		// kiosk.
		foreach (KioskMarketing.KioskMarketingAdv adv in marketing.AdvOutdoor) {
			foreach (AdvOutdoor adv2 in game.allAdverts) {
				if (adv2.id == adv.advID) {
					adv.adv = adv2;
					adv2.SetKiosk(this);
					adv2.lastUpdateTick = 0; //запустит пересчет
				}
			}
		}
	}		

	/// <summary>
	/// Returns the newcomer's zero-based position; e.g. with two customers already waiting, it
	/// returns 2.
	/// </summary>
	public int AcceptInLine(Customer customer) {
		this.line.Add(customer);
		this.lineLenght = line.Count - 1;
		return this.lineLenght;
	}

	/// <summary>
	/// Uses this kiosk's entry for the recipe, matched by reference, and the last match wins. If
	/// the recipe can't be brewed, it returns false with no state changed. Otherwise it arms the
	/// timers with floors: brew is brewTime*2+10 but at least 100, so brewTime 60 gives 130 and
	/// brewTime 30 gives 70, raised to 100.
	/// </summary>
	public bool startBrew(baseRecipe baseRecipe, Customer customerToServe) {
		bool canBeBrewed = false;
		KioskRecipe kioskRecipe = new KioskRecipe();
		foreach (KioskRecipe recipe in this.recipes) {
			if (recipe.baseRecipe == baseRecipe) {
				kioskRecipe = recipe;
			}
		}
		canBeBrewed = kioskRecipe.canBeBrewed;
		if (canBeBrewed) {
			this.operation = Operations.takeOrder;

			this.timerOrder = orderTime;
			if (this.timerOrder < 40) {
				this.timerOrder = 40;
			}

			this.timerBrew = kioskRecipe.brewTime * 2 + 10;
			if (this.timerBrew < 100) {
				this.timerBrew = 100;
			}

			this.timerDelivery = deliveryTime;
			if (this.timerDelivery < 20) {
				this.timerDelivery = 20;
			}

			this.timerTotal = this.orderTime + this.timerBrew + this.timerDelivery;

			this.customer = customerToServe;
			this.brewRecipe = baseRecipe;

			// Both references are set here, because canBeBrewed is only true when updateRecipes
			// found a barista and a coffee machine.
			this.barista.StartBrew();
			this.coffeemachine.StartBrew();

			return true;
		} else {
			return false;
		}
	}

	//Следующий день
	public void nextDay() {
		// Stops the running timers but leaves brewRecipe and customer untouched.
		this.finance.nextDay();
		this.ingredients.nextDay();
		this.marketing.NextDay();

		this.timerTotal = 0;
		this.timerBrew = 0;
		this.timerDelivery = 0;
		this.timerOrder = 0;

		if(barista) {
			this.barista.operation = "relax";
		}
		if(coffeemachine) {
			this.coffeemachine.NextDay();
		}
	}

	//завершить текущий сварить
	public void finishDay() {
		// Completes an order in progress at once, without waiting out its timers.
		if (brewRecipe) {
			this.brewFinish();
		}
	}

	//следующая неделя
	public void nextWeek() {
		// Clears all seven weekday slots of the brew log, per-recipe sales and income, and brewed
		// counts before the weekly marketing and finance rollover.
		for (int i = 0; i <= 6; i++) {
			this.brewLog[i].logEntry.Clear ();
		}

		foreach (KioskRecipe recipe in this.recipes) {
			for (int i = 0; i <= 6; i++) {
				recipe.income [i] = 0;
				recipe.sold [i] = 0;
			}
		}
        for (int i = 0; i <= 6; i++) {
            this.coffeBrewed[i] = 0;
        }

		this.marketing.nextWeek();
		this.finance.nextWeek();
	}

	/// <summary>
	/// Changes today's urgent amount for each entry with that ingredient, never below zero; e.g. 3
	/// with amount -5 gives 0.
	/// </summary>
	public void changeUrgent(baseIngredient baseIngredient, int amount) {
		foreach (KioskIngredients.KioskIngredient ki in this.ingredients.all) {
			if (ki.baseIngredient == baseIngredient) {
				ki.urgentPlanToday += amount;
				if (ki.urgentPlanToday < 0) {
					ki.urgentPlanToday = 0;
				}
			}
		}
	}

	/// <summary>
	/// Not clamped here; Update clamps clearness on the next frame.
	/// </summary>
	public void clean(float amount) {
		this.clearness += (amount);
	}

	/// <summary>
	/// Completes the current order. It spends and costs each recipe ingredient, wears the machine
	/// and rates quality, then books the sale and any extras. When a customer is served, it also
	/// scores satisfaction and writes the brew log. Requires brewRecipe, barista and coffeemachine.
	/// </summary>
	public bool brewFinish() {
		// Experience is brew time over ten with integer division, e.g. 45 gives 4.
		this.barista.addExp(brewRecipe.brewTime / 10);
		string logMessage = "Brew " + brewRecipe.name + " Ingredients: ";

		foreach (baseRecipe.recipeIngredient recipeIngredient in brewRecipe.recipeIngredients) {
			foreach (KioskIngredients.KioskIngredient ingredient in ingredients.all) {
				if (ingredient.baseIngredient == recipeIngredient.baseIngredient) {
					ingredient.Spend(recipeIngredient.amount);
					logMessage += ingredient.baseIngredient.name + " " + recipeIngredient.amount + "; ";
					// Each ingredient's cost is price1 times the amount used.
					finance.Expence(ingredient.baseIngredient.price1 * recipeIngredient.amount, ExpenceTypes.Ingredients);
				}
			}
		}

        coffeemachine.Wear(brewRecipe.brewTime);
		coffeemachine.FinishBrew();

		int minCoffeeTasteFactory = coffeeTaste(brewRecipe);
		logMessage += "Result: quality: " + minCoffeeTasteFactory;

        int minCoffeePrice = 0;   
        int profitFromCoffee = 0;

		//log
        bool snacksSoldToday = UnityEngine.Random.Range(1, 5) == 1 ? true:false;
        // Integer Random.Range excludes its maximum. This roll picks 1 or 2, a 1-in-2 chance, and
        // the snacks roll above picks 1 to 4, a 1-in-4 chance.
        bool bonusSoldToday = UnityEngine.Random.Range(1, 3) == 1;

		foreach (Kiosk.KioskRecipe kr in this.recipes) {
			if (kr.baseRecipe == brewRecipe) {
				// Without a customer (the recipes tab's brew and sell buttons) the coffee sells at the
				// kiosk's price for the recipe.
				minCoffeePrice = customer != null ? customer.coffee.price : kr.price;
				log.Add(new logEntity(brewRecipe, customer, minCoffeePrice));
				// Sales go into today's weekday slot, the same 0..6 slots that nextWeek clears.
				kr.sold[this.gametime.day]++;
				kr.income[this.gametime.day] += minCoffeePrice;

				foreach (Company.recipe cr in this.company.recipes) {
					if (cr.baseRecipe == brewRecipe) {
						cr.sold++;
						cr.income[0] += minCoffeePrice;
					}
				}

				// Starts at the coffee price and gains each extra actually sold; the floating
				// income text shows the total.
				profitFromCoffee = minCoffeePrice;

				this.finance.Profit(minCoffeePrice, ProfitTypes.CoffeeSale);
                
				
			    // An extra sells only if its roll passed and stock is left today at ingredient
			    // index 7. Otherwise the flag is cleared, so the log records no extra income.
			    if (ingredients.all[7].leftToday > 0 && snacksSoldToday) {
					ingredients.all[7].leftToday--;
					ingredients.all[7].usedToday++;

                    this.finance.Profit(1800, ProfitTypes.SnacksSale);
					profitFromCoffee += 1800;
                }
				else {
                    snacksSoldToday = false;
                }
				if (ingredients.all[5].leftToday > 0 && bonusSoldToday) {
					ingredients.all[5].leftToday--;
					ingredients.all[5].usedToday++;

                    this.finance.Profit(1500, ProfitTypes.DrinkSale);
					profitFromCoffee += 1500;
                }
				else {
                    bonusSoldToday = false;
                }
			}
		}

		if (customer != null) {
			customer.coffee.coffeTaste = minCoffeeTasteFactory;
			// Price as a percentage of the standard price, e.g. 150 against a standard 120 gives
			// 125.
			int priceDifferent = (int)((float)minCoffeePrice / brewRecipe.standartPrice * 100f);
			customer.coffee.priceDiff = priceDifferent;
			customer.state = Customer.states.satisfied;

			// Each factor starts at the good effect and drops to normal below the good threshold,
			// then to bad below the normal threshold. The lower check runs last and wins; e.g.
			// clearness 40 with good 70 and normal 50 picks badEffect.
			int serviceQuality = barista.serviceProductivity;
			int priceFactor = customer.type.clearness.goodEffect;
			if (this.clearness < customer.type.clearness.good) {
				priceFactor = customer.type.clearness.normalEffect;
			}
			if (this.clearness < customer.type.clearness.normal) {
				priceFactor = customer.type.clearness.badEffect;
			}
			int serviceFactor = customer.type.service.goodEffect;
			if (serviceQuality < customer.type.service.good) {
				serviceFactor = customer.type.service.normalEffect;
			}
			if (serviceQuality < customer.type.service.normal) {
				serviceFactor = customer.type.service.badEffect;
			}
			int tasteFactor = customer.type.taste.goodEffect;
			if (minCoffeeTasteFactory < customer.type.taste.good) {
				tasteFactor = customer.type.taste.normalEffect;
			}
			if (minCoffeeTasteFactory < customer.type.taste.normal) {
				tasteFactor = customer.type.taste.badEffect;
			}

			// Sums the clearness effect, the service effect and the raw quality score, clamped to
			// 0..99; e.g. 10 + 5 + 90 = 105 becomes 99.
			int satisfaction = priceFactor + serviceFactor + minCoffeeTasteFactory;
			if (satisfaction > 99) {
				satisfaction = 99;
			}
			if (satisfaction < 0) {
				satisfaction = 0;
			}
			customer.coffee.satisfaction = satisfaction;

			baseCustomer logBaseCustomer = null;
			if (customer) {
				logBaseCustomer = customer.GetType();
			}

			// Random.Range(0,100) yields 0..99, so a getLogChance of 30 passes for 30 of the 100
			// values.
			bool logVariant = UnityEngine.Random.Range(0, 100) < this.barista.getLogChance;

			//Основная логика магазина (заказ)
			BrewLogEntry logEntry = new BrewLogEntry(this.game.tick, this, logBaseCustomer, barista, brewRecipe, minCoffeePrice, priceDifferent,
				bonusSoldToday ? 1500 : 0, snacksSoldToday ? 1800 : 0, profitFromCoffee,
				(int) this.clearness, serviceQuality, minCoffeeTasteFactory, priceFactor, serviceFactor, tasteFactor, satisfaction, customer.Opinion(), logVariant);

			//Запись статистики магазина
			this.brewLog[this.gametime.day].logEntry.Add(logEntry);

			// The barista's and recipe's logs put new entries first, while the kiosk's daily log
			// appends.
			this.barista.brewLog.Insert(0, logEntry);
			this.brewRecipe.brewLog.Insert(0, logEntry);

			customer.brewLog = logEntry;

			customer.decisionResult = "Got my coffee. Opinion: ";
			// Opinions -1 to 2 map to faces; any other value leaves only the prefix.
			if (customer.Opinion() == -1) {
				customer.decisionResult += ":(";
			}
			if (customer.Opinion() == 0) {
				customer.decisionResult += ":|";
			}
			if (customer.Opinion() == 1) {
				customer.decisionResult += ":)";
			}
			if (customer.Opinion() == 2) {
				customer.decisionResult += ":))";
			}

			customer.type.AddLogEntry(logEntry);

			// Keeps a running average of opinion scaled 0..150 (-1 counts as 0, 2 as 150), capped
			// at 100. recognitionAmount serves as the sample count and is set to 1 when zero. E.g.
			// count 3, old 60, opinion 1 gives (100 + 120) / 3 = 73.
			foreach (KioskMarketing.KioskMarketingCustomerType kct in marketing.customerTypes) {
				if (customer.type == kct.baseCustomer) {
					kct.sold++;

					float recognition = kct.recognitionAmount;
					if (recognition == 0) {
						kct.recognitionAmount = 1;
						recognition = 1;
					}
					kct.opinion = (int)(((customer.Opinion() + 1) * 50 + kct.opinion * (kct.recognitionAmount - 1)) / recognition);
					if (kct.opinion > 100f) {
						kct.opinion = 100f;
					}
				}
			}

		}

		income3d.GetComponent<TextMesh>().text = "+ " + Helpers.ToMoney(profitFromCoffee, 2);
		income3d.gameObject.SetActive(true);

		// Resetting the operation and timers ends the order. brewRecipe is cleared last because
		// barista.FinishBrew still receives it.
		this.operation = Operations.none;
		this.timerTotal = this.timerOrder = this.timerBrew = this.timerDelivery = 0;

		barista.FinishBrew(brewRecipe, minCoffeeTasteFactory);

		this.brewRecipe = null;

		return true;
	}

	/// <summary>
	/// Rebuilds each recipe's blocking reasons: no barista, or a barista recipe entry marked
	/// unable, and a missing or broken machine. One Ingredients reason is added at the first recipe
	/// ingredient with no kiosk entry holding the needed amount today. A recipe brews only with no
	/// reasons and brewAllowed set.
	/// </summary>
	public void updateRecipes() {
		foreach (KioskRecipe kr in this.recipes) {
			kr.reasonsCantBrew.Clear();

			if (barista) {
				foreach (Worker.WorkerRecipe wr in barista.recipes) {
					if (wr.baseRecipe == kr.baseRecipe) {
						if (wr.canBeBrewed == false) {
							kr.reasonsCantBrew.Add("Barista lvl");
						}
					}
				}
			}
			else {
				kr.reasonsCantBrew.Add("No barista");
			}

			if (coffeemachine) {
				if (coffeemachine.state == Coffeemachine.States.broken) {
					kr.reasonsCantBrew.Add("Coffeemachine broken");
				}
			}

			else {
				kr.reasonsCantBrew.Add("No coffeemachine");
			}

			foreach (baseRecipe.recipeIngredient rI in kr.baseRecipe.recipeIngredients) {
				bool shortage = false;
				foreach (KioskIngredients.KioskIngredient ki in ingredients.all) {
					if (ki.baseIngredient == rI.baseIngredient) {
						if (ki.leftToday >= rI.amount) {
							shortage = true;
						}
					}
				}
				if (shortage == false) {
					kr.reasonsCantBrew.Add("Ingredients");
					break;
				}
			}

			kr.canBeBrewed = kr.reasonsCantBrew.Count == 0;

			if (!kr.brewAllowed) {
				kr.canBeBrewed = false;
			}
		}
	}

	public void updateEmployee() {
		this.updateBarista();

        this.updateEmployeeArray();

    }

	/// <summary>
	/// Only empties every assistant slot; nothing here fills them.
	/// </summary>
	private void updateEmployeeArray() {
        for (int i = 0; i < assistants.Length; i++) {
            assistants[i] = null;
        }
	}

	/// <summary>
	/// Runs the order state machine one physics step at a time. It counts down the active
	/// operation's timer and advances takeOrder to brew to delivery. It then recomputes the order
	/// and delivery times and which recipes can be brewed. Delivery has no transition here; Update
	/// finishes the order once every timer is zero.
	/// </summary>
	private void FixedUpdate() {
		this.clearness = (id > 10000 ) ? 100f : this.clearness;
	
		this.beauty = baseKiosk.baseBeauty;
		this.range = baseKiosk.range;

		// The total is summed before the countdown, so it reaches zero one step after the last
		// timer does.
		this.timerTotal = this.timerBrew + this.timerDelivery + this.timerOrder;

		this.orderTime = 100;
		this.deliveryTime = 100;

		if (this.timerBrew > 0 && this.operation == Operations.brew) {
			this.timerBrew--;
		}
		if (this.timerDelivery > 0 && this.operation == Operations.delivery) {
			this.timerDelivery--;
		}
		if (this.timerOrder > 0 && this.operation == Operations.takeOrder) {
			this.timerOrder--;
		}
		if (this.timerOrder == 0 && this.operation == Operations.takeOrder) {
			this.operation = Operations.brew;
		}
		if (this.timerBrew == 0 && this.operation == Operations.brew) {
			this.operation = Operations.delivery;
		}

		if (timerTotal > 0 && open) {
            clearness -= .005f;
        }
			
		calcModifiers();

		//fix for competitor
		if(barista) {
			// E.g. serviceProductivity 80 and modifiers summing -6 give an order time of 25 - 8 -
			// 6 = 11 and a delivery time of 22. Only the order time has a floor of 5.
			orderTime = (int) ((25f + barista.serviceProductivity * -0.1f) + orderTimeModifiers.Sum());
			deliveryTime = (int) (30f + barista.serviceProductivity * -0.1f);

			if (orderTime < 5) {
				orderTime = 5;
			}
		}
		else {
			orderTime = 999;
			deliveryTime = 999;
		}

		this.updateRecipes();
	}

	/// <summary>
	/// Collects the non-zero order-time values of all equipment.
	/// </summary>
	private void calcModifiers() {
		this.orderTimeModifiers.Clear();
		foreach (KioskEquipment.Equipment equipment in this.equipment.all) {
			if (equipment.baseEquipment.orderTime != 0) {
				this.orderTimeModifiers.Add(equipment.baseEquipment.orderTime);
			}
		}
	}

	/// <summary>
	/// Scales recipe brew time by machine productivity, barista brewProductivity and the office
	/// brewSpeed bonus. E.g. brewTime 20 at productivity 100 gives 100, barista 125 gives 80, and
	/// brewSpeed 10 gives 72. With no barista the result is 0.
	/// </summary>
	public int BrewTime(Coffeemachine coffeemachine, baseRecipe recipe, Worker barista) {
		int brewTime = 0;
		if (coffeemachine) {
			brewTime = (int)(recipe.brewTime * 5 / (coffeemachine.productivity * 0.01));
		}
		if (barista) {
			brewTime = (int)(brewTime * (100f / barista.brewProductivity));
		}
		else {
			brewTime = 0;
		}

		brewTime = (int)(brewTime * (1f - company.office.production.brewSpeed / 100f));

		return brewTime;
	}

	/// <summary>
	/// Averages today's quality of the matching kiosk ingredients and scales it by the barista's
	/// BrewTaste and the office brewQuality. It then adds the machine's qualityEffect and clamps
	/// the result to 1..100. E.g. average 70, taste 90 and bonus 10 give 69.3, plus 5 gives 74.
	/// Without a barista or machine the result is 1.
	/// </summary>
	public int coffeeTaste(baseRecipe recipe) {
		int minCoffeeTaste = 0, count = 0;
		foreach (baseRecipe.recipeIngredient ri in recipe.recipeIngredients) {
			foreach (KioskIngredients.KioskIngredient kIngredient in this.ingredients.all) {
				if (kIngredient.baseIngredient == ri.baseIngredient) {
					minCoffeeTaste += kIngredient.qualityToday;
					count++;
				}
			}
		}
		int ingredientsQualityFactor = minCoffeeTaste / count;

		int resultQualityFactor = 0;
		if (barista && coffeemachine) {
			resultQualityFactor = (int) (ingredientsQualityFactor * barista.BrewTaste(recipe) / 100f * (1f + (company.office.production.brewQuality / 100f)) + coffeemachine.qualityEffect);
		}
		else {
			resultQualityFactor = 0;
		}

		if (resultQualityFactor > 100) {
			resultQualityFactor = 100;
		}
		if (resultQualityFactor < 1) {
			resultQualityFactor = 1;
		}

		return resultQualityFactor;
	}

	/// <summary>
	/// Each frame, rebuilds today's brewed count and top recipe, refreshes each recipe's brew time
	/// and quality, and finishes an order whose timers have run out.
	/// </summary>
	private void Update() {
		this.lastUpdateTick = company.game.tick;
		this.coffeBrewed[this.gametime.day] = 0;
		int coffeBrewedTop = 0;

		foreach (KioskRecipe recipe in this.recipes) {
			this.coffeBrewed[this.gametime.day] += recipe.sold[this.gametime.day];
			recipe.brewTime = this.BrewTime(coffeemachine, recipe.baseRecipe, barista);
			recipe.quality = this.coffeeTaste(recipe.baseRecipe);

			// Strictly greater, so on a tie the earlier recipe stays on top; with no sales today,
			// the previous top recipe is kept.
			if (recipe.sold[this.gametime.day] > coffeBrewedTop) {
				coffeBrewedTop = recipe.sold[this.gametime.day];
				this.coffeTopBrewed = recipe.baseRecipe;
			}

		}
		
		// The normal completion path for an order started by startBrew.
		if (this.brewRecipe != null && this.timerTotal == 0) {
			this.brewFinish();
		}

		if (this.timerTotal < 0) {
			this.timerTotal = 0;
		}

		if (this.clearness < 0f) {
			this.clearness = 0f;
		}
		if (this.clearness > 100f) {
			this.clearness = 100f;
		}

		this.lineLenght = this.line.Count;

		this.baristaObj.SetActive(barista!=null);
	}
	/// <summary>
	/// Ignores clicks that land on UI, so a panel over the kiosk doesn't trigger it.
	/// </summary>
	void OnMouseDown() { //Click on the point
		if (!EventSystem.current.IsPointerOverGameObject()) {
			this.og.OpenBasePnl(this);
		}
	}

	void OnDestroy() {
		// The render texture made in Start goes with the kiosk.
		Destroy(this.renderTexture);
	}

	public void WorkToggle() {
		if (!open) {
			this.Open();
		}
		else {
			this.Close();
		}

		this.lastUpdateTick = game.tick;
	}

    /// <summary>
    /// Stops the order without running brewFinish, so nothing is spent or sold, and sends waiting
    /// customers away.
    /// </summary>
    public void Close(){
        this.timerBrew = 0;
        this.timerDelivery = 0;
        this.timerOrder = 0;
        this.timerTotal = 0;

        this.brewRecipe = null;
        
        if(barista) {
            this.barista.operation = string.Empty;
        }
        if(coffeemachine) {
            this.coffeemachine.operation = Coffeemachine.Operations.none;
        }

        //Выпроваживаем клиентов
        List<Customer> _line = new List<Customer>(this.line);
        // Walks a copy, so the loop holds even if goAwayWait changes line.
        foreach (Customer c in _line) {
            c.goAwayWait();
        }
        foreach (Customer c in this.line) {
            c.goAwayWait();
        }

        this.operation = Operations.none;
        this.open = false;
    }

	public void Open() {
		this.operation = Operations.none;
		this.open = true;
	}

    /// <summary>
    /// Drops the queue, the served customer and any order in progress without selling it. Only
    /// timerTotal is zeroed here; FixedUpdate re-sums it from the other timers.
    /// </summary>
    public void endDay() {
        this.line.Clear(); //На случай переполнения
        customer = null;
        operation = Operations.none;
        brewRecipe = null;
        timerTotal = 0;
    }

	public void beginDay() {
	}

	/// <summary>
	/// Lowers clearness to 10 but never raises a lower value. The message title reads lot, so lot
	/// must be set.
	/// </summary>
	public void getVandalised() {


		if (this.clearness > 10f) {
			this.clearness = 10f;
		}
		game.addMessage("Kiosk at " + this.lot.title, "Kiosk got vandalized",
			"Kiosk got vandalized tonight. Its clearness reduced to 10%.", 1);
	}

	//скидка при продаже киоска
	public int GetSellDiscount() {
		// 20 percent of market value, truncated; e.g. 1000 gives 200.
		return (int)(this.marketValue * 0.2f);
	}

	//цена реализации киоска
	public int GetSellPrice() {
		// E.g. a market value of 1000 sells for 800.
		return this.marketValue - this.GetSellDiscount();
	}

    /// <summary>
    /// A base time of 1000 scaled by the doer's percentage; e.g. timeKoeff 80 gives 800.
    /// </summary>
    public override int getOperationTime(Doer doer, Operation operation) {
        return (int)(1000.0 * (doer.timeKoeff / 100.0));
    }
    /// <summary>
    /// Base price scaled by the doer's percentage, truncated.
    /// </summary>
    public override int getOperationPrice(Doer doer, Operation operation) {
        return (int)(operation.basePrice * doer.priceKoeff / 100.0);
    }
    public override int getOperationPoints(Doer doer, Operation operation) {
        return (int)(operation.basePoints * doer.pointsKoeff / 100.0);
    }
    public override int getOperationChance(Doer doer, Operation operation) {
        return doer.chanceKoeff;
    }

    /// <summary>
    /// Returns 0 when this kiosk has no entry for the recipe; the last match wins.
    /// </summary>
    public int GetRecipePrice(baseRecipe recipe) {
        int price = 0;
        foreach(KioskRecipe kioskRecipe in this.recipes) {
            if(kioskRecipe.baseRecipe == recipe) {
                price = kioskRecipe.price;
            }
        }
        return price;
    }

    [System.Serializable]
    public class KioskBrewLog {
        public List<BrewLogEntry> logEntry = new List<BrewLogEntry>();
    }

	/// <summary>
	/// Start leaves active only the mesh whose name equals the kiosk type's name.
	/// </summary>
	public GameObject[] meshes;

	// Prefab of 3d model
	// Saved from scene
	public SpriteRenderer sprite2d;
    public SpriteRenderer spriteOutline;
    /// <summary>
    /// Its day value indexes every per-weekday array here, from 0 to 6.
    /// </summary>
    private gametime gametime;
	private Game game;
    public Camera cam;
    public GameObject xp3d;
    public GameObject income3d;
}
