/*
 * Exercises the kiosk features end to end by clicking objects found by their scene paths, stepping
 * frames, and then asserting on the game model and on the labels and buttons the interface shows.
 * Each test builds its own game from the scenario, so no state carries from one test to the next.
 * Most tests open the kiosk panel by clicking the placed kiosk in the world before they use its
 * tabs. Interface changes often appear only after a frame or more, so clicks are followed by
 * Play.Run before labels are read, while model changes made directly by a click are asserted
 * before any frame runs. Money is in cents, as the $20 cleaning cost charged as 2000 shows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Kiosks: the list and the shop, buy and sell, open and close, operations, the recipes, stock,
/// equipment and finance tabs, brewing, the day and the week, a click on a kiosk in the world.
/// </summary>
public class KioskTests
{
    /// <summary>
    /// Scene paths for Host.Find and Host.Click, each built on its parent's: the shop rows sit
    /// under the kiosk list, and the recipes, stock and equipment tabs and the doer picker sit
    /// under the kiosk panel.
    /// </summary>
    const string List = "Canvas/pnl_kiosks/";
    const string Shop = List + "pnl_shop_kiosk/rows/";
    /// <summary>
    /// The panel is a clone, so this path and every path built on it resolves only after a kiosk
    /// panel has been opened, as WithPanel does.
    /// </summary>
    const string Panel = "Canvas/mainIntefrace/pnlsHolder/kiosk_pnl(Clone)/";
    const string Recipes = Panel + "tabs/pnl_kiosk_recipes/";
    const string Stock = Panel + "tabs/pnl_kiosk_stock/";
    const string Equipment = Panel + "tabs/Pnl_kiosk_equipment/";
    const string Picker = Panel + "operationsPnl/holder/names/";

    /// <summary>
    /// Bought kiosks are appended at the end, as the tests' use of Last shows, so index 0 stays the
    /// kiosk the scenario starts with on a lot.
    /// </summary>
    static Kiosk Placed(Game game) { return game.company.kiosks.all[0]; }
    static string Text(string path) { return Host.Find(path).GetComponent<Text>().text; }
    /// <summary>
    /// Reads interactable, so a button that is shown but greyed out reads false; it says nothing
    /// about whether the button is active.
    /// </summary>
    static bool Enabled(string path) { return Host.Find(path).GetComponent<Button>().interactable; }

    /// <summary>A scenario game with the kiosk panel of its placed kiosk open, opened by a click on the kiosk.</summary>
    static Game WithPanel()
    {
        Game game = Play.Scenario();
        // A click on the kiosk in the world is what opens its panel; the two frames let the panel
        // and its tab rows be built before tests look them up.
        Host.Click("company/kiosks/holder/Kiosk(Clone)");
        Play.Run(2);
        return game;
    }

    /// <summary>Fast time (key 4) until the condition holds, at most the given frames.</summary>
    static void RunFastUntil(System.Func<bool> done, int frames)
    {
        // Fast speed is set once before the loop. The loop checks the condition before each frame
        // and stops as soon as it holds, and the final assert fails the test when the frame budget
        // runs out first.
        Input.PressKey(KeyCode.Alpha4);
        for (int i = 0; i < frames && !done(); i++) Play.Run(1);
        Assert.True(done());
    }

    [Fact]
    public void TheListFiltersPlacedAndFreeKiosksAndTotalsTheirValue()
    {
        Game game = Play.Scenario();
        // Only active rows are joined, so rows hidden by the current filter drop out and the
        // string shows exactly what the filter lets through, in row order.
        string Rows() { return string.Join(",", Host.Find(List + "rows").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name)); }
        Host.Click("Canvas/mainIntefrace/btn_kiosks");
        // The placed filter is chosen before buying, so the test can check that it survives the
        // rebuild that the purchase triggers.
        Host.Click(List + "btn_placed");
        Host.Click(List + "btn_shop");
        Play.Run(1);
        Host.Click(Shop + "Small_kiosk/btn_buy");
        Host.Click(List + "btn_shop");
        Play.Run(2);
        // The list is rebuilt for the new kiosk and keeps its filter.
        Assert.Equal("Kiosk(Clone)", Rows());
        // Total counts every kiosk, placed or stored, and used counts only those on a lot: the
        // scenario's kiosk plus the bought one give 2 and 1.
        Assert.Equal("2", Text(List + "lbl_total"));
        Assert.Equal("1", Text(List + "lbl_used"));
        // The value label is the sum of every kiosk's market value, formatted with no decimals.
        Assert.Equal(Helpers.ToMoney(game.company.kiosks.all.Sum(k => k.marketValue), 0), Text(List + "lbl_value"));

        Host.Click(List + "btn_free");
        // Rows change on the filter click itself, with no frame run; only the title label needs a
        // frame.
        Assert.Equal("Small_kiosk(Clone)", Rows());
        Host.Click(List + "btn_placed");
        Assert.Equal("Kiosk(Clone)", Rows());
        Play.Run(1);
        Assert.Equal("- placed", Text(List + "lbl_name"));
        Host.Click(List + "btn_all");
        Assert.Equal("Kiosk(Clone),Small_kiosk(Clone)", Rows());
    }

    [Fact]
    public void BuyingFromTheShopCopiesANewKioskIntoStorageAtItsPriceAndNeedsTheCash()
    {
        Game game = Play.Scenario();
        Host.Click("Canvas/mainIntefrace/btn_kiosks");
        Host.Click(List + "btn_shop");
        Play.Run(1);
        // Cash is read after the shop is open, so the later check isolates the price of this one
        // purchase.
        int cash = game.company.finance.Cash;
        Kiosk offer = game.kiosksShop.kiosksOffers.First(k => k.name == "Small_kiosk");
        Assert.True(Enabled(Shop + "Small_kiosk/btn_buy"));
        Host.Click(Shop + "Small_kiosk/btn_buy");
        Play.Run(1);

        Kiosk bought = game.company.kiosks.all.Last();
        // The shop keeps its offer and the company gets a separate copy, so the offer is still
        // listed afterwards.
        Assert.NotSame(offer, bought);
        // The copy goes to storage: it is parented to the company's kiosk holder, marked usable
        // rather than placed, and listed among usable kiosks.
        Assert.Same(game.company.kiosks.holder.transform, bought.transform.parent);
        Assert.Equal(ObjectBehaviour.Locations.usable, bought.location);
        Assert.Contains(bought, game.company.kiosks.usable);
        // Each recipe of a new kiosk starts at its base recipe's standard price, in base recipe
        // order, and the kiosk gets one stock entry per base ingredient, each at quality 50.
        Assert.Equal(game.baseRecipes.Select(r => r.standartPrice), bought.recipes.Select(r => r.price));
        Assert.Equal(game.baseIngredients.Count, bought.ingredients.all.Count);
        Assert.All(bought.ingredients.all, i => Assert.Equal(50, i.qualityToday));
        // The shop price is charged at once on the click, with no task or delay.
        Assert.Equal(cash - offer.shopPrice, game.company.finance.Cash);
        Assert.Contains(offer, game.kiosksShop.kiosksOffers);
        // With the cash spent, neither offer can be bought.
        Assert.False(Enabled(Shop + "Small_kiosk/btn_buy"));
        Assert.False(Enabled(Shop + "Medium_kiosk/btn_buy"));
    }

    [Fact]
    public void SellingAClosedKioskAfterConfirmationReleasesItsBaristaMachineAndLot()
    {
        Game game = Play.Scenario();
        Kiosk kiosk = Placed(game);
        Worker barista = kiosk.barista;
        Coffeemachine machine = kiosk.coffeemachine;
        Lot lot = kiosk.Lot;
        int cash = game.company.finance.Cash;
        Host.Click("Canvas/mainIntefrace/btn_kiosks");
        Play.Run(1);
        string row = List + "rows/Kiosk(Clone)/";
        // The sell button is disabled while the kiosk is open, so the row's toggle closes it first
        // and a frame lets the button update.
        Assert.False(Enabled(row + "btn_sell"));
        Host.Click(row + "btn_work_toggle");
        Play.Run(1);
        Host.Click(row + "btn_sell");
        Host.Click(row + "confirmation/btn_unconfirm");
        // The confirmation is found through Transform.Find, which also returns inactive children,
        // so this checks that declining hid it and kept the kiosk.
        Assert.False(Host.Find(row + "btn_sell").transform.parent.Find("confirmation").gameObject.activeSelf);
        Assert.Contains(kiosk, game.company.kiosks.all);
        Host.Click(row + "btn_sell");
        // The confirmation text quotes the sell price with two decimals, and confirming pays
        // exactly that price.
        Assert.StartsWith("Sell kiosk for " + Helpers.ToMoney(kiosk.GetSellPrice(), 2), Text(row + "lbl_confirmationText"));
        Host.Click(row + "confirmation/btn_confirm");
        Play.Run(2);

        // A sold kiosk leaves the company list, is marked sold and is reparented to the kiosk
        // shop, and each link is cut on both sides: barista, coffee machine and lot all read -1 or
        // no object.
        Assert.DoesNotContain(kiosk, game.company.kiosks.all);
        Assert.Equal(ObjectBehaviour.Locations.sold, kiosk.location);
        Assert.Same(game.kiosksShop.transform, kiosk.transform.parent);
        Assert.Equal(-1, kiosk.baristaID);
        Assert.Equal(-1, barista.kioskID);
        Assert.Equal(-1, kiosk.coffeemachineID);
        // A Unity object converts to false when the reference is null or destroyed, so this checks
        // that the machine no longer refers to a kiosk.
        Assert.False(machine.kiosk);
        Assert.Equal(-1, lot.kioskID);
        Assert.False(kiosk.Lot);
        Assert.Equal(cash + kiosk.GetSellPrice(), game.company.finance.Cash);
        Assert.Equal("0", Text(List + "lbl_total"));
    }

    [Fact]
    public void ClosingAKioskStopsItsBrewAndSendsItsLineAwayAndOpeningServesAgain()
    {
        Game game = WithPanel();
        Kiosk kiosk = Placed(game);
        Host.Click(Recipes + "rows/Espresso/btn_brew");
        // A brew click moves the kiosk into taking an order at once, before any frame runs.
        Assert.Equal(Kiosk.Operations.takeOrder, kiosk.operation);
        RunFastUntil(() => kiosk.line.Count > 0, 1200);
        Customer waiting = kiosk.line[0];
        // Today's count of customers who left is read before closing, so the single increment can
        // be checked.
        int left = kiosk.marketing.customersLeaveTime[game.gametime.day];

        // Closing acts on the click itself: the first waiting customer is sent away and counted as
        // leaving, and its path jumps to the last waypoint with a destination 40 units to the
        // right of where it stands.
        Host.Click(Panel + "btn_work_toggle");
        CustomerMove move = waiting.GetComponent<CustomerMove>();
        Assert.Equal(Customer.states.go_away2, waiting.state);
        Assert.Equal(left + 1, kiosk.marketing.customersLeaveTime[game.gametime.day]);
        Assert.Equal(move.waypoints.Count - 1, move.currentWaypoint);
        Assert.Equal(waiting.transform.position + new Vector3(40, 0, 0), move.destination);
        // After one frame the line is empty, the customer sits under away, the brew and its timer
        // are cleared, and the labels show the closed state with the button offering to open.
        Play.Run(1);
        Assert.False(kiosk.open);
        Assert.Empty(kiosk.line);
        Assert.Equal("away", waiting.transform.parent.name);
        Assert.Null(kiosk.brewRecipe);
        Assert.Equal(Kiosk.Operations.none, kiosk.operation);
        Assert.Equal(0, kiosk.timerTotal);
        Assert.Equal("Closed", Text(Panel + "lbl_open"));
        Assert.Equal("Open", Text(Panel + "btn_work_toggle/Text"));

        Host.Click(Panel + "btn_work_toggle");
        Host.Click(Recipes + "rows/Espresso/btn_brew");
        Assert.True(kiosk.open);
        // Reopening and brewing again selects the first base recipe, which is the Espresso row.
        Assert.Same(game.baseRecipes[0], kiosk.brewRecipe);
        // The customer who was sent away is destroyed within 200 frames; a destroyed Unity object
        // converts to false.
        Assert.True(Play.RunUntil(() => !waiting, 200));
    }

    [Fact]
    public void CleanAndRemoveRunThroughTheDoerPickerOnAClosedKiosk()
    {
        Game game = WithPanel();
        Kiosk kiosk = Placed(game);
        Lot lot = kiosk.Lot;
        // Clean and Remove are disabled while the kiosk is open, and Buy is hidden because this
        // kiosk is owned rather than offered.
        Assert.False(Enabled(Panel + "operations/btn_Clean"));
        Assert.False(Enabled(Panel + "operations/btn_Remove"));
        Assert.False(Host.Find(Panel + "operations").transform.Find("btn_Buy").gameObject.activeSelf);
        Host.Click(Panel + "btn_work_toggle");
        Play.Run(1);

        int cash = game.company.finance.Cash, points = game.company.office.businessPoints;
        Host.Click(Panel + "operations/btn_Clean");
        Play.Run(1);
        // The first picker row is the office doer with its cost, points and time; the picker needs
        // a frame after the button before its rows are read.
        Assert.Equal("Office", Text(Picker + "btn_doer0/lbl_name"));
        Assert.Equal("$20", Text(Picker + "btn_doer0/lbl_costs"));
        Assert.Equal("5pts", Text(Picker + "btn_doer0/lbl_points"));
        Assert.Equal("00h50m", Text(Picker + "btn_doer0/lbl_time"));
        Assert.True(Enabled(Picker + "btn_doer0"));
        Host.Click(Picker + "btn_doer0");
        // The $20 is charged on the click as 2000 cents, before the task runs; cleaning ends when
        // clearness reaches exactly 100.
        Assert.Equal(cash - 2000, game.company.finance.Cash);
        RunFastUntil(() => kiosk.clearness == 100f, 400);
        Assert.True(game.company.office.businessPoints < points + 10);

        Host.Click(Panel + "operations/btn_Remove");
        Play.Run(1);
        Host.Click(Picker + "btn_doer1");
        // Removal through the second picker row is done when the lot reference converts to false;
        // both ids then read -1 and the kiosk is back in storage, not among working kiosks.
        RunFastUntil(() => !kiosk.Lot, 400);
        Assert.Equal(-1, kiosk.lotID);
        Assert.Equal(-1, lot.kioskID);
        Assert.Equal(ObjectBehaviour.Locations.usable, kiosk.location);
        Assert.Empty(game.company.kiosks.working);
        Assert.Contains(kiosk, game.company.kiosks.usable);
        Play.Run(1);
        // Without a lot, Remove is disabled once a frame has redrawn the panel.
        Assert.False(Enabled(Panel + "operations/btn_Remove"));
    }

    [Fact]
    public void TheBuyOperationIsOfferedInTheShopAndBuysACopyWithItsOwnId()
    {
        Game game = Play.Scenario();
        Host.Click("Canvas/mainIntefrace/btn_kiosks");
        Host.Click(List + "btn_shop");
        Play.Run(1);
        Kiosk offer = game.kiosksShop.kiosksOffers.First(k => k.name == "Small_kiosk");
        // The info button on a shop row opens the kiosk panel for the offer itself, which shows
        // Buy and hides Clean.
        Host.Click(Shop + "Small_kiosk/btn_info");
        Play.Run(2);
        Assert.True(Enabled(Panel + "operations/btn_Buy"));
        Assert.False(Host.Find(Panel + "operations").transform.Find("btn_Clean").gameObject.activeSelf);
        int cash = game.company.finance.Cash, owned = game.company.kiosks.all.Count;
        Host.Click(Panel + "operations/btn_Buy");
        Play.Run(1);
        Host.Click(Picker + "btn_doer1");
        // Buying through the picker runs as a task, so the test waits for the kiosk count to grow
        // by one.
        RunFastUntil(() => game.company.kiosks.all.Count == owned + 1, 300);

        Kiosk bought = game.company.kiosks.all.Last();
        Assert.NotSame(offer, bought);
        Assert.Contains(bought, game.company.kiosks.usable);
        Assert.Contains(offer, game.kiosksShop.kiosksOffers);
        // The ids stay distinct after the copy is made, so the copy got an id of its own rather
        // than the offer's.
        Assert.Equal(owned + 1, game.company.kiosks.all.Select(k => k.id).Distinct().Count());
        Assert.Equal(cash - offer.shopPrice, game.company.finance.Cash);
        Assert.Equal(game.baseRecipes.Length, bought.recipes.Count);
    }

    [Fact]
    public void TheRecipesTabSetsPricesStopsARecipeAndSellsAtTheKioskPrice()
    {
        Game game = WithPanel();
        Kiosk kiosk = Placed(game);
        // Index 0 is the Espresso row and index 3 the Latte row, matching the row names clicked
        // below.
        Kiosk.KioskRecipe espresso = kiosk.recipes[0], latte = kiosk.recipes[3];
        int price = espresso.price;
        Host.Click(Recipes + "rows/Espresso/btn_price_plus");
        Host.Click(Recipes + "rows/Espresso/btn_price_plus");
        Host.Click(Recipes + "rows/Espresso/btn_price_minus");
        // Each click moves the price by 25: plus, plus, minus leaves one step up.
        Assert.Equal(price + 25, espresso.price);
        // The loop clicks minus more often than needed to reach zero, so the price stops at its
        // floor of 25; from 100 it clicks six times, which would reach -50 without the floor.
        for (int i = 0; i < price / 25 + 2; i++) Host.Click(Recipes + "rows/Espresso/btn_price_minus");
        Assert.Equal(25, espresso.price);

        // Switching the brew toggle off takes frames to reach both flags; a sell click on the
        // stopped recipe then records nothing.
        Host.Set(Recipes + "rows/Latte/tgl_brew", "false");
        Play.Run(2);
        Assert.False(latte.brewAllowed);
        Assert.False(latte.canBeBrewed);
        Host.Click(Recipes + "rows/Latte/btn_sell");
        // Index 0 of sold and income is the scenario's starting day, which the week test clears
        // after seven days.
        Assert.Equal(0, latte.sold[0]);

        int cash = game.company.finance.Cash;
        // The sell button records a sale at the current price of 25 without starting a brew, so no
        // recipe or timer is set; other income can arrive during the five frames, hence only a
        // lower bound on cash.
        Host.Click(Recipes + "rows/Espresso/btn_sell");
        Play.Run(5);
        Assert.Equal(1, espresso.sold[0]);
        Assert.Equal(25, espresso.income[0]);
        Assert.Equal("1", Text(Recipes + "rows/Espresso/lbl_sold"));
        Assert.True(game.company.finance.Cash >= cash + 25);
        Assert.Null(kiosk.brewRecipe);
        Assert.Equal(0, kiosk.timerTotal);

        // The info button shows the row's details panel, and the recipe button opens the recipe
        // panel in the panel holder.
        Host.Click(Recipes + "rows/Latte/btn_info");
        Assert.True(Host.Find(Recipes + "rows/Latte/pnl_details").activeSelf);
        Host.Click(Recipes + "rows/Latte/btn_recipe");
        Play.Run(1);
        Assert.NotNull(GameObject.Find("Canvas/mainIntefrace/pnlsHolder/recipe_pnl(Clone)"));
    }

    [Fact]
    public void ServingCustomersRecordsTheirSatisfactionAndTheBrewLogShowsEachSaleOnceInOrder()
    {
        Game game = WithPanel();
        Kiosk kiosk = Placed(game);
        // The brew log is opened first, so its rows are built from the sales below.
        Host.Click(Recipes + "btn_log");
        RunFastUntil(() => GameObject.Find("NPC/walk").transform.childCount > 0, 400);
        Input.PressKey(KeyCode.Alpha1);
        Play.Run(1);
        Customer customer = GameObject.Find("NPC/walk").transform.GetChild(0).GetComponent<Customer>();
        // Sale counts are kept per customer type on the kiosk's marketing data, matched here by
        // the base customer.
        KioskMarketing.KioskMarketingCustomerType type = kiosk.marketing.customerTypes.First(t => t.baseCustomer == customer.type);
        int sold = type.sold;
        foreach (baseRecipe recipe in new[] { game.baseRecipes[0], game.baseRecipes[1], game.baseRecipes[1] })
        {
            // Each pass sets the customer's price to the kiosk's price for the recipe, starts the
            // brew directly and finishes it without waiting for the timers, then runs one frame;
            // startBrew must accept all three.
            customer.coffee.price = kiosk.GetRecipePrice(recipe);
            Assert.True(kiosk.startBrew(recipe, customer));
            kiosk.brewFinish();
            Play.Run(1);
        }
        // After three brews the customer is satisfied with a score from 0 to 99, its own log entry
        // is today's last one, and its type's sold count rose by 3.
        Assert.Equal(Customer.states.satisfied, customer.state);
        Assert.InRange(customer.coffee.satisfaction, 0, 99);
        Assert.Same(customer.brewLog, kiosk.brewLog[game.gametime.day].logEntry.Last());
        Assert.Equal(sold + 3, type.sold);
        // baseRecipes[0] is Espresso and baseRecipes[1] Americano, so today's log holds one entry
        // per brew, in brew order.
        Assert.Equal(new[] { "Espresso", "Americano", "Americano" }, kiosk.brewLog[game.gametime.day].logEntry.Select(e => e.recipe.name));
        // The interface log shows the same three names once each and in the same order, so
        // redrawing did not duplicate entries.
        string[] names = Host.Find(Recipes + "logs/log/rows").transform.Cast<Transform>()
            .Select(t => t.GetComponent<BrewLogRow>().lbl_recipeName.text).ToArray();
        Assert.Equal(new[] { "Espresso", "Americano", "Americano" }, names);
    }

    [Fact]
    public void ABrewTakesTheBaristaAndMachineTimesThenSpendsWearsBooksAndPaysExperience()
    {
        Game game = WithPanel();
        Kiosk kiosk = Placed(game);
        // Ingredient 0 is the one an espresso uses; its stock, the machine condition, the
        // barista's experience and today's income are read before the brew.
        int beans = kiosk.ingredients.all[0].leftToday, condition = kiosk.coffeemachine.condition;
        int exp = kiosk.barista.exp, income = kiosk.finance.totalIncome[0];
        Host.Click(Recipes + "rows/Espresso/btn_brew");
        // Each stage timer has a floor: order at least 40, brew twice the recipe's brew time plus
        // 10 but at least 100, delivery at least 20. A brew time of 30 gives 70, raised to 100; a
        // brew time of 50 gives 110.
        Assert.Equal(System.Math.Max(kiosk.orderTime, 40), kiosk.timerOrder);
        Assert.Equal(System.Math.Max(kiosk.recipes[0].brewTime * 2 + 10, 100), kiosk.timerBrew);
        Assert.Equal(System.Math.Max(kiosk.deliveryTime, 20), kiosk.timerDelivery);

        RunFastUntil(() => kiosk.brewRecipe == null, 600);
        // One espresso uses one unit of ingredient 0, wears the machine, counts one sale and
        // changes the barista's experience; income rises by at least the price, since other income
        // can be booked during the wait.
        Assert.Equal(beans - 1, kiosk.ingredients.all[0].leftToday);
        Assert.True(kiosk.coffeemachine.condition < condition);
        Assert.Equal(1, kiosk.recipes[0].sold[0]);
        Assert.True(kiosk.finance.totalIncome[0] >= income + kiosk.recipes[0].price);
        Assert.NotEqual(exp, kiosk.barista.exp);
        // A floating text above the kiosk shows the income with a leading + $.
        Assert.StartsWith("+ $", kiosk.income3d.GetComponent<TextMesh>().text);
        Assert.Equal(Kiosk.Operations.none, kiosk.operation);
    }

    [Fact]
    public void TheStockTabPlansTomorrowAndBuysUrgentlyPaidAtOnce()
    {
        Game game = WithPanel();
        Kiosk kiosk = Placed(game);
        // Ingredient 2 is Milk and ingredient 7 is Snacks; the urgent rows below are addressed by
        // the same indices.
        KioskIngredients.KioskIngredient milk = kiosk.ingredients.all[2], snacks = kiosk.ingredients.all[7];
        Host.Click(Panel + "tabs/btn_stock");
        Play.Run(1);
        // Milk needs no tier, so its requirement label is hidden, and the urgent panel stays
        // hidden until the urgent button is clicked.
        Assert.False(Host.Find(Stock + "rows/Milk").GetComponent<Pnl_baserow_kioskstock>().lbl_tierReq.gameObject.activeInHierarchy);
        Assert.False(Host.Find(Stock).GetComponent<pnl_kiosk_stock>().holderUrgentBuy.activeSelf);
        Host.Click(Stock + "btn_urgent");
        // Plan buttons step by 10: plus, plus, minus leaves 10 for tomorrow, costed at price1 per
        // unit.
        Host.Click(Stock + "rows/Milk/btn_plan_plus");
        Host.Click(Stock + "rows/Milk/btn_plan_plus");
        Host.Click(Stock + "rows/Milk/btn_plan_minus");
        Play.Run(1);
        Assert.Equal(10, milk.planTommorow);
        Assert.Equal("10", Text(Stock + "rows/Milk/lbl_tommorowToBuy"));
        Assert.Equal(Helpers.ToMoney(10 * milk.baseIngredient.price1), Text(Stock + "rows/Milk/lbl_tommorowToBuyCost"));

        string urgent = Stock + "holderUrgentBuy/rows_urgent/base_row_urgent(Clone)";
        // Fifty plus-10 clicks on the snacks row plan 500 units, which disables the urgent buy;
        // sixty minus-10 clicks then show the plan stops at 0 rather than going negative.
        for (int i = 0; i < 50; i++) Host.Click(urgent + "[7]/btn_buy_urgent_plus_10");
        Play.Run(1);
        Assert.False(Enabled(Stock + "holderUrgentBuy/btn_buy_urgent"));
        for (int i = 0; i < 60; i++) Host.Click(urgent + "[7]/btn_buy_urgent_minus_10");
        Assert.Equal(0, snacks.urgentPlanToday);

        Host.Click(urgent + "[2]/btn_buy_urgent_plus_10");
        Host.Click(urgent + "[2]/btn_buy_urgent_plus_10");
        Host.Click(urgent + "[2]/btn_buy_urgent_minus_10");
        Play.Run(1);
        Assert.Equal(10, milk.urgentPlanToday);
        Assert.Equal(Helpers.ToMoney(10 * milk.baseIngredient.price1), Text(Stock + "holderUrgentBuy/lbl_today_urgent_costs"));
        int cash = game.company.finance.Cash, points = game.company.office.businessPoints;
        // The urgent buy charges the cost and 5 business points on the click, but the milk arrives
        // later: stock stays 0 until fast time delivers it, then the plan clears and the amount
        // moves to urgentToday.
        Host.Click(Stock + "holderUrgentBuy/btn_buy_urgent");
        Assert.Equal(cash - 10 * milk.baseIngredient.price1, game.company.finance.Cash);
        Assert.Equal(points - 5, game.company.office.businessPoints);
        Assert.Equal(0, milk.leftToday);
        RunFastUntil(() => milk.leftToday == 10, 400);
        Assert.Equal(10, milk.urgentToday);
        Assert.Equal(0, milk.urgentPlanToday);
    }

    [Fact]
    public void EquipmentIsMountedThroughThePickerOnAClosedKioskAndRemoved()
    {
        Game game = WithPanel();
        Kiosk kiosk = Placed(game);
        Host.Click(Panel + "tabs/btn_equipment");
        Play.Run(1);
        // The scenario kiosk starts with one of four equipment slots used, and mounting is
        // disabled while the kiosk is open.
        Assert.Equal("1/4", Text(Equipment + "lbl_placed"));
        Assert.False(Enabled(Equipment + "btn_mount_equipment"));
        Host.Click(Panel + "btn_work_toggle");
        Play.Run(1);
        Host.Click(Equipment + "btn_mount_equipment");
        Play.Run(1);
        string[] offered = Host.Find("Canvas/mainIntefrace/pnl_usable_equipment/rows").transform.Cast<Transform>().Select(t => t.name).ToArray();
        // The picker offers Cash register and Umbrella tables in that order; the Menu board
        // already on the kiosk is not among them.
        Assert.Equal(new[] { "Cash register", "Umbrella tables" }, offered);
        Assert.False(Host.Find(Equipment + "rows/Menu board").GetComponent<Pnl_baserow_equipment>().lbl_tierReq.gameObject.activeInHierarchy);

        int cash = game.company.finance.Cash;
        // game.equipment[1] is the Cash register whose place button is clicked below.
        BaseEquipment register = game.equipment[1];
        Host.Click("Canvas/mainIntefrace/pnl_usable_equipment/rows/Cash register/btn_place");
        // The mount cost is charged on the click and a task is created; the item fills a slot only
        // when the task ends, and its cost is booked as today's equipment expense on the kiosk.
        Assert.Equal(cash - register.mountCost, game.company.finance.Cash);
        Assert.NotNull(kiosk.equipment.task);
        RunFastUntil(() => kiosk.equipment.all.Count == 2, 400);
        Play.Run(1);
        Assert.Equal("2/4", Text(Equipment + "lbl_placed"));
        Assert.Equal(register.mountCost, kiosk.finance.expenses[(int)ExpenceTypes.Equipment].history[0]);

        // Removal is clicked only once business points reach 10; fast time then runs until one
        // item is left, which must be the cash register.
        RunFastUntil(() => game.company.office.businessPoints >= 10, 600);
        Host.Click(Equipment + "rows/Menu board/btn_remove");
        RunFastUntil(() => kiosk.equipment.all.Count == 1, 200);
        Assert.Same(register, kiosk.equipment.all[0].baseEquipment);
    }

    [Fact]
    public void TheFinanceTabShowsTodaysIncomeAndExpensesByTypeAndTheWeek()
    {
        Game game = WithPanel();
        Kiosk kiosk = Placed(game);
        // One espresso is sold before the finance tab opens, so today's column holds a single
        // sale.
        Host.Click(Recipes + "rows/Espresso/btn_sell");
        Host.Click(Panel + "tabs/btn_finance");
        Play.Run(1);
        string tab = Panel + "tabs/pnl_kiosk_finance/";
        int price = kiosk.recipes[0].price;
        // Day cells use the default money format and the week cell no decimals; a day with no data
        // shows a dash.
        Assert.Equal(Helpers.ToMoney(price), Text(tab + "incCoffeeSale/lbl_day0"));
        Assert.Equal(Helpers.ToMoney(price, 0), Text(tab + "incCoffeeSale/week"));
        Assert.Equal("-", Text(tab + "incCoffeeSale/lbl_day1"));
        Assert.Equal(Helpers.ToMoney(kiosk.finance.expenses[(int)ExpenceTypes.Ingredients].history[0]), Text(tab + "expIngredients/lbl_day0"));
        // The sale also booked an ingredient expense for today, so that cell is not $0.
        Assert.NotEqual("$0", Text(tab + "expIngredients/lbl_day0"));
        Assert.Equal(Helpers.ToMoney(kiosk.finance.incomeWeek[0]), Text(tab + "incomeWeek"));
        Assert.Equal(Helpers.ToMoney(kiosk.finance.incomeWeek[0] - kiosk.finance.expencesWeek[0]), Text(tab + "resultWeek"));
        // The revenue graph holds today's income in whole dollars: integer division drops the
        // cents, so 250 cents plots as 2.
        Assert.Equal(kiosk.finance.totalIncome[0] / 100, Host.Find(tab + "graph_revenue").GetComponent<Graph>().values[0]);
    }

    [Fact]
    public void TheNextDayRollsTheStockOverAndPaysTheTopUpAndTheWeekClearsTheLogs()
    {
        Game game = WithPanel();
        Kiosk kiosk = Placed(game);
        KioskIngredients.KioskIngredient milk = kiosk.ingredients.all[2];
        Host.Click(Recipes + "rows/Espresso/btn_sell");
        Host.Click(Panel + "tabs/btn_stock");
        Play.Run(1);
        Host.Click(Stock + "rows/Milk/btn_plan_plus");
        // At the day change the 10 planned milk are paid as an ingredient operation of 10 times
        // price1 and become today's stock and today's plan, and tomorrow's amount to buy resets to
        // 0.
        Play.NextDay();
        Assert.Contains(game.company.finance.operations, o => o.Contains(">Ingredients:" + 10 * milk.baseIngredient.price1 + "<"));
        Assert.Equal(1, game.gametime.day);
        Assert.Equal(10, milk.leftToday);
        Assert.Equal(10, milk.planToday);
        Assert.Equal(0, milk.toBuyTommorow);
        // The new day's equipment expense is the sum of the daily costs of every mounted item,
        // booked at index 1 for day 1.
        Assert.Equal(kiosk.equipment.all.Sum(e => e.baseEquipment.dayCosts), kiosk.finance.expenses[(int)ExpenceTypes.Equipment].history[1]);

        // Six more days make seven in all, so the day wraps to 0 and the week's sales and coffee
        // income are cleared.
        for (int day = 1; day < 7; day++) Play.NextDay();
        Assert.Equal(0, game.gametime.day);
        Assert.Equal(0, kiosk.recipes[0].sold[0]);
        Assert.Equal(0, kiosk.finance.incomes[(int)ProfitTypes.CoffeeSale].amountWeek);
    }

    [Fact]
    public void OnlyAKioskOnALotIsVandalisedAboutOneNightInTwenty()
    {
        Game game = Play.Scenario();
        Host.Click("Canvas/mainIntefrace/btn_kiosks");
        Host.Click(List + "btn_shop");
        Play.Run(1);
        Host.Click(Shop + "Small_kiosk/btn_buy");
        // The scenario kiosk sits on a lot while the bought one stays in storage.
        Kiosk placed = Placed(game), stored = game.company.kiosks.all[1];
        int nights = 0;
        for (int i = 0; i < 200; i++)
        {
            // Both are reset to 100 before every night, so each night is judged on its own.
            placed.clearness = stored.clearness = 100;
            game.company.kiosks.NextDay();
            // A vandalised kiosk drops to exactly 10, while the stored kiosk must never change.
            if (placed.clearness == 10) nights++;
            Assert.Equal(100, stored.clearness);
        }
        // At one night in twenty, 200 nights give about 10; the range 3 to 25 allows for chance.
        Assert.InRange(nights, 3, 25);
        Assert.Contains(game.messages, m => m.shortText == "Kiosk got vandalized");
    }

    [Fact]
    public void AClickOnAKioskInTheWorldOpensItsPanelUnlessThePointerIsOverTheInterface()
    {
        Game game = Play.Scenario();
        // With the pointer marked as over the interface, the world click opens no panel.
        EventSystem.current.pointerOverGameObject = true;
        Host.Click("company/kiosks/holder/Kiosk(Clone)");
        Assert.Null(GameObject.Find(Panel.TrimEnd('/')));
        EventSystem.current.pointerOverGameObject = false;
        Host.Click("company/kiosks/holder/Kiosk(Clone)");
        Play.Run(1);
        // Once the pointer is off the interface, the same click opens the panel bound to the
        // placed kiosk.
        Assert.Same(Placed(game), Host.Find(Panel.TrimEnd('/')).GetComponent<pnl_baserow_kiosk>().kiosk);
    }
}
