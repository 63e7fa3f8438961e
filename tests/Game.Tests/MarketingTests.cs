/*
 * Exercises the marketing screens and the kiosk marketing model through clicks, slider sets and
 * day advances, checking labels against the model values behind them. Every test starts from
 * Play.Scenario. Tests on the kiosk tab open it with OpenTab, and TypeAt finds a kiosk's entry for
 * one customer type by the type's name. Money checks read cash in cents and read the Marketing
 * books by day index. Tests that depend on customers run at top speed until a condition holds or a
 * frame cap is reached.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Marketing: the customer types panel, the kiosk's marketing tab, campaigns, outdoor adverts, attraction and highlighted clients.</summary>
public class MarketingTests
{
    /// <summary>
    /// Path of the kiosk panel's marketing tab, valid only after OpenTab. Sign is the first
    /// billboard's UI, paired with game.allAdverts[0] in these tests.
    /// </summary>
    const string Tab = "Canvas/mainIntefrace/pnlsHolder/kiosk_pnl(Clone)/tabs/Pnl_kiosk_marketing/";
    const string Sign = "Canvas/mainIntefrace/adverts/billboard1/";

    /// <summary>Opens the first kiosk's panel on its marketing tab.</summary>
    static void OpenTab()
    {
        Host.Click("company/kiosks/holder/Kiosk(Clone)");
        Play.Run(1);
        Host.Click("Canvas/mainIntefrace/pnlsHolder/kiosk_pnl(Clone)/tabs/btn_marketing");
        Play.Run(1);
    }

    /// <summary>
    /// Matches on the base customer's name, the same name used in row paths such as rows/Tourist.
    /// </summary>
    static KioskMarketing.KioskMarketingCustomerType TypeAt(Kiosk kiosk, string name) { return kiosk.marketing.customerTypes.Find(t => t.baseCustomer.name == name); }

    [Fact]
    public void TheMarketingPanelHasARowPerTypeWithItsKiosksAndDetails()
    {
        Game game = Play.Scenario();
        Host.Click("Canvas/mainIntefrace/bottomMenu/btn_marketing");
        Play.Run(2);
        // Rows are compared in order with game.baseCustomers, so the panel keeps the game's type
        // order and row 0 is the student.
        Pnl_marketing_customer[] rows = Host.Find("Canvas/mainIntefrace/pnl_marketing/rows").GetComponentsInChildren<Pnl_marketing_customer>();
        Assert.Equal(game.baseCustomers, rows.Select(r => r.customer));
        Pnl_marketing_customer student = rows[0];
        Assert.Equal("Student", student.lbl_name.text);
        Assert.Equal("~400k", student.lbl_amount.text);
        Assert.Equal("1.5/day", student.lbl_consumption.text);
        // The list row marks the maximum line length in red, while the details panel shows the
        // plain 8.
        Assert.Equal("8<color=red>!</color>", student.lbl_lineLenght.text);
        // Single requires exactly one kiosk row under the student type.
        Pnl_baserow_kiosk_marketing kioskRow = student.rows.GetComponentsInChildren<Pnl_baserow_kiosk_marketing>().Single();
        Assert.Same(TypeAt(game.company.kiosks.working[0], "Student"), kioskRow.kioskMarketingCustomer);
        Assert.Equal("10%", kioskRow.lbl_recognition.text);

        Host.Click("Canvas/mainIntefrace/pnl_marketing/rows/[0]/btn_details");
        Play.Run(1);
        Pnl_baserow_customerType details = Host.Find("Canvas/mainIntefrace/pnlsHolder/customerType_pnl(Clone)").GetComponent<Pnl_baserow_customerType>();
        Assert.Same(game.baseCustomers[0], details.baseCustomer);
        Assert.Equal("Student", details.lbl_name.text);
        Assert.Equal("8", details.lbl_maxLineLenght.text);
        // The refuse slider is set from the type's clearness bad threshold.
        Assert.Equal(game.baseCustomers[0].clearness.bad, details.sldr_clearness_refuse.value);

        // Both opinion graphs show each logged sale once, however often the log grows.
        Host.Set("Canvas/mainIntefrace/pnl_marketing/rows/[0]/tgl_details", "true");
        for (int i = 0; i < 2; i++)
        {
            // Only entries flagged marketingLogged are plotted. Two appends with frames between
            // them check that each graph redraws without duplicating dots.
            game.baseCustomers[0].AddLogEntry(new BrewLogEntry { marketingLogged = true, satisfaction = 50, priceDiff = 100 });
            Play.Run(5);
        }
        // Counting from the log, and not using a fixed number, also covers entries already
        // present.
        int logged = game.baseCustomers[0].brewLog.Count(e => e.marketingLogged);
        Assert.Equal(logged, details.graph.dots.Count);
        Assert.Equal(logged, student.pnl_details.graph.dots.Count);

        // Back in the main menu the panels close; in the next game the same type's details open again.
        Input.PressKey(KeyCode.Escape);
        Play.Run(1);
        Host.Click("Canvas/mainMenu/pauseMenu/btn_mainMenu");
        Host.Type(Play.NewGame + "scenario/inpt_companyName", "Second Co");
        Host.Click(Play.NewGame + "scenario/btn_start");
        Play.Run(5);
        Host.Click("Canvas/mainIntefrace/bottomMenu/btn_marketing");
        Play.Run(2);
        Host.Click("Canvas/mainIntefrace/pnl_marketing/rows/[0]/btn_details");
        Play.Run(1);
        // The first game's base customer object is expected here, so the type objects outlive that
        // game.
        Assert.Same(game.baseCustomers[0], Host.Find("Canvas/mainIntefrace/pnlsHolder/customerType_pnl(Clone)").GetComponent<Pnl_baserow_customerType>().baseCustomer);
    }

    [Fact]
    public void TheKioskTabShowsEachTypesRecognitionRatingAndAttractionDetails()
    {
        Game game = Play.Scenario();
        Kiosk kiosk = game.company.kiosks.all[0];
        OpenTab();
        KioskMarketing.KioskMarketingCustomerType tourist = TypeAt(kiosk, "Tourist");
        Pnl_baserow_kiosk_marketing row = Host.Find(Tab + "rows/Tourist").GetComponent<Pnl_baserow_kiosk_marketing>();
        // The tourist's recognition starts at 5%, against the student's 10%.
        Assert.Equal("5%", row.lbl_recognition.text);
        Assert.Equal(Helpers.ToRating(tourist.opinion), row.lbl_rating.text);
        Assert.Equal(tourist.Attraction, row.slrd_arrtactivePos.value);

        Host.Click(Tab + "rows/Tourist/btn_info");
        Play.Run(1);
        Assert.True(row.pnl_details.gameObject.activeSelf);
        Assert.Equal("Tourist", row.pnl_details.lbl_name.text);
        // Each details label lists one integer per line. The positive and negative parts must add
        // back up to Attraction.
        int sum = row.pnl_details.lbl_positiveValues.text.Split("\r\n", StringSplitOptions.RemoveEmptyEntries).Sum(int.Parse)
            + row.pnl_details.lbl_negativeValues.text.Split("\r\n", StringSplitOptions.RemoveEmptyEntries).Sum(int.Parse);
        Assert.Equal(tourist.Attraction, sum);
        Assert.Contains("Menu board", row.pnl_details.lbl_positiveTxt.text);
    }

    [Fact]
    public void ACampaignIsPaidUpFrontRaisesRecognitionAndEndsAfterItsDays()
    {
        Game game = Play.Scenario();
        Kiosk kiosk = game.company.kiosks.all[0];
        OpenTab();
        Host.Click(Tab + "btn_promote");
        Host.Click(Tab + "promotePnl/btn_adv1");
        // With a budget of 10 over one day the total label reads $1,000, and starting the campaign
        // takes 100000 cents from cash.
        Host.Set(Tab + "promotePnl/sldr_budget", "10");
        Host.Set(Tab + "promotePnl/sldr_duration", "1");
        // Twenty frames let the panel recompute its total after the slider values are set.
        Play.Run(20);
        Assert.Equal("$1,000", Host.Find(Tab + "promotePnl/lbl_budget_total").GetComponent<Text>().text);
        int cash = game.company.finance.Cash;
        int pensioners = TypeAt(kiosk, "Pensioner").recognitionAmount, students = TypeAt(kiosk, "Student").recognitionAmount;

        Host.Click(Tab + "promotePnl/btn_startAdv");
        // The whole budget is charged when the campaign starts, not day by day.
        Assert.Equal(cash - 100000, game.company.finance.Cash);
        KioskMarketing.KioskMarketingCampaign campaign = kiosk.marketing.campaigns.Single();
        Assert.Equal("Radio", campaign.channel.name);
        Play.Run(100);
        Assert.Equal("Radio", Host.Find(Tab + "promotePnl/rows_campaigns/Radio/lbl_name").GetComponent<Text>().text);
        Assert.True(campaign.newContacts > 0);
        // Radio reaches pensioners three times as often as students.
        Assert.True(TypeAt(kiosk, "Pensioner").recognitionAmount - pensioners > TypeAt(kiosk, "Student").recognitionAmount - students);

        // A one-day campaign is inactive after the next day, and one frame later its row is gone.
        Play.NextDay();
        Assert.False(campaign.active);
        Play.Run(1);
        Assert.Equal(0, Host.Find(Tab + "promotePnl/rows_campaigns").transform.childCount);
    }

    [Fact]
    public void AnAdvertTakesAKioskChargesItsPricesAndIsRemovedAgain()
    {
        Game game = Play.Scenario();
        Kiosk kiosk = game.company.kiosks.all[0];
        AdvOutdoor adv = game.allAdverts[0];
        int cash = game.company.finance.Cash;
        Host.Click(Sign + "btn_assignKiosk");
        Host.Click("Canvas/mainIntefrace/pnl_advert_kiosks/rows/[0]/btn_place");
        // Placing hands the advert's task object to the kiosk before any time passes.
        Assert.Same(adv.task, kiosk.task);
        Input.PressKey(KeyCode.Alpha4);
        // RunUntil reports whether the condition held within 600 frames. adv.Kiosk is tested
        // through Unity's implicit bool, which is false for a missing object.
        Assert.True(Play.RunUntil(() => adv.Kiosk, 600));
        Assert.Same(kiosk, adv.Kiosk);
        Assert.Same(adv, kiosk.marketing.AdvOutdoor.Single().adv);
        Assert.Equal("Small kiosk", Host.Find(Sign + "lbl_kioskName").GetComponent<Text>().text);
        Assert.False(Host.Find(Sign).transform.Find("btn_assignKiosk").gameObject.activeSelf);
        // Cash is checked with <= because other spending can lower it too, while the day 0
        // cash-out holds exactly the place price.
        Assert.True(game.company.finance.Cash <= cash - adv.PlacePrice);
        Assert.Equal(-adv.PlacePrice, game.company.finance.cashOuts.Single(c => c.type == CashOutTypes.Marketing).value[0]);

        Host.Click(Sign + "btn_zone_toggle");
        Assert.True(adv.attractionZone.activeSelf);
        Assert.Equal("Hide zone", Host.Find(Sign + "btn_zone_toggle/Text").GetComponent<Text>().text);

        Play.NextDay();
        // From day 1 the day price is charged both to the company's Marketing cash-out and to the
        // kiosk's Marketing expense history.
        Assert.Equal(-adv.DayPrice, game.company.finance.cashOuts.Single(c => c.type == CashOutTypes.Marketing).value[1]);
        Assert.Equal(adv.DayPrice, kiosk.finance.expenses.Single(e => e.type == ExpenceTypes.Marketing).history[1]);

        Host.Click(Sign + "btn_removeKiosk");
        Play.Run(1);
        // Removal clears both links, and the kiosk label falls back to "-".
        Assert.False(adv.Kiosk);
        Assert.Empty(kiosk.marketing.AdvOutdoor);
        Assert.Equal("-", Host.Find(Sign + "lbl_kioskName").GetComponent<Text>().text);
    }

    [Fact]
    public void AnAdvertCannotBeTakenWithoutTheCashForBothPrices()
    {
        Game game = Play.Scenario();
        OpenTab();
        Host.Click(Tab + "btn_promote");
        Host.Set(Tab + "promotePnl/sldr_budget", "10");
        // A campaign the cash cannot cover cannot start; a shorter one spends most of the cash.
        Host.Set(Tab + "promotePnl/sldr_duration", "30");
        Play.Run(20);
        // Thirty days at budget 10 exceed the cash, so the start button is disabled and clicking
        // it adds no campaign.
        Assert.False(Host.Find(Tab + "promotePnl/btn_startAdv").GetComponent<Button>().interactable);
        Host.Click(Tab + "promotePnl/btn_startAdv");
        Assert.Empty(game.company.kiosks.all[0].marketing.campaigns);
        Host.Set(Tab + "promotePnl/sldr_duration", "2");
        Play.Run(20);
        Host.Click(Tab + "promotePnl/btn_startAdv");
        Play.Run(1);
        AdvOutdoor dear = game.allAdverts[2], cheap = game.allAdverts[0];
        // After the two-day campaign, cash covers the first advert's place price plus day price
        // but is short of the third's. Only billboard1 can then be taken.
        Assert.InRange(game.company.finance.Cash, cheap.DayPrice + cheap.PlacePrice, dear.DayPrice + dear.PlacePrice - 1);
        Assert.False(Host.Find("Canvas/mainIntefrace/adverts/billboard3/btn_assignKiosk").GetComponent<Button>().interactable);
        Assert.True(Host.Find(Sign + "btn_assignKiosk").GetComponent<Button>().interactable);
    }

    [Fact]
    public void PassersByOfAnAdvertSeeItsKioskAndCountPerDay()
    {
        Game game = Play.Scenario();
        Kiosk kiosk = game.company.kiosks.all[0];
        AdvOutdoor adv = game.allAdverts[1];
        // The advert is placed directly through the company, without the billboard panel.
        game.company.PlaceAdvert(kiosk, adv);
        Input.PressKey(KeyCode.Alpha4);
        Customer passer = null;
        // The assignment inside the lambda keeps the first customer whose visited list has the
        // advert. The c && check skips destroyed customers.
        Assert.True(Play.RunUntil(() => (passer = game.customers.FirstOrDefault(c => c && c.advVisitedToday.Contains(adv))) != null, 1500));
        int day = game.gametime.day;
        Assert.Contains(kiosk, passer.kiosksVisitedToday);
        Assert.True(adv.customersPass[day] >= 1);
        // Each passer of the advert is expected to count for its kiosk too, so the kiosk's daily
        // figure is at least the advert's.
        Assert.True(kiosk.marketing.customersPass[day] >= adv.customersPass[day]);
        // The billboard's weekly label is the sum over all of the advert's daily slots.
        Assert.Equal(adv.customersPass.Sum().ToString(), Host.Find("Canvas/mainIntefrace/adverts/billboard2/lbl_CustomersPassWeek").GetComponent<Text>().text);
    }

    [Fact]
    public void RecognitionIsForgottenDayByDayDownToFivePercent()
    {
        Game game = Play.Scenario();
        Kiosk kiosk = game.company.kiosks.all[0];
        KioskMarketing.KioskMarketingCustomerType student = TypeAt(kiosk, "Student"), tourist = TypeAt(kiosk, "Tourist");
        int students = student.recognitionAmount;
        Assert.Equal(100, students);
        Assert.Equal(40, tourist.recognitionAmount);
        Play.NextDay();
        // One day forgets 12000 divided by the type's kioskForgetTicks, using integer division.
        // The tourist, shown at 5% on the kiosk tab, stays at 40.
        Assert.Equal(students - 12000 / student.baseCustomer.kioskForgetTicks, student.recognitionAmount);
        Assert.Equal(40, tourist.recognitionAmount);
    }

    [Fact]
    public void HighlightClientsOutlinesTheCustomersWhoKnowTheKiosk()
    {
        Game game = Play.Scenario();
        Kiosk kiosk = game.company.kiosks.all[0];
        Input.PressKey(KeyCode.Alpha4);
        // The run waits until some customers know the kiosk and some do not, so the outline check
        // covers both outcomes.
        Assert.True(Play.RunUntil(() => game.customers.Any(c => c && c.kiosksKnown.Contains(kiosk)) && game.customers.Any(c => c && !c.kiosksKnown.Contains(kiosk)), 2000));
        // Pausing keeps the customer set still between the toggle and the checks.
        Host.Click("Canvas/mainIntefrace/pnl_time/btn_pause");
        OpenTab();
        Host.Click(Tab + "btn_customersToggle");
        Play.Run(1);
        Assert.Same(kiosk, game.kioskKnown);
        Assert.Equal("Unhighlight clients", Host.Find(Tab + "btn_customersToggle/Text").GetComponent<Text>().text);
        foreach (Customer c in game.customers)
            Assert.Equal(c.kiosksKnown.Contains(kiosk), c.GetComponent<CustomerMouse>().outline.enabled);

        // Toggling again clears game.kioskKnown and turns every outline off.
        Host.Click(Tab + "btn_customersToggle");
        Play.Run(1);
        Assert.Null(game.kioskKnown);
        Assert.All(game.customers, c => Assert.False(c.GetComponent<CustomerMouse>().outline.enabled));
    }

    [Fact]
    public void TheOpinionKeepsItsFractionOverASaveAndLoad()
    {
        Game game = Play.Scenario();
        KioskMarketing.KioskMarketingCustomerType student = TypeAt(game.company.kiosks.all[0], "Student");
        // The fraction is set before a day passes, and Attraction is read after the day so it
        // reflects that opinion.
        student.opinion = 60.5f;
        Play.NextDay();
        int attraction = student.Attraction;
        Play.Reload();
        // After Reload the type is looked up again in the reloaded game through Game.gameGlobal.
        student = TypeAt(Game.gameGlobal.company.kiosks.all[0], "Student");
        Assert.Equal(60.5f, student.opinion);
        Assert.Equal(attraction, student.Attraction);
    }
}
