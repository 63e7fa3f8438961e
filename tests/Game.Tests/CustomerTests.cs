/*
 * Plays a scenario game at top speed and follows customers from spawning to leaving. It covers
 * their rolled wishes, their walking, noticing a kiosk, queuing, and buying or refusing on price.
 * It also checks the panel that shows one customer. Tests wait on game state with Play.RunUntil
 * and a frame limit, assigning the found customer inside the predicate. One purchase must then
 * agree across the kiosk's marketing counters, recipe sales, income, brew logs and the customer's
 * own state.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Customers: they come, notice and choose a kiosk, queue, buy and leave; the customer panel.</summary>
public class CustomerTests
{
    /// <summary>
    /// Path of the panel instantiated when a kiosk is clicked, used to reach its recipe rows.
    /// </summary>
    const string KioskPanel = "Canvas/mainIntefrace/pnlsHolder/kiosk_pnl(Clone)/";

    /// <summary>A scenario game at the fastest speed.</summary>
    static Game Fast()
    {
        Game game = Play.Scenario();
        // Key 4 selects the fastest speed; one frame is run so the key press is handled before the
        // test goes on.
        Input.PressKey(KeyCode.Alpha4);
        Play.Run(1);
        return game;
    }

    /// <summary>The host path of a customer on the street.</summary>
    static string PathOf(Customer c)
    {
        Transform street = c.transform.parent;
        // Customers are clones sharing one name, so the path appends the index of this transform
        // among the active children of its street with that name. Inactive clones are left out of
        // the count.
        int index = street.Cast<Transform>().Where(t => t.name == c.name && t.gameObject.activeInHierarchy).ToList().IndexOf(c.transform);
        return "NPC/" + street.name + "/" + c.name + "[" + index + "]";
    }

    [Fact]
    public void CustomersAppearAtTheStageIntervalWithTheirWishesAndWalkOn()
    {
        Game game = Fast();
        spawner[] spawners = GameObject.Find("NPC").GetComponentsInChildren<spawner>();
        // Waits up to 400 frames for the first spawn. In the early-morning stage every spawner's
        // minimum interval is 1700; after End workday, Supper lowers it to 1300.
        Assert.True(Play.RunUntil(() => game.customers.Count > 0, 400));
        Assert.Equal("Early morning", game.gametime.stage);
        Assert.All(spawners, s => Assert.Equal(1700f, s.intervalMin));
        Customer c = game.customers[0];
        Assert.Equal("walk", c.transform.parent.name);
        Assert.Contains(c.type, game.baseCustomers);
        Assert.Equal(3, c.coffee.favoriteRecipes.Length);
        Assert.All(c.coffee.favoriteRecipes, r => Assert.Contains(r, game.baseRecipes));
        // A fresh customer's maxPrice stays below 2000, which the price test relies on.
        Assert.InRange(c.coffee.maxPrice, 1000, 1999);
        Assert.InRange(c.maxWaitTime, 15000, 30000);
        Assert.InRange(c.speed, 60, 79);
        Assert.InRange(c.coffee.coffeeDesire, 50, 100);
        Vector3 end = c.GetComponent<CustomerMove>().waypoints.Last().position;
        // The distance to the last waypoint must shrink over five frames, showing the customer
        // moves along its route.
        float before = Vector3.Distance(c.transform.position, end);
        Play.Run(5);
        Assert.True(Vector3.Distance(c.transform.position, end) < before);

        Host.Click("Canvas/mainIntefrace/pnl_time/btnEndWorkday");
        Play.Run(1);
        Assert.Equal("Supper", game.gametime.stage);
        Assert.All(spawners, s => Assert.Equal(1300f, s.intervalMin));
    }

    [Fact]
    public void ACustomerNoticesTheKioskQueuesBuysAndLeavesTheStreet()
    {
        Game game = Fast();
        Kiosk kiosk = game.company.kiosks.all[0];
        int day = game.gametime.day;
        Customer buyer = null;
        // The predicate assigns buyer as a side effect. The c && check uses Unity's object truth
        // test, so destroyed customers still in the list are skipped. A brew log for this kiosk
        // marks a finished purchase.
        Assert.True(Play.RunUntil(() => (buyer = game.customers.FirstOrDefault(c => c && c.brewLog != null && c.brewLog.kiosk == kiosk)) != null, 1500));

        Assert.Contains(kiosk, buyer.kiosksKnown);
        Assert.Equal(1, kiosk.marketing.customersBuy[day]);
        // Everyone who showed interest also passed the kiosk, so the pass count is at least the
        // interest count.
        Assert.True(kiosk.marketing.customersPass[day] >= kiosk.marketing.customersInterest[day]);
        Assert.True(kiosk.marketing.customersInLine[day] >= 1);
        Assert.Equal(buyer.coffee.price, kiosk.GetRecipePrice(buyer.coffee.wantedRecipe));
        Assert.Equal(buyer.coffee.price, buyer.brewLog.price);
        Assert.Equal(1, kiosk.recipes.Find(r => r.baseRecipe == buyer.coffee.wantedRecipe).sold[day]);
        // Day income is the coffee price plus the drink and snack prices of the same brew log, so
        // it matches only while this buyer is the day's single sale.
        Assert.Equal(buyer.coffee.price + buyer.brewLog.drinkPrice + buyer.brewLog.snackPrice, kiosk.finance.totalIncome[day]);
        Assert.Contains(buyer.brewLog, kiosk.brewLog[day].logEntry);
        Assert.Contains(buyer.brewLog, buyer.type.brewLog);
        Assert.StartsWith("Got my coffee", buyer.decisionResult);
        Assert.Equal(Customer.states.go_away2, buyer.state);
        Assert.DoesNotContain(buyer, kiosk.line);

        // The buyer, now in state go_away2, must be destroyed within 1000 frames, after which it
        // is gone from the game's customer list.
        Assert.True(Play.RunUntil(() => !buyer, 1000));
        Assert.DoesNotContain(buyer, game.customers);
    }

    [Fact]
    public void CustomersWalkOnWhenTheRecipesCostMoreThanTheyPay()
    {
        Game game = Fast();
        Kiosk kiosk = game.company.kiosks.all[0];
        Host.Click("company/kiosks/holder/Kiosk(Clone)");
        Play.Run(1);
        foreach (Kiosk.KioskRecipe r in kiosk.recipes)
            for (int i = 0; i < 50; i++) Host.Click(KioskPanel + "tabs/pnl_kiosk_recipes/rows/" + r.baseRecipe.name + "/btn_price_plus");
        Assert.All(kiosk.recipes, r => Assert.True(r.price >= 2000));

        Customer refused = null;
        Assert.True(Play.RunUntil(() => (refused = game.customers.FirstOrDefault(c => c && c.decisionResult == "Recipe are too expensive")) != null, 1500));
        // A refusing customer leaves in state go_away rather than go_away2, counts in
        // customersLeavePrice, and never joins the line.
        Assert.Equal(Customer.states.go_away, refused.state);
        Assert.True(kiosk.marketing.customersLeavePrice[game.gametime.day] >= 1);
        Assert.Equal(0, kiosk.marketing.customersBuy[game.gametime.day]);
        Assert.DoesNotContain(refused, kiosk.line);
    }

    [Fact]
    public void TheCustomerPanelShowsTypeDesireKiosksAndOrder()
    {
        Game game = Fast();
        Kiosk kiosk = game.company.kiosks.all[0];
        Customer c = null;
        // Waits for a customer who has chosen both a kiosk and a recipe, so the panel's kiosk and
        // order labels have something to show.
        Assert.True(Play.RunUntil(() => (c = game.customers.FirstOrDefault(x => x && x.kioskChosen && x.coffee.wantedRecipe)) != null, 1500));
        Host.Click(PathOf(c));
        Play.Run(1);
        Pnl_baserow_customer pnl = Host.Find("Canvas/mainIntefrace/pnlsHolder/customer_pnl(Clone)").GetComponent<Pnl_baserow_customer>();
        Assert.Same(c, pnl.customer);
        Assert.Equal(c.type.name, pnl.lbl_type.text);
        // The desire slider shows the base desire plus its bonus.
        Assert.Equal(c.coffee.coffeeDesire + c.coffee.coffeeDesireBonus, pnl.coffeeDesire.value);
        Assert.Equal(kiosk.Lot.title, pnl.lbl_kioskChosen.text);
        int attraction = kiosk.marketing.customerTypes.Find(t => t.baseCustomer == c.type).Attraction;
        // The known-kiosks text lists a kiosk as its lot title, a colon and this customer type's
        // attraction at that kiosk.
        Assert.Contains(kiosk.Lot.title + ": " + attraction, pnl.lbl_KiosksKnown.text);
        Assert.Equal(c.coffee.wantedRecipe.name, pnl.lbl_coffeeOrdered.text);
        // A null decision and an empty label are treated as equal here.
        Assert.Equal(c.decisionResult ?? "", pnl.lbl_decisionResult.text ?? "");
        pnl_baserow_customerKiosk row = pnl.rows.GetComponentsInChildren<pnl_baserow_customerKiosk>().Single();
        Assert.Same(kiosk, row.kiosk);
        // The single row's position slider is clamped at zero, so a negative attraction shows as
        // 0.
        Assert.Equal(Math.Max(0, attraction), row.sldr_attrPos.value);
    }
}
