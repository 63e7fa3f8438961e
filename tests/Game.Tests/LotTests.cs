/*
 * Exercises the lot list, the lot shop and the kiosk picker by clicking rows and buttons, then
 * asserting on cash, cash-flow records, the links between lots and kiosks, and the labels shown.
 * Rows are found by lot title among the active rows, because filters and purchases change which
 * rows exist and where they sit. Office tasks are cut short by setting their remaining work to one
 * unit and running a few frames, instead of running fast time. Money is in cents: the sandbox's
 * $20,000 start reads as 2000000.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Lots: the list and its filters, the shop, buy, rent, sell, stop renting, investigate, place and remove a kiosk, a click on a lot.</summary>
public class LotTests
{
    const string List = "Canvas/pnl_lots/";
    const string Shop = "Canvas/pnl_lots/pnl_shop_lots/";
    const string Picker = "Canvas/mainIntefrace/pnl_usable_kiosks/";

    /// <summary>The path of the active row that shows the lot with this title.</summary>
    static string Row(string panel, string title)
    {
        // The index counts positions among active rows only and is turned into an indexed path; a
        // title with no active row fails with an ArgumentException naming the panel.
        Transform rows = Host.Find(panel + "rows").transform;
        var active = rows.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy).ToList();
        int i = active.FindIndex(t => t.GetComponent<pnl_baserow_lot>().lot.title == title);
        if (i < 0) throw new ArgumentException(title + " has no active row in " + panel);
        return panel + "rows/[" + i + "]/";
    }

    static string[] Titles(string panel)
    {
        return Host.Find(panel + "rows").transform.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy)
            .Select(t => t.GetComponent<pnl_baserow_lot>().lot.title).ToArray();
    }

    static string Text(string path) { return Host.Find(path).GetComponent<Text>().text; }
    static bool Enabled(string path) { return Host.Find(path).GetComponent<Button>().interactable; }
    /// <summary>
    /// Reads today's slot of the company cash-out entry with the given type.
    /// </summary>
    static int CashOut(Game game, CashOutTypes type) { return Array.Find(game.company.finance.cashOuts, c => c.type == type).value[game.gametime.day]; }

    static Game OpenShop(Game game)
    {
        Host.Click("Canvas/mainIntefrace/btn_lots");
        Host.Click(List + "btn_shop");
        // Two frames let the shop rows be built before they are looked up.
        Play.Run(2);
        return game;
    }

    /// <summary>A sandbox game with the lowest money, $20,000, and the lot shop open.</summary>
    static Game Sandbox()
    {
        Game game = Play.Start();
        // Slider value 0 is the lowest starting money; five frames let the new game start before
        // the shop opens.
        Host.Set(Play.NewGame + "sandbox/sldr_sandboxMoney", "0");
        Host.Click(Play.NewGame + "sandbox/btn_start");
        Play.Run(5);
        return OpenShop(game);
    }

    static Lot RentParkLane(Game game)
    {
        Host.Click(Row(Shop, "Park lane 3") + "btn_rent");
        Play.Run(5);
        // Single fails the test unless exactly one company lot has that title.
        return game.company.lots.all.Single(l => l.title == "Park lane 3");
    }

    [Fact]
    public void TheListFiltersOccupiedAndFreeLotsAndKeepsTheFilterWhenItIsRebuilt()
    {
        Game game = OpenShop(Play.Scenario());
        // The free filter is set before renting, and the list rebuilt by the rental keeps it.
        Host.Click(List + "btn_free");
        RentParkLane(game);
        Assert.Equal(new[] { "Park lane 3" }, Titles(List));
        Assert.Equal("- free", Text(List + "lbl_name"));
        Host.Click(List + "btn_occupied");
        Assert.Equal(new[] { "Main street 12" }, Titles(List));
        Host.Click(List + "btn_all");
        Play.Run(1);
        Assert.Equal(new[] { "Main street 12", "Park lane 3" }, Titles(List));
        // Both lots are rented, so the value is $0, while the rent label sums their daily rents:
        // $40 for Main street 12 and $50 for Park lane 3 make $90.
        Assert.Equal("2", Text(List + "lbl_total"));
        Assert.Equal("1", Text(List + "lbl_used"));
        Assert.Equal("$0", Text(List + "lbl_value"));
        Assert.Equal("$90/day", Text(List + "lbl_rent"));
        Assert.Equal("Occupied", Text(Row(List, "Main street 12") + "lbl_status"));
        Assert.Equal("Free", Text(Row(List, "Park lane 3") + "lbl_status"));
    }

    [Fact]
    public void TheShopOffersLotsForSaleAndForRentWithTheirPricesSizeDistrictAndPopularity()
    {
        OpenShop(Play.Scenario());
        Assert.Equal(new[] { "Park lane 3", "Station square", "Market street 7", "University gate" }, Titles(Shop));
        string station = Row(Shop, "Station square"), market = Row(Shop, "Market street 7");
        // A rented lot's price is three days of rent once plus the daily rent: 3 × $80 = $240,
        // with a trailing space.
        Assert.Equal("$240 once, $80/day ", Text(station + "lbl_rentPriceShop"));
        Assert.Equal("$80/day", Text(station + "lbl_rentPrice_btn"));
        Assert.Equal("M", Text(station + "lbl_size"));
        Assert.Equal("Carul", Text(station + "lbl_district"));
        Assert.Equal("high", Text(station + "lbl_popularity"));
        Assert.Equal("?", Text(station + "lbl_visitsWorkday"));
        Assert.True(Enabled(station + "btn_rent"));
        // A lot offered only for rent has no buy button and one offered only for sale has no rent
        // button; looking up a missing button throws ArgumentException.
        Assert.Throws<ArgumentException>(() => Host.Find(station + "btn_buy"));
        Assert.Equal("$12,000", Text(market + "lbl_buyPrice"));
        Assert.Equal("$12,000", Text(market + "lbl_buyPrice_btn"));
        Assert.Equal("-", Text(market + "lbl_rentPrice"));
        Assert.Throws<ArgumentException>(() => Host.Find(market + "btn_rent"));
    }

    [Fact]
    public void BuyingPaysTheMarketValueAndMovesTheLotToTheCompanyButNeedsMoreCashThanThePrice()
    {
        Game game = Sandbox();
        Assert.False(Enabled(Row(Shop, "University gate") + "btn_buy"));   // $20,000 with $20,000 in cash
        // Clicking the disabled button charges nothing, so cash stays at 2000000 cents.
        Host.Click(Row(Shop, "University gate") + "btn_buy");
        Assert.Equal(2000000, game.company.finance.Cash);

        Host.Click(Row(Shop, "Park lane 3") + "btn_buy");
        Play.Run(5);
        // Park lane 3 costs $15,000: 2000000 − 1500000 leaves 500000, and the same amount is
        // booked as today's asset purchase cash-out.
        Assert.Equal(500000, game.company.finance.Cash);
        Assert.Equal(-1500000, CashOut(game, CashOutTypes.PurchaseAssets));
        Lot lot = game.company.lots.all.Single();
        // The bought lot is owned, usable, parented to the company's lot holder and gone from the
        // shop, and the list values it at its price.
        Assert.True(lot.owned);
        Assert.Equal(ObjectBehaviour.Locations.usable, lot.location);
        Assert.Same(game.company.lots.holder.transform, lot.transform.parent);
        Assert.DoesNotContain("Park lane 3", Titles(Shop));
        Assert.Equal("Owned", Text(Row(List, "Park lane 3") + "lbl_ownership"));
        Assert.Equal("$15,000", Text(List + "lbl_value"));
    }

    [Fact]
    public void RentingPaysThreeDaysUpFrontAndThenTheRentEachDay()
    {
        Game game = OpenShop(Play.Scenario());
        int cash = game.company.finance.Cash;
        Lot lot = RentParkLane(game);
        // Renting charges three days up front: Park lane 3 rents at $50 a day, so 15000 cents.
        Assert.Equal(cash - 15000, game.company.finance.Cash);
        Assert.False(lot.owned);
        Assert.Equal("Rented", Text(Row(List, "Park lane 3") + "lbl_ownership"));
        Assert.DoesNotContain("Park lane 3", Titles(Shop));

        Play.NextDay();
        Assert.Equal(-(4000 + 5000), CashOut(game, CashOutTypes.Rent));   // Main street 12 and Park lane 3
    }

    [Fact]
    public void SellingAndStoppingTheRentAskFirstAndSellingBooksEightyPercentAsIncome()
    {
        Game game = Sandbox();
        Host.Click(Row(Shop, "Park lane 3") + "btn_buy");
        Play.Run(5);   // the lists redraw on a newer game tick: one every four frames
        Host.Click(Row(Shop, "Station square") + "btn_rent");
        Play.Run(5);
        int cash = game.company.finance.Cash;
        int other = Array.Find(game.company.office.expences, e => e.type == ExpenceTypes.Other).value[0];
        string park = Row(List, "Park lane 3");
        // An owned lot has a sell button but no stop-rent button.
        Assert.Throws<ArgumentException>(() => Host.Find(park + "btn_cancel_rent"));
        Host.Click(park + "btn_sell");
        Assert.True(Host.Find(park + "confirmation").activeSelf);
        Host.Click(park + "confirmation/btn_unconfirm");
        // Declining the confirmation keeps both lots.
        Assert.Equal(2, game.company.lots.all.Count);

        Host.Click(park + "btn_sell");
        Host.Click(park + "confirmation/btn_confirm");
        Play.Run(5);
        // Selling pays 80% of the $15,000 price, 1200000 cents, as cash and as a sale-of-asset
        // cash-in, while the other 300000 is booked as an Other office expense; the lot returns to
        // the shop.
        Assert.Equal(cash + 1200000, game.company.finance.Cash);
        Assert.Equal(1200000, Array.Find(game.company.finance.cashIns, c => c.type == CashInTypes.SaleOfAsset).value[0]);
        Assert.Equal(other + 300000, Array.Find(game.company.office.expences, e => e.type == ExpenceTypes.Other).value[0]);
        Assert.Contains("Park lane 3", Titles(Shop));

        string station = Row(List, "Station square");
        // A rented lot has no sell button; stopping the rent after confirmation returns it to the
        // shop with no cash moving.
        Assert.Throws<ArgumentException>(() => Host.Find(station + "btn_sell"));
        Host.Click(station + "btn_cancel_rent");
        Host.Click(station + "confirmation/btn_confirm");
        Play.Run(5);
        Assert.Empty(game.company.lots.all);
        Assert.Equal(cash + 1200000, game.company.finance.Cash);
        Assert.Contains("Station square", Titles(Shop));
    }

    [Fact]
    public void InvestigatingTakesTenPointsAndAfterItsTaskShowsVisitsAndCustomerShares()
    {
        Game game = OpenShop(Play.Scenario());
        string park = Row(Shop, "Park lane 3");
        Assert.Equal("?", Text(park + "lbl_typePercent"));
        // Main street 12 is already investigated in the scenario, so its button is disabled.
        Assert.False(Enabled(Row(List, "Main street 12") + "btn_investigate"));   // already investigated
        Host.Click(park + "btn_investigate");
        // The investigation spends all ten business points at once.
        Assert.Equal(0, game.company.office.businessPoints);
        // Another lot's row drawn without the points, and drawn again once they are back.
        Lot station = game.shopLots.lotsOffers.Single(l => l.title == "Station square");
        // UpdateData redraws the row: with no points the button is disabled, with 10 points
        // enabled again, each after five frames.
        station.UpdateData();
        Play.Run(5);
        Assert.False(Enabled(Row(Shop, "Station square") + "btn_investigate"));
        game.company.office.businessPoints = 10;
        station.UpdateData();
        Play.Run(5);
        Assert.True(Enabled(Row(Shop, "Station square") + "btn_investigate"));
        Task task = game.company.office.tasks.Single();
        // The investigation is one office task of 600 units, and the visit figures stay hidden
        // until it ends.
        Assert.Equal(600, task.workTotal);
        Assert.Equal("?", Text(park + "lbl_visitsWorkday"));

        task.workLeft = 1;   // the office works off one unit per fixed step, one step every four frames at normal speed: skip to the last unit
        Play.Run(10);
        // When the task ends the offer is flagged investigated and the task is gone; the row then
        // shows the visit ranges and the customer type shares, one share per line, and disables
        // the button.
        Assert.True(game.company.lots.shop.lotsOffers.Single(l => l.title == "Park lane 3").investigated);
        Assert.Empty(game.company.office.tasks);
        Assert.Equal("250-450", Text(park + "lbl_visitsWorkday"));
        Assert.Equal("300-500", Text(park + "lbl_visitsWeekend"));
        Assert.Equal("20% \r\n20% \r\n30% \r\n30% \r\n", Text(park + "lbl_typePercent"));
        Assert.False(Enabled(park + "btn_investigate"));
    }

    /// <summary>Takes the scenario's kiosk off Main street 12 with the lot row's remove button and waits for the task.</summary>
    static Kiosk RemoveKiosk(Game game)
    {
        Kiosk kiosk = game.company.kiosks.all.Single();
        Host.Click(Row(List, "Main street 12") + "btn_remove");
        // Removing a kiosk from its lot is a kiosk task of 1000 units.
        Assert.Equal(1000, kiosk.task.workTotal);
        kiosk.task.workLeft = 1;   // skip to the task's last unit, as for the investigation
        Play.Run(10);
        return kiosk;
    }

    [Fact]
    public void RemovingTakesTheKioskOffItsLotAndBackToStorage()
    {
        Game game = OpenShop(Play.Scenario());
        Lot lot = game.company.lots.all.Single();
        int cash = game.company.finance.Cash, operations = CashOut(game, CashOutTypes.Operations);
        Kiosk kiosk = RemoveKiosk(game);
        // Removing costs $100, charged at once and booked as an operations cash-out.
        Assert.Equal(cash - 10000, game.company.finance.Cash);
        Assert.Equal(operations - 10000, CashOut(game, CashOutTypes.Operations));
        // Both links are cut, both objects are usable, and the kiosk leaves the list of kiosks in
        // the world.
        Assert.Equal(-1, lot.kioskID);
        Assert.Equal(-1, kiosk.lotID);
        Assert.Null(lot.Kiosk);
        Assert.Equal(ObjectBehaviour.Locations.usable, lot.location);
        Assert.Equal(ObjectBehaviour.Locations.usable, kiosk.location);
        Assert.Contains(kiosk, game.company.kiosks.usable);
        Assert.DoesNotContain(kiosk, game.allKiosks);
        // The lot's sprite and collider are enabled again, and its row shows Free with a place
        // button.
        Assert.True(lot.GetComponent<SpriteRenderer>().enabled);
        Assert.True(lot.GetComponent<BoxCollider2D>().enabled);
        string row = Row(List, "Main street 12");
        Assert.Equal("Free", Text(row + "lbl_status"));
        Assert.True(Host.Find(row + "btn_place").activeSelf);
    }

    [Fact]
    public void PlacingPutsThePickedKioskOnTheLotWhoseButtonOpenedThePicker()
    {
        Game game = OpenShop(Play.Scenario());
        Lot park = RentParkLane(game);
        Kiosk kiosk = RemoveKiosk(game);
        // The picker is opened from Main street 12, closed, then opened from Park lane 3; it must
        // keep the last lot.
        Host.Click(Row(List, "Main street 12") + "btn_place");
        Host.Click(Picker + "btn_close");
        Host.Click(Row(List, "Park lane 3") + "btn_place");
        Play.Run(1);
        Assert.Same(park, Host.Find(Picker).GetComponent<pnl_usable_kiosks>().lot);
        Assert.Equal("Small kiosk", Text(Picker + "rows/[0]/lbl_name"));
        Host.Click(Picker + "rows/[0]/btn_place");
        // Picking a kiosk creates an office task of 100 units and leaves the lot empty until the
        // task ends.
        Task task = game.company.office.tasks.Single();
        Assert.Equal("Place kiosk at lot", task.name);
        Assert.Equal(100, task.workTotal);
        Assert.Null(park.Kiosk);

        task.workLeft = 1;
        Play.Run(10);
        // After the task both sides link to each other, the kiosk is closed at the lot's position
        // and back in the world, and the lot is marked street with its sprite and collider
        // disabled.
        Assert.Same(kiosk, park.Kiosk);
        Assert.Same(park, kiosk.Lot);
        Assert.Equal(park.id, kiosk.lotID);
        Assert.Equal(kiosk.id, park.kioskID);
        Assert.False(kiosk.open);
        Assert.Equal(park.transform.position, kiosk.transform.position);
        Assert.Equal(ObjectBehaviour.Locations.street, park.location);
        Assert.False(park.GetComponent<SpriteRenderer>().enabled);
        Assert.False(park.GetComponent<BoxCollider2D>().enabled);
        Assert.Contains(kiosk, game.allKiosks);
        Assert.Equal("Occupied", Text(Row(List, "Park lane 3") + "lbl_status"));
        Assert.Equal("Free", Text(Row(List, "Main street 12") + "lbl_status"));
    }

    [Fact]
    public void ThePickerFlagsKiosksBiggerThanTheLot()
    {
        Game game = Sandbox();
        Host.Click("Canvas/mainIntefrace/btn_kiosks");
        Host.Click("Canvas/pnl_kiosks/btn_shop");
        Play.Run(2);
        Host.Click("Canvas/pnl_kiosks/pnl_shop_kiosk/rows/Small_kiosk/btn_buy");
        // Both kiosks are bought into storage before the lot is rented, so both appear in the
        // picker.
        Host.Click("Canvas/pnl_kiosks/pnl_shop_kiosk/rows/Medium_kiosk/btn_buy");
        RentParkLane(game);
        Host.Click(Row(List, "Park lane 3") + "btn_place");
        Play.Run(1);
        // Only the medium kiosk is flagged as bigger than the lot; the small one's size flag is
        // inactive.
        Assert.Equal("Bigger than the lot", Text(Picker + "rows/Medium_kiosk(Clone)/sizeDiff/Text"));
        Assert.False(Host.Find(Picker + "rows/Small_kiosk(Clone)").transform.Find("sizeDiff").gameObject.activeSelf);
    }

    [Fact]
    public void ClickingALotInTheWorldOpensItsPanelOnce()
    {
        Game game = Play.Scenario();
        Lot lot = game.shopLots.lotsOffers[0];
        Host.Click("Shops/shopLots/[0]");
        // Two clicks on the same lot leave a single panel for that lot, showing its title.
        Host.Click("Shops/shopLots/[0]");
        Play.Run(1);
        Transform holder = game.mainIntefrace.transform.Find("pnlsHolder");
        pnl_baserow_lot panel = holder.GetComponentsInChildren<pnl_baserow_lot>().Single();
        Assert.Same(lot, panel.lot);
        Assert.Equal(lot.title, panel.lbl_name.text);
        // Closing the panel removes it from the holder after a frame.
        Host.Click("Canvas/mainIntefrace/pnlsHolder/[0]/btn_close");
        Play.Run(1);
        Assert.Empty(holder.GetComponentsInChildren<pnl_baserow_lot>());
    }
}
