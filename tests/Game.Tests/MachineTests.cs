/*
 * Drives the coffee-machine screens with simulated clicks and frame runs, then checks both the UI
 * text and the company state behind it. Every test starts from OpenList, so the shop rows are open
 * and the Shop paths resolve. Timed operations follow one order: open a detail panel, press an
 * operation button, start it or pick a doer, then run frames at top speed until the task finishes.
 * Tests that act on the mounted machine first call CloseKiosk. Money checks compare Cash and the
 * cash-out and expense books before and after each step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Coffee machines: the list, the shop, buy and sell, mount and unmount, operations with a doer, wear.</summary>
public class MachineTests
{
    /// <summary>
    /// Root path of the machine list panel. Shop nests the shop rows under it, so both resolve from
    /// one prefix.
    /// </summary>
    const string List = "Canvas/mainIntefrace/pnl_coffeemachines/";
    const string Shop = List + "pnl_shop_coffeemachine/rows/";
    /// <summary>
    /// These panels are found by their (Clone) names, so the tests run a frame after the click that
    /// opens them before looking them up.
    /// </summary>
    const string Detail = "Canvas/mainIntefrace/pnlsHolder/pnl_baserow_coffeemachine(Clone)/";
    const string KioskPnl = "Canvas/mainIntefrace/pnlsHolder/kiosk_pnl(Clone)/";

    /// <summary>
    /// Starts the scenario, opens the machine list and then its shop, and runs one frame so the
    /// shop rows exist before any test queries them.
    /// </summary>
    static Game OpenList()
    {
        Game game = Play.Scenario();
        Host.Click("Canvas/mainIntefrace/bottomMenu/btn_coffeemachines");
        Host.Click(List + "btn_shop");
        Play.Run(1);
        return game;
    }

    /// <summary>
    /// Each helper reads one component off the object at a path. Reason returns the tooltip's extra
    /// text, which the tests treat as the explanation for a disabled button.
    /// </summary>
    static string Text(string path) { return Host.Find(path).GetComponent<Text>().text; }
    static bool Interactable(string path) { return Host.Find(path).GetComponent<Button>().interactable; }
    static string Reason(string path) { return Host.Find(path).GetComponent<tooltip>().extraText; }

    /// <summary>Runs at the fastest speed, where a frame is eight game steps.</summary>
    static void RunFast(int frames)
    {
        // The speed key is pressed on every call, so each RunFast run starts at top speed whatever
        // happened before it.
        Input.PressKey(KeyCode.Alpha4);
        Play.Run(frames);
    }

    /// <summary>Opens the kiosk's panel and closes the kiosk, as operations on a mounted machine need.</summary>
    static Kiosk CloseKiosk(Game game)
    {
        // Clicking the kiosk in the world opens its panel. One frame lets the panel appear before
        // its work toggle is clicked.
        Host.Click("company/kiosks/holder/Kiosk(Clone)");
        Play.Run(1);
        Host.Click(KioskPnl + "btn_work_toggle");
        Play.Run(1);
        // One toggle must leave the kiosk closed. The assert stops the test here if the kiosk did
        // not start out working.
        Assert.False(game.company.kiosks.all[0].open);
        return game.company.kiosks.all[0];
    }

    [Fact]
    public void ListCountsMountedMachinesAndFiltersPlacedAndFree()
    {
        Game game = OpenList();
        // The scenario owns two machines and one of them is mounted, so the total reads 2 and the
        // used count reads 1.
        Assert.Equal("2", Text(List + "lbl_total"));
        Assert.Equal("1", Text(List + "lbl_used"));
        // Row 0 is the mounted, cheaper machine with moderate wear, and row 1 is the free one at
        // $450.00. Later tests rely on this row order.
        Assert.Equal(new[] { "$275.00", "moderate", "$450.00", "high" }, new[] { "[0]/lbl_marketValue", "[0]/lbl_wearSpeed", "[1]/lbl_marketValue", "[1]/lbl_wearSpeed" }.Select(p => Text(List + "rows/" + p)));
        // With production at tier 0, as a sandbox company starts, only the tier 1 model's shop row shows its tier note.
        game.company.office.production.researchPoints = game.company.office.production.tier = 0;
        // One frame lets the shop rows refresh their tier labels from the lowered values.
        Play.Run(1);
        // A hidden tier label counts as empty text, so the model available at tier 0 maps to an
        // empty string.
        Assert.Equal(new[] { "", "Production tier 1 required" }, new[] { "Home_espresso", "Barista_pro" }.Select(n => Host.Find(Shop + n).GetComponent<pnl_baserow_coffeemachine>().lbl_tierReq).Select(l => l.gameObject.activeInHierarchy ? l.text : ""));
        // Passing true includes inactive rows. The same array can then be checked under every
        // filter by activeSelf.
        var rows = Host.Find(List + "rows").GetComponentsInChildren<pnl_baserow_coffeemachine>(true);
        Host.Click(List + "btn_placed");
        // Filters hide rows by deactivating them. Placed leaves only the kiosk-mounted machine and
        // free leaves only the usable one.
        Assert.Equal(new[] { ObjectBehaviour.Locations.kiosk }, rows.Where(r => r.gameObject.activeSelf).Select(r => r.coffeemachine.location));
        Host.Click(List + "btn_free");
        Assert.Equal(new[] { ObjectBehaviour.Locations.usable }, rows.Where(r => r.gameObject.activeSelf).Select(r => r.coffeemachine.location));
        Host.Click(List + "btn_all");
        Assert.All(rows, r => Assert.True(r.gameObject.activeSelf));

        // Selecting a row clears the mark of the one selected before.
        Host.Click(List + "rows/[0]");
        Host.Click(List + "rows/[1]");
        // The selected child object is the mark, and only the last clicked row keeps it.
        Assert.Equal(new[] { false, true }, rows.Select(r => r.selected.activeSelf));
    }

    [Fact]
    public void BuyingANewModelClonesItWithItsOwnIdPaysItsValueAndOpensIt()
    {
        Game game = OpenList();
        Coffeemachines machines = game.company.coffeemachines;
        // The offer is kept so the test can later check that buying copied it and left it in the
        // shop list.
        Coffeemachine offer = game.coffemachineShop.coffeemachineOffers.First(o => o.name == "Barista_pro");
        int cash = game.company.finance.Cash;

        Host.Click(Shop + "Barista_pro/btn_buy");
        // New machines are appended, so Last is the one just bought.
        Coffeemachine bought = machines.all.Last();
        Assert.Equal(cash - offer.marketValue, game.company.finance.Cash);
        Assert.Equal(ObjectBehaviour.Locations.usable, bought.location);
        // Two scenario machines plus the new one give three distinct ids, which shows the clone
        // did not keep the offer's id.
        Assert.Equal(3, machines.all.Select(m => m.id).Distinct().Count());
        Assert.Contains(offer, game.coffemachineShop.coffeemachineOffers);
        Play.Run(1);
        // The path drops its trailing slash because the panel object itself holds the row
        // component.
        Assert.Same(bought, Host.Find(Detail.TrimEnd('/')).GetComponent<pnl_baserow_coffeemachine>().coffeemachine);
        Assert.Equal("Coffeemachine (owned)", Text(Detail + "lbl_fullname"));

        // What is left of the cash no longer buys a second one.
        Assert.False(Interactable(Shop + "Barista_pro/btn_buy"));
        Assert.True(Interactable(Shop + "Home_espresso/btn_buy"));
    }

    [Fact]
    public void BuyingAUsedOfferMovesItOutOfTheShopAtItsMarketValue()
    {
        Game game = OpenList();
        // Single fails unless the shop holds exactly one used offer.
        Coffeemachine used = game.coffemachineShop.coffeemachineOffers.Single(o => o.used);
        int cash = game.company.finance.Cash, value = used.marketValue;

        Host.Click(Shop + "Home_espresso_used/btn_buy");
        Assert.Equal(cash - value, game.company.finance.Cash);
        Assert.DoesNotContain(used, game.coffemachineShop.coffeemachineOffers);
        // Unlike a new model, the used offer object itself is reparented under the company's
        // holder and is not cloned.
        Assert.Same(game.company.coffeemachines.holder.transform, used.transform.parent);
        Assert.Contains(used, game.company.coffeemachines.all);
        Assert.True(used.investigated);
    }

    [Fact]
    public void TheBuyOperationRegistersTheMachineAndPaysItsMarketValue()
    {
        Game game = OpenList();
        Coffeemachine offer = game.coffemachineShop.coffeemachineOffers.First(o => o.name == "Home_espresso");
        // Opened from the shop, the detail panel offers Buy as a timed operation instead of an
        // instant purchase.
        Host.Click(Shop + "Home_espresso/btn_info");
        Play.Run(1);
        Assert.True(Interactable(Detail + "operations/btn_Buy"));
        int cash = game.company.finance.Cash;
        Host.Click(Detail + "operations/btn_Buy");
        Host.Click(Detail + "operationsPnl/holder/start/btn_operation_start");
        // Starting the operation adds nothing yet. The machine is registered only when the task
        // finishes, which 160 fast frames cover.
        Assert.Equal(2, game.company.coffeemachines.all.Count);
        RunFast(160);
        Assert.Equal(3, game.company.coffeemachines.all.Count);
        Assert.Equal(3, game.company.coffeemachines.all.Select(m => m.id).Distinct().Count());
        // The payment is a negative PurchaseAssets cash-out in the slot for today's game day.
        Assert.Equal(-offer.marketValue, game.company.finance.cashOuts.Single(c => c.type == CashOutTypes.PurchaseAssets).value[game.gametime.day]);
        Assert.Equal("3", Text(List + "lbl_total"));
    }

    [Fact]
    public void SellingAfterACancelledConfirmationPaysTheValueLessAFifthOnce()
    {
        Game game = OpenList();
        Coffeemachine free = game.company.coffeemachines.usable.Single();
        // Row 1 is the free machine. Selling goes through the row's two-step confirmation.
        string row = List + "rows/[1]/";
        Host.Click(row + "btn_sell");
        // Cancelling hides the confirmation, and the test then reopens it to show a cancel does
        // not block a later sale.
        Host.Click(row + "confirmation/btn_unconfirm");
        Assert.False(Host.Find(row + "btn_sell").transform.parent.Find("confirmation").gameObject.activeSelf);
        Host.Click(row + "btn_sell");
        int price = free.GetSellPrice(), discount = free.GetSellDiscount(), cash = game.company.finance.Cash;
        // The discount is a fifth of market value under integer division, and the confirmation
        // text shows the price that is paid.
        Assert.Equal(free.marketValue / 5, discount);
        Assert.StartsWith("Sell coffeemachine for " + Helpers.ToMoney(price, 2), Text(row + "confirmation/lbl_confirmationText"));
        Host.Click(row + "confirmation/btn_confirm");

        // Cash rises by the price once, and the discount is logged once as today's Other expense,
        // so the cancelled first attempt booked nothing.
        Assert.Equal(cash + price, game.company.finance.Cash);
        Assert.Equal(discount, game.company.office.expences.Single(e => e.type == ExpenceTypes.Other).value[game.gametime.day]);
        Assert.Equal(Coffeemachine.States.sold, free.state);
        // Two frames let the list rebuild without the sold machine, leaving a total of 1.
        Play.Run(2);
        Assert.Equal("1", Text(List + "lbl_total"));
        // The mounted machine cannot be sold.
        Assert.False(Interactable(List + "rows/[0]/btn_sell"));
    }

    [Fact]
    public void MountingAMachineLinksItToTheKioskAndRemovingUnlinksIt()
    {
        Game game = OpenList();
        // Buying the cheap model gives a free machine to mount. Its detail panel opens on purchase
        // and is closed so the kiosk panel can be used.
        Host.Click(Shop + "Home_espresso/btn_buy");
        Coffeemachine bought = game.company.coffeemachines.all.Last();
        Host.Click(Detail + "btn_close");
        Kiosk kiosk = CloseKiosk(game);

        Host.Click(KioskPnl + "tabs/btn_equipment");
        Play.Run(1);
        Host.Click(KioskPnl + "tabs/Pnl_kiosk_equipment/btn_mount");
        Play.Run(1);
        // Mounting starts a task on the kiosk and does not link the machine at once. The links
        // appear only after the fast run.
        Host.Click("Canvas/mainIntefrace/pnl_pick_coffeemachine/rows/Home_espresso(Clone)/btn_mount");
        Assert.NotNull(kiosk.coffeemachineTask);
        RunFast(30);
        // After the task both sides point at each other: the kiosk by reference and by id, the
        // machine by kiosk reference and location.
        Assert.Same(bought, kiosk.coffeemachine);
        Assert.Equal(bought.id, kiosk.coffeemachineID);
        Assert.Same(kiosk, bought.kiosk);
        Assert.Equal(ObjectBehaviour.Locations.kiosk, bought.location);

        Host.Click(List + "rows/Home_espresso(Clone)/btn_info");
        Play.Run(1);
        // The kiosk is still closed from CloseKiosk, so Remove can run from the machine's detail
        // panel.
        Host.Click(Detail + "operations/btn_Remove");
        Host.Click(Detail + "operationsPnl/holder/start/btn_operation_start");
        RunFast(140);
        Assert.Null(kiosk.coffeemachine);
        // Unlinking sets kioskID to -1 and returns the machine to the usable location.
        Assert.Equal(-1, bought.kioskID);
        Assert.Equal(ObjectBehaviour.Locations.usable, bought.location);
    }

    [Fact]
    public void ServiceAndOverhaulByAContractorResetTheMachineAndArePaid()
    {
        Game game = OpenList();
        // Closing the kiosk lifts the "kiosk working" block on service and overhaul shown in the
        // operations test.
        Kiosk kiosk = CloseKiosk(game);
        Coffeemachine machine = kiosk.coffeemachine;
        Host.Click(KioskPnl + "tabs/btn_coffeemachine");
        Play.Run(1);
        // The scenario's mounted machine starts at 55% wear.
        Assert.Equal("55%", Text(KioskPnl + "tabs/pnl_kiosk_coffeemachine/row/lbl_wear"));
        Host.Click(KioskPnl + "tabs/pnl_kiosk_coffeemachine/row/btn_info");
        Play.Run(1);

        // At a mounted machine the kiosk's barista is a doer too; the contractor after him costs twice the price and no points.
        Host.Click(Detail + "operations/btn_Service");
        Play.Run(1);
        // With the barista listed, the contractor sits in the third doer slot.
        Assert.Equal("Contractor", Text(Detail + "operationsPnl/holder/names/btn_doer2/lbl_name"));
        Assert.Equal("$100", Text(Detail + "operationsPnl/holder/names/btn_doer2/lbl_costs"));
        int cash = game.company.finance.Cash;
        Host.Click(Detail + "operationsPnl/holder/names/btn_doer2");
        // Cash is in cents: the $100 fee takes 10000 off as soon as the doer is picked, before the
        // task runs.
        Assert.Equal(cash - 10000, game.company.finance.Cash);
        RunFast(70);
        // lastService counts cups since the last service, so it drops to 0 once the task
        // completes.
        Assert.Equal(0, machine.lastService);
        Assert.Equal("0 cups ago", Text(Detail + "lbl_lastService"));

        Host.Click(Detail + "operations/btn_Overhaul");
        Play.Run(1);
        // The overhaul price is read before picking the doer. The contractor's label shows the
        // $100 fee plus that price.
        int overhaul = machine.getOverhaulPrice();
        Assert.Equal("$100+" + Helpers.ToMoney(overhaul, 0), Text(Detail + "operationsPnl/holder/names/btn_doer2/lbl_costs"));
        Host.Click(Detail + "operationsPnl/holder/names/btn_doer2");
        // The Operations cash-out array is kept so its slot for today can be read after the run.
        var operations = game.company.finance.cashOuts.Single(c => c.type == CashOutTypes.Operations).value;
        RunFast(70);
        // Condition is stored in hundredths of a percent, so 10000 is shown as 100.00%.
        Assert.Equal(10000, machine.condition);
        // Today's Operations total holds both contractor fees plus the overhaul price, all booked
        // as negatives.
        Assert.Equal(-(10000 + 10000 + overhaul), operations[game.gametime.day]);
        Assert.Equal("100.00%", Text(Detail + "lbl_condition"));
    }

    [Fact]
    public void InvestigatingAUsedOfferRevealsItsWearBreakChanceServiceAndBrews()
    {
        Game game = OpenList();
        Host.Click(Shop + "Home_espresso_used/btn_info");
        Play.Run(1);
        // Before investigation a used offer shows its break chance as "?".
        Assert.Equal("?", Text(Detail + "lbl_breakChance"));
        Host.Click(Detail + "operations/btn_Investigate");
        Play.Run(1);
        Host.Click(Detail + "operationsPnl/holder/names/btn_doer1");
        RunFast(70);
        Assert.Equal("low", Text(Detail + "lbl_breakChance"));
        Assert.Equal("low", Text(Detail + "lbl_wearSpeed"));
        Assert.Equal("0 cups ago", Text(Detail + "lbl_lastService"));
        Assert.Equal("0 cups", Text(Detail + "lbl_coffeebrewed"));
        // Investigation is done once: the button stays disabled afterwards.
        Assert.False(Interactable(Detail + "operations/btn_Investigate"));
    }

    [Fact]
    public void OperationButtonsFollowRequirementsTierManagerAndPoints()
    {
        Game game = OpenList();
        // The broken free machine: repair needs the second production tier.
        Host.Click(List + "rows/[1]/btn_info");
        Play.Run(1);
        // A disabled button carries its reason in the tooltip, which Reason reads.
        Assert.False(Interactable(Detail + "operations/btn_Repair"));
        Assert.Contains("Tier 2 required", Reason(Detail + "operations/btn_Repair"));
        Assert.False(Interactable(Detail + "operations/btn_Remove"));
        Assert.Contains("not mounted", Reason(Detail + "operations/btn_Remove"));
        // Buy applies only to shop offers, so on an owned machine the button is hidden, not just
        // disabled.
        Assert.False(Host.Find(Detail + "operations").transform.Find("btn_Buy").gameObject.activeSelf);
        Host.Click(Detail + "operations/btn_Overhaul");
        Play.Run(1);
        Assert.False(Interactable(Detail + "operationsPnl/holder/names/btn_doer0"));
        Assert.True(Interactable(Detail + "operationsPnl/holder/names/btn_doer1"));
        Host.Click(Detail + "btn_close");

        // The mounted machine of the working kiosk can't be serviced, overhauled or removed.
        Host.Click(List + "rows/[0]/btn_info");
        Play.Run(1);
        // All three operations give the same working-kiosk reason, so one substring checks them
        // all.
        foreach (string op in new[] { "Service", "Overhaul", "Remove" })
            Assert.Contains("kiosk working", Reason(Detail + "operations/btn_" + op));
    }

    [Fact]
    public void BrewingWearsTheMachineAndBooksItsCupCostToTheKiosk()
    {
        Game game = OpenList();
        Kiosk kiosk = game.company.kiosks.all[0];
        Coffeemachine machine = kiosk.coffeemachine;
        // Starting values are captured so the checks below measure deltas from the first brew on.
        int condition = machine.condition, brewed = machine.brewed;
        // The first customers are served mid-morning: runs until the first cup (the one long run here).
        for (int i = 0; i < 18 && machine.brewed == brewed; i++) RunFast(50);
        int cups = machine.brewed - brewed;
        Assert.True(cups > 0);
        // Each cup lowers condition by oneCupWear and books oneCupCost as a kiosk Equipment
        // expense. For example, 3 cups with oneCupWear 10 lower condition by 30.
        Assert.Equal(condition - cups * machine.oneCupWear, machine.condition);
        Assert.Equal(cups * machine.oneCupCost, kiosk.finance.expenses.Single(e => e.type == ExpenceTypes.Equipment).value);
        // Productivity scales with condition out of 10000 under integer division: a base of 100 at
        // condition 5500 gives 55.
        Assert.Equal(machine.BaseCoffemachine.productivity * machine.condition / 10000, machine.productivity);
        Assert.True(machine.qualityEffect < machine.BaseCoffemachine.taste);
        Assert.Equal(Coffeemachine.breakChances.moderate, machine.breakChance);
        Assert.Equal(Coffeemachine.WearSpeeds.moderate, machine.wearSpeed);
    }

    [Fact]
    public void ABreakdownSendsAMessageStopsBrewingAndARepairAtTheSecondTierEndsIt()
    {
        Game game = OpenList();
        Kiosk kiosk = game.company.kiosks.all[0];
        Coffeemachine machine = kiosk.coffeemachine;
        // Worn below 30% the break chance is high, 1 in 39 a cup: cups sold from the recipes tab break the machine, not the first one.
        machine.condition = 2000;
        Host.Click("company/kiosks/holder/Kiosk(Clone)");
        // Two frames let the kiosk panel open before its recipe rows are clicked.
        Play.Run(2);
        int start = machine.brewed;
        // Each sell click brews a cup. The loop stops at the breakdown or after 200 tries, and the
        // asserts below fail if the machine never broke.
        for (int i = 0; i < 200 && machine.state != Coffeemachine.States.broken; i++)
        {
            Host.Click(KioskPnl + "tabs/pnl_kiosk_recipes/rows/Espresso/btn_sell");
            Play.Run(5);
        }
        int brewed = machine.brewed;
        // More than one cup brewed shows the first cup did not cause the break.
        Assert.True(brewed > start + 1);
        Assert.Equal(Coffeemachine.States.broken, machine.state);
        Assert.Equal("Coffee machine are broken", game.messages.Last().shortText);
        // A further fast run brews nothing, and every recipe lists the broken machine among its
        // reasons it cannot brew.
        RunFast(50);
        Assert.Equal(brewed, machine.brewed);
        Assert.All(kiosk.recipes, r => Assert.Contains("Coffeemachine broken", r.reasonsCantBrew));

        // The production department researched up to the second tier.
        game.company.office.production.researchPoints = 150;
        game.company.office.production.tier = 2;
        // The kiosk is closed before the repair, as operations on a mounted machine need.
        CloseKiosk(game);
        Host.Click(List + "rows/[0]/btn_info");
        Play.Run(1);
        Host.Click(Detail + "operations/btn_Repair");
        Play.Run(1);
        int cash = game.company.finance.Cash;
        Host.Click(Detail + "operationsPnl/holder/names/btn_doer2");
        // The contractor repair costs $200, taken from cash when the doer is picked.
        Assert.Equal(cash - 20000, game.company.finance.Cash);
        RunFast(140);
        Assert.Equal(Coffeemachine.States.operational, machine.state);
        Assert.DoesNotContain("Coffeemachine broken", kiosk.recipes[0].reasonsCantBrew);
    }
}
