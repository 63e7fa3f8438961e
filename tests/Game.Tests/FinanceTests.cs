/*
 * Checks the player company's books as the finance panel and bottom bar show them: cash flow,
 * profit and loss, balance sheet, loans and interest, the two graphs, and the hover of recent
 * operations. Every test starts from PlayedMorning, then compares labels with the CompanyFinance
 * arrays through Helpers.ToMoney. Money is held in hundredths, so 100000 shows as "$1,000".
 * Cash-flow arrays use index 0 for the start day. Balance-sheet arrays are shifted by one, so
 * their day0 column reads index 1.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Finance: the books, loans, graphs, bottom bar and balance hover.</summary>
public class FinanceTests
{
    const string Hud = "Canvas/mainIntefrace/";
    const string Books = Hud + "pnl_finance/";
    const string Credits = Books + "credits/";

    /// <summary>
    /// Read a label's text and whether a button can be clicked, each by host path.
    /// </summary>
    static string Label(string path) { return Host.Find(path).GetComponent<Text>().text; }
    static bool Enabled(string path) { return Host.Find(path).GetComponent<Button>().interactable; }

    /// <summary>A scenario game with three coffees sold, played an hour on at the fastest speed, the books open.</summary>
    static Game PlayedMorning()
    {
        Game game = Play.Scenario();
        // Three sales of 1250 booked straight into the first kiosk give day 0 a sale cash-in of
        // 3750.
        for (int i = 0; i < 3; i++) game.company.kiosks.all[0].finance.Profit(1250, ProfitTypes.CoffeeSale);
        Input.PressKey(KeyCode.Alpha4);
        Play.Run(160);
        Host.Click(Hud + "bottomMenu/btn_finance");
        Play.Run(1);
        return game;
    }

    [Fact]
    public void TheBooksFillFromTheDaysSalesAndCosts()
    {
        Game game = PlayedMorning();
        CompanyFinance f = game.company.finance;
        Assert.Equal(3750, f.cashIns[0].value[0]);
        Assert.True(f.cashOuts.First(c => c.type == CashOutTypes.Salary).value[0] < 0, "no wages paid");

        // Cash flow: the day's cash, in, out and flow, the future days empty, the week totals in their rows.
        Assert.Equal(Helpers.ToMoney(f.cash[0], 0), Label(Books + "table/cash/lbl_day0"));
        Assert.Equal(Helpers.ToMoney(f.cashIns[0].value[0], 0), Label(Books + "table/Sale/lbl_day0"));
        Assert.Equal(Helpers.ToMoney(f.cashIn[0] + f.cashOut[0], 0), Label(Books + "table/cashFlow/lbl_day0"));
        // Day 1 has not happened yet, so its column shows a dash instead of zero.
        Assert.Equal("-", Label(Books + "table/cashFlow/lbl_day1"));
        Assert.Equal(Helpers.ToMoney(f.cashOut[0], 0), Label(Books + "table/cashOut/lbl_week"));

        // P/L: profits less expenses by type.
        Assert.Equal(Helpers.ToMoney(f.profitsTotal[0] - f.expencesTotal[0], 0), Label(Books + "table_profitloss/net/lbl_day0"));
        // profitsTotal must equal the sum of every profit row for the day.
        Assert.Equal(f.profits.Sum(p => p.value[0]), f.profitsTotal[0]);
        Assert.Equal(Helpers.ToMoney(f.expences.First(e => e.type == ExpenceTypes.Salary).value[0], 0), Label(Books + "table_profitloss/Salary/lbl_day0"));

        // Balance sheet: assets with the cash, liabilities with the capital and the P/L, change against week 0.
        Assert.Equal(Helpers.ToMoney(f.cash[0], 0), Label(Books + "table_assets/Cash/lbl_day0"));
        // The assets total for the day0 column comes from index 1, matching the one-step shift of
        // the balance-sheet arrays.
        Assert.Equal(Helpers.ToMoney(f.assetsTotal[1], 0), Label(Books + "table_assets/assets/lbl_day0"));
        Assert.Equal(Helpers.ToMoney(f.netTotal[0], 0), Label(Books + "table_liabilities/ProfitLoss/lbl_day0"));
        Assert.Equal("$6,000", Label(Books + "table_liabilities/Capital/lbl_day1"));
    }

    [Fact]
    public void ALoanAddsCashAndPaysItsFirstInterestAndIsLimited()
    {
        Game game = PlayedMorning();
        CompanyFinance f = game.company.finance;
        int cash = f.Cash;
        // With no loan, the repay button starts disabled.
        Assert.False(Enabled(Credits + "btn_decrease"));

        Host.Click(Credits + "btn_increase");
        Play.Run(1);
        Assert.Equal(100000, f.currentLoan);
        // Each increase borrows 100000 and charges its first interest of 2000 (2%) at once, so
        // cash rises by 98000.
        Assert.Equal(cash + 100000 - 2000, f.Cash);
        Assert.Equal(100000, f.cashIns.First(c => c.type == CashInTypes.Loan).value[0]);
        Assert.Equal(100000, f.liabilities.First(l => l.type == LiabilitiesTypes.Loan).value[1]);
        Assert.Equal(2000, game.company.office.expences.First(e => e.type == ExpenceTypes.Loans).value[0]);
        Assert.Equal("$1,000", Label(Credits + "lbl_currentLoan"));

        // Up to the limit: the kiosks and lots rounded down to whole 100,000s; a click past it does nothing.
        while (f.currentLoan < f.maxLoan) { Host.Click(Credits + "btn_increase"); Play.Run(1); }
        Assert.False(Enabled(Credits + "btn_increase"));
        int loan = f.currentLoan;
        // A click on the disabled button changes nothing, checked without running a frame.
        Host.Click(Credits + "btn_increase");
        Assert.Equal(loan, f.currentLoan);

        cash = f.Cash;
        // Repaying takes exactly 100000 out of cash and out of the loan liability; no interest is
        // given back.
        Host.Click(Credits + "btn_decrease");
        Play.Run(1);
        Assert.Equal(loan - 100000, f.currentLoan);
        Assert.Equal(cash - 100000, f.Cash);
        Assert.Equal(loan - 100000, f.liabilities.First(l => l.type == LiabilitiesTypes.Loan).value[1]);

        // With a loan but too little cash to pay 100,000 back.
        f.cash[0] = 99999;
        Play.Run(1);
        Assert.False(Enabled(Credits + "btn_decrease"));
    }

    [Fact]
    public void LoanInterestIsPaidEachDay()
    {
        Game game = PlayedMorning();
        CompanyFinance f = game.company.finance;
        Host.Click(Credits + "btn_increase");
        // Both clicks are made before any frame runs, leaving a loan of 200000.
        Host.Click(Credits + "btn_increase");
        Play.Run(1);
        Play.NextDay();
        Assert.Equal(1, game.gametime.day);
        // The next day's interest on 200000 is 4000, 2% like the first charge. It is booked as a
        // negative cash-out and a positive office expense, and shown as "-$40".
        Assert.Equal(-4000, f.cashOuts.First(c => c.type == CashOutTypes.Loans).value[1]);
        Assert.Equal(4000, game.company.office.expences.First(e => e.type == ExpenceTypes.Loans).value[1]);
        Assert.Equal("-$40", Label(Books + "table/Loans/lbl_day1"));
    }

    [Fact]
    public void TheGraphsDrawTheDaysBarsAndTheirScale()
    {
        Game game = PlayedMorning();
        CompanyFinance f = game.company.finance;
        Graph balance = Host.Find(Books + "graphBalance").GetComponent<Graph>();
        Graph net = Host.Find(Books + "graphProfitLoss").GetComponent<Graph>();
        Assert.Equal(f.cash[0], balance.values[0]);
        Assert.Equal(f.netTotal[0], net.values[0]);

        // Day 0's bar starts at x 2: green for the positive balance, with the scale rounded up ("$3K" for $2,4xx).
        Assert.True(f.cash[0] > 200000 && f.cash[0] < 300000);
        Assert.Equal(Color.green, balance.tex.GetPixel(2, 1));
        Assert.Equal("$3K", Label(Books + "graphBalance/lbl_max_y"));

        // A loss is drawn red below the middle line; day 1 has no bar yet.
        game.company.office.AddExpence(-f.netTotal[0] + 5000, ExpenceTypes.Other);
        Play.Run(2);
        Assert.True(net.values[0] < 0);
        // Row 31 is the middle line. The loss bar at x 2 is red, while x 9, where day 1's bar
        // would go, still shows the dark grey background.
        Assert.Equal(Color.red, net.tex.GetPixel(2, 31));
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f, 1f), net.tex.GetPixel(9, 31));
    }

    [Fact]
    public void TheBottomBarShowsCashOrOverdraftTheNetsAndThePoints()
    {
        Game game = PlayedMorning();
        CompanyFinance f = game.company.finance;
        Assert.Equal(Helpers.ToMoney(f.cash[0], 0), Label(Hud + "bottomMenu/lbl_balance"));
        Assert.Equal("Cash:", Label(Hud + "bottomMenu/lbl_balanceName"));
        Assert.Equal(Helpers.ToMoney(f.netTotal[0], 0), Label(Hud + "bottomMenu/labelDay"));
        Assert.Equal(Helpers.ToMoney(f.netWeek[1], 0), Label(Hud + "bottomMenu/labelWeek"));
        office o = game.company.office;
        // Business points read as current/maximum from the office.
        Assert.Equal(o.businessPoints + "/" + o.maxBusinessPoints, Label(Hud + "bottomMenu/lbl_operationPoints"));

        // Paying out the whole cash plus 500 leaves a balance of -500, which the bar labels
        // Overdraft and shows as "-$5".
        f.AddCashOut(f.Cash + 500, CashOutTypes.Rent);
        Play.Run(1);
        Assert.Equal("Overdraft:", Label(Hud + "bottomMenu/lbl_balanceName"));
        Assert.Equal("-$5", Label(Hud + "bottomMenu/lbl_balance"));
    }

    [Fact]
    public void TheBalanceHoverListsTheLastFiveOperationsNewestFirst()
    {
        Game game = PlayedMorning();
        List<string> ops = game.company.finance.operations;
        // One more sale adds an operation before the hover is opened.
        game.company.kiosks.all[0].finance.Profit(990, ProfitTypes.DrinkSale);
        Host.Click(Hud + "bottomMenu/btn_balance");
        Play.Run(1);
        Text label = Host.Find(Hud + "bottomMenu/hover_balance/lblLastOperations").GetComponent<Text>();
        Assert.True(ops.Count > 5);
        // The label joins the last five entries from newest to oldest; with more than five in the
        // list, it is drawn at half alpha.
        Assert.Equal(string.Concat(Enumerable.Range(ops.Count - 5, 5).Reverse().Select(i => ops[i])), label.text);
        Assert.Equal(0.5f, label.color.a);

        // A loaded game with fewer operations shows them in full colour again.
        game.company.finance.operations = new List<string> { "a\r\n", "b\r\n" };
        // Replacing the list and running a frame shows the label is rebuilt from whichever list
        // the finance holds.
        Play.Run(1);
        Assert.Equal("b\r\na\r\n", label.text);
        Assert.Equal(1f, label.color.a);
    }

    [Fact]
    public void AfterALoadTheRowsStillShowTheirOwnBooks()
    {
        Game game = PlayedMorning();
        Host.Click(Credits + "btn_increase");
        Play.Run(1);
        // The loan is taken on day 0 and then a day passes, so the save holds the loan cash-in on
        // day 0 and its interest on day 1.
        Play.NextDay();

        game = Play.Reload();
        CompanyFinance f = game.company.finance;
        Assert.Equal(100000, f.currentLoan);
        // Rows are looked up by each entry's name, so after loading every row must show the value
        // of the entry with its own name.
        foreach (CompanyFinance.CashIn c in f.cashIns) Assert.Equal(Helpers.ToMoney(c.value[0], 0), Label(Books + "table/" + c.name + "/lbl_day0"));
        foreach (CompanyFinance.CashOut c in f.cashOuts) Assert.Equal(Helpers.ToMoney(c.value[1], 0), Label(Books + "table/" + c.name + "/lbl_day1"));
        // On the balance sheet the loan appears in the day0 column, read from the shifted index.
        Assert.Equal("$1,000", Label(Books + "table_liabilities/Loan/lbl_day0"));
    }
}
