/*
 * Drives a sandbox game with the competitor toggle on or off. It checks that the competitor
 * company gets one linked kiosk, sells into its own finance, and pays its own daily costs. It also
 * checks that the competitor rolls weekly nets and survives a save and reload. Every test builds
 * its game through Sandbox. The tests read day-indexed finance arrays, where index 0 is the start
 * day and index 1 the day after.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The competitor company of a sandbox game: shown, selling into its own books, through days and weeks, and hidden.</summary>
public class CompetitorTests
{
    static Game Sandbox(bool competitor, int seed = 1)
    {
        Game game = Play.Start(seed);
        // The toggle is written as the string "true" or "false" and must be set before btn_start
        // is clicked so the new game is built with it. Five frames then let the game set itself
        // up.
        Host.Set(Play.NewGame + "sandbox/tgl_competitior", competitor ? "true" : "false");
        Host.Click(Play.NewGame + "sandbox/btn_start");
        Play.Run(5);
        return game;
    }

    /// <summary>
    /// Returns the given day's value from the first cash-out row of the given type. First throws if
    /// no row has that type, which fails the test.
    /// </summary>
    static int Out(CompanyFinance f, CashOutTypes type, int day) { return f.cashOuts.First(c => c.type == type).value[day]; }

    [Fact]
    public void WithTheToggleOnTheCompetitorKioskServesCustomersIntoItsOwnBooks()
    {
        Game game = Sandbox(true);
        Kiosk kiosk = game.competitor.kiosks.all.Single();
        Assert.True(game.competitiors.activeInHierarchy);
        Assert.Contains(kiosk, game.allKiosks);
        Assert.Same(kiosk, kiosk.Lot.Kiosk);
        Assert.Same(kiosk, kiosk.barista.Kiosk);
        Assert.Same(kiosk, kiosk.coffeemachine.kiosk);

        Host.Click("Canvas/mainIntefrace/pnl_time/btn_faster");
        // Speeds time up once, then runs 25-frame steps, at most 40 of them (1,000 frames),
        // stopping at the first frame the kiosk's day-0 income is non-zero.
        for (int i = 0; i < 40 && kiosk.finance.totalIncome[0] == 0; i++) Play.Run(25);
        int sold = kiosk.finance.totalIncome[0];
        Assert.True(sold > 0);
        Assert.True(kiosk.marketing.customersInterest[0] > 0);
        // The sale must land in the competitor's first cash-in row and leave the player's at zero,
        // showing the kiosk books into its owning company.
        Assert.Equal(sold, game.competitor.finance.cashIns[0].value[0]);
        Assert.Equal(0, game.company.finance.cashIns[0].value[0]);
    }

    [Fact]
    public void DaysAndWeeksRollTheCompetitorsBooks()
    {
        Game game = Sandbox(true);
        int ops = game.company.finance.operations.Count;
        Play.NextDay();
        Assert.Equal(1, game.gametime.daysFromStart);
        // The competitor pays its own rent and barista; the player, with nothing yet, pays nothing.
        Assert.Equal(-4000, Out(game.competitor.finance, CashOutTypes.Rent, 1));
        Assert.True(Out(game.competitor.finance, CashOutTypes.Salary, 1) < 0);
        Assert.Equal(0, game.company.finance.cashOut[1]);
        // Each pays its (nil) loan interest into its own list.
        Assert.Equal(game.competitor, game.competitor.finance.company);
        Assert.Contains("<color=red>Loans:0</color>\r\n", game.competitor.finance.operations);
        // Skip(ops) counts only operations added by this day change, so exactly one loan-interest
        // line must appear for the player.
        Assert.Single(game.company.finance.operations.Skip(ops), o => o == "<color=red>Loans:0</color>\r\n");
        int weeks = game.competitor.finance.netWeek.Count;
        // Six more days make seven from the start, which must reach week 2 and add exactly one
        // weekly net entry.
        for (int d = 1; d < 7; d++) Play.NextDay();
        Assert.Equal(2, game.gametime.week);
        Assert.Equal(weeks + 1, game.competitor.finance.netWeek.Count);
    }

    [Fact]
    public void ASavedGameComesBackWithTheCompetitorAndItsBooksInALaterWeek()
    {
        Game played = Sandbox(true);
        for (int d = 0; d < 8; d++) Play.NextDay();
        // Rent for day index 1 is captured before the reload so it can be compared with the
        // restored books.
        int weeks = played.competitor.finance.netWeek.Count, rent = Out(played.competitor.finance, CashOutTypes.Rent, 1);
        Game game = Play.Reload();
        Assert.True(game.haveCompetitior);
        Assert.True(game.competitiors.activeInHierarchy);
        Assert.Contains(game.competitor.kiosks.all.Single(), game.allKiosks);
        Play.Run(20);
        // After 20 frames the reloaded game must hold one more weekly net entry than the saved
        // one, so the weekly history has to come back from the save.
        Assert.Equal(weeks + 1, game.competitor.finance.netWeek.Count);
        Assert.Equal(rent, Out(game.competitor.finance, CashOutTypes.Rent, 1));
    }

    [Fact]
    public void WithTheToggleOffTheCompetitorStaysHiddenAndOutOfTheGame()
    {
        Game game = Sandbox(false);
        Assert.False(game.haveCompetitior);
        Assert.False(game.competitiors.activeInHierarchy);
        Assert.Empty(game.competitor.kiosks.all);
        // The competitor company object still exists with the toggle off; it owns no kiosks, so
        // none of the game's kiosks belong to it.
        Assert.DoesNotContain(game.allKiosks, k => k.company == game.competitor);
        Play.NextDay();
        Assert.Equal(0, game.company.finance.cashOut[1]);
        Assert.Equal(0, game.competitor.finance.cashOut[1]);
    }
}
