/*
 * Drives a fresh game through the Host and Play helpers by pressing keys, clicking buttons and
 * setting the time slider. It then reads labels, panels and the game's own state to check the
 * clock and its speeds, the end of each workday, the night, the week rollover, the bank's
 * bankruptcy notices and the message list. Most checks follow an action with Play.Run frames,
 * because the game reacts in its frame messages, while a few read state right after a click. The
 * clock advances in steps of three game seconds, so an hour is 1200 ticks and a day 28800.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The clock, the speeds, the end of the day, the night, the week, the bank's notices and the messages.</summary>
public class ClockTests
{
    const string Clock = "Canvas/mainIntefrace/pnl_time/";
    const string EndDay = "Canvas/mainIntefrace/pnl_endDay/";
    const string Messages = "Canvas/mainIntefrace/pnl_messages/rows";

    static string Label(string path) { return Host.Find(path).GetComponent<Text>().text; }
    /// <summary>
    /// Seconds since midnight. For example, 06:50:00 gives (6 × 60 + 50) × 60 = 24600, so the
    /// difference of two readings on the same day is in game seconds.
    /// </summary>
    static int Seconds(gametime t) { return (t.hour * 60 + t.minute) * 60 + t.second; }
    /// <summary>
    /// Counts only rows whose own object is active, so hidden rows are left out of the count.
    /// </summary>
    static int Rows() { return Host.Find(Messages).transform.Cast<Transform>().Count(r => r.gameObject.activeSelf); }
    /// <summary>
    /// A panel counts as shown only when its anchoredPosition is exactly (15, 0); any other
    /// position counts as off screen.
    /// </summary>
    static bool OnScreen(Image panel) { return panel.rectTransform.anchoredPosition == new Vector2(15, 0); }
    static Pnl_endOfDay End(Game game) { return game.pnl_endDay.GetComponent<Pnl_endOfDay>(); }
    /// <summary>
    /// The z of the arrow's world rotation in degrees. eulerAngles wraps into 0 to 360, so the
    /// checks below test an upright arrow as near 0 or near 360.
    /// </summary>
    static float ArrowAngle() { return Host.Find(Clock + "arrow").transform.rotation.eulerAngles.z; }

    /// <summary>
    /// Input clears its pressed keys at the end of every Engine.Frame, so each key is pressed and
    /// one frame is run straight away, letting the game read it within that frame.
    /// </summary>
    static void Key(string key)
    {
        Input.PressKey(Input.ParseKey(key));
        Play.Run(1);
    }

    /// <summary>Buys the small kiosk with the whole starting cash, so the days after it end in overdraft.</summary>
    static void SpendAllCash()
    {
        Host.Click("Canvas/mainIntefrace/btn_kiosks");
        Host.Click("Canvas/pnl_kiosks/btn_shop");
        Play.Run(2);
        Host.Click("Canvas/pnl_kiosks/pnl_shop_kiosk/rows/Small_kiosk/btn_buy");
        Play.Run(2);
    }

    [Fact]
    public void TheClockAddsThreeSecondsAStepAndThePanelShowsIt()
    {
        Game game = Play.Scenario("Clockwork");
        gametime time = game.gametime;
        int tick = game.tick, seconds = Seconds(time);
        // The range allows one step either way around ten steps for 40 frames. Each step must add
        // exactly three seconds, so 10 steps move Seconds by 30.
        Play.Run(40);
        Assert.InRange(game.tick - tick, 9, 11);
        Assert.Equal(3 * (game.tick - tick), Seconds(time) - seconds);

        // From 06:50 at speed 8, eight steps a frame roll the seconds, the minutes and the hour.
        Host.Set(Clock + "sldrTime", "41");
        // 41 slider steps of ten minutes are 410 minutes. Then 40 frames of eight three-second
        // steps add about 960 s, so the clock ends near 07:06, inside the hour and minute ranges
        // checked.
        Key("4");
        Play.Run(40);
        Assert.Equal(7, time.hour);
        Assert.InRange(time.minute, 1, 59);
        Assert.InRange(time.second, 0, 57);
        Assert.Equal("1", Label(Clock + "lblWeek"));
        Assert.Equal("Mon", Label(Clock + "lblDay"));
        Assert.Equal(Helpers.ToHourMin(game.tick), Label(Clock + "lblTime"));
        Assert.StartsWith("07:", Label(Clock + "lblTime"));
        Assert.Equal("Early morning", Label(Clock + "lblStage"));
        Assert.Equal("Clockwork", Label(Clock + "lblCompanyName"));
        Assert.Equal("Uncle Joe Challenge", Label(Clock + "lblScenarioName"));
    }

    [Fact]
    public void KeysAndSpeedButtonsSetTheSpeedAndTheButtonShowsIt()
    {
        Play.Scenario();
        foreach (var (key, speed) in new[] { ("2", 1f), ("3", 4f), ("4", 8f), ("1", 0.25f) })
        {
            Key(key);
            Assert.Equal(speed, Time.timeScale);
        }
        // Each button must set its speed, turn its own image green and turn the other two white.
        // btn_pause is not in the colour list, so after pausing all three images are white.
        foreach (var (button, speed) in new[] { ("btn_pause", 0f), ("btn_fast", 1f), ("btn_faster", 4f), ("btn_normal", 0.25f) })
        {
            Play.Run(5);
            Host.Click(Clock + button);
            Play.Run(5);
            Assert.Equal(speed, Time.timeScale);
            foreach (string other in new[] { "btn_normal", "btn_fast", "btn_faster" })
                Assert.Equal(other == button ? Color.green : Color.white, Host.Find(Clock + other).GetComponent<Image>().color);
        }

        // Time stopped at the end of the day: the keys do nothing.
        Host.Click(Clock + "btnEndWorkday");
        Key("4");
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TheTimeSliderMovesTheClockAndTheGameTimeInTenMinuteSteps()
    {
        Game game = Play.Scenario();
        // The slider counts ten-minute steps: 82 is 820 minutes, 13:40. The 23:50 expected for 500
        // is step 143, the last one. 54 is 540 minutes, 09:00.
        Host.Set(Clock + "sldrTime", "82");
        Play.Run(1);
        Assert.Equal((13, 40), (game.gametime.hour, game.gametime.minute));
        Assert.Equal("13:40", Label(Clock + "lblTime"));
        Assert.Equal("Lunch", Label(Clock + "lblStage"));

        // Past the end of the scale it stops at the last step; back down it goes back in time.
        Host.Set(Clock + "sldrTime", "500");
        Play.Run(1);
        Assert.Equal("23:50", Label(Clock + "lblTime"));
        Assert.Equal("Night", Label(Clock + "lblStage"));
        Host.Set(Clock + "sldrTime", "54");
        Play.Run(1);
        Assert.Equal("09:00", Label(Clock + "lblTime"));
        Assert.Equal("Begin workday", Label(Clock + "lblStage"));

        // The end of the day then lands on 20:00 of the clock and of the game time alike.
        Host.Click(Clock + "btnEndWorkday");
        Play.Run(1);
        Assert.Equal("20:00", Label(Clock + "lblTime"));
    }

    [Fact]
    public void AtTwentyTheDayEndsByItselfAndThePanelShowsTheDay()
    {
        Game game = Play.Scenario();
        // 119 steps put the clock at 19:50. At speed 8 the 30 frames would add about 30 × 8 × 3 =
        // 720 s, twelve minutes, so the clock must hold at exactly 20:00:00 instead of running on
        // to about 20:02.
        Host.Set(Clock + "sldrTime", "119");
        Key("4");
        Play.Run(30);
        Assert.Equal((20, 0, 0), (game.gametime.hour, game.gametime.minute, game.gametime.second));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(game.gametime.timeStopped);
        Assert.True(OnScreen(game.pnl_endDay));
        Assert.Empty(game.customers);
        Assert.Equal(0, GameObject.Find("NPC/walk").transform.childCount);
        Assert.Equal("20:00", Label(Clock + "lblTime"));
        // The expected text ends with a space and a CRLF, and the comparison is exact.
        Assert.Equal("End of Monday (week #1) \r\n", Label(EndDay + "lbl_dayInfo"));
        Assert.Equal(game.company.finance.netTotal[0].ToMoney(), Label(EndDay + "lbl_day"));
        Assert.Equal(game.company.finance.netWeek[1].ToMoney(), Label(EndDay + "lbl_week"));
        Assert.Equal(game.company.finance.liabilities[3].value[1].ToMoney(), Label(EndDay + "lbl_profitloss"));
        Assert.Equal("none", Label(EndDay + "lbl_bankruptcy"));
        Assert.Equal("13", Label(EndDay + "kpi/lbl_daysLeft"));
        Assert.False(End(game).bankrupt.activeSelf);
    }

    [Fact]
    public void TheEndOfDayButtonJumpsToExactlyTwentyAndTheChallengeEndsOnDayThirteen()
    {
        Game game = Play.Scenario();
        Play.NextDay();
        Host.Click(Clock + "btnEndWorkday");
        Play.Run(1);
        // One day is 28800 ticks (24 × 1200), so Tuesday 20:00 is tick 28800 + 20 × 1200 = 52800,
        // reached after a single frame.
        Assert.Equal(28800 + 20 * 1200, game.tick);
        Assert.Equal("20:00", Label(Clock + "lblTime"));
        Assert.Equal("End of Tuesday (week #1) \r\n", Label(EndDay + "lbl_dayInfo"));
        Assert.Equal("12", Label(EndDay + "kpi/lbl_daysLeft"));
        Assert.False(End(game).gameEnd.activeSelf);

        // Setting daysFromStart to 12 makes the following day the one whose end shows 0 days left
        // and the gameEnd object.
        game.gametime.daysFromStart = 12;
        Play.NextDay();
        Host.Click(Clock + "btnEndWorkday");
        Play.Run(1);
        Assert.Equal("0", Label(EndDay + "kpi/lbl_daysLeft"));
        Assert.True(Host.Find(EndDay + "gameEnd").activeSelf);
    }

    [Fact]
    public void TheSandboxEndOfDayHasNoChallengeParts()
    {
        Game game = Play.Start();
        Host.Click(Play.NewGame + "sandbox/btn_start");
        Play.Run(5);
        Host.Click(Clock + "btnEndWorkday");
        Play.Run(1);
        Assert.True(OnScreen(game.pnl_endDay));
        Assert.False(End(game).kpi.activeSelf);
        Assert.Equal("-", End(game).lbl_rating.text);
        Assert.Equal("-", End(game).lbl_daysLeft.text);
        Assert.False(End(game).gameEnd.activeSelf);
        Play.NextDay();
        Assert.Equal(1, game.gametime.day);
    }

    [Fact]
    public void TheNightHoldsTheTimeTurnsTheArrowAndWakesOnTheNextMorning()
    {
        Game game = Play.Scenario();
        Host.Click(Clock + "btnEndWorkday");
        int tick = game.tick;
        // The click alone moves the panel off screen; the frames that follow run the night.
        Host.Click(EndDay + "btn_nextDay");
        Assert.False(OnScreen(game.pnl_endDay));
        Play.Run(20);
        GameObject overlay = GameObject.Find("Canvas/mainIntefrace/overlay");
        Assert.NotNull(overlay);
        // After 20 frames of night the overlay is at alpha 0.8, the tick has not moved and the
        // arrow is turned away from upright.
        Assert.Equal(0.8f, overlay.GetComponent<Image>().color.a);
        Assert.Equal(tick, game.tick);
        Assert.InRange(ArrowAngle(), 1f, 359f);

        // With 80 more frames, 100 in all, the morning is reached; the other tests run 100 frames
        // after btn_nextDay to get past the night.
        Play.Run(80);
        Assert.Null(GameObject.Find("Canvas/mainIntefrace/overlay"));
        Assert.True(ArrowAngle() < 0.01f || ArrowAngle() > 359.99f);
        Assert.Equal((1, 1, 6, 0), (game.gametime.day, game.gametime.daysFromStart, game.gametime.hour, game.gametime.minute));
        // 06:00 of the second day is tick 28800 + 6 × 1200 = 36000; the ten-tick margin allows the
        // few steps that run after waking.
        Assert.InRange(game.tick, 28800 + 7200, 28800 + 7210);
        Assert.Equal(0.25f, Time.timeScale);
        Assert.False(game.gametime.timeStopped);
        Assert.Equal("Tue", Label(Clock + "lblDay"));
    }

    [Fact]
    public void AfterSundayTheWeekRollsOverAndABankNoticeQuotesTheCarriedDebt()
    {
        Game game = Play.Scenario();
        CompanyFinance f = game.company.finance;
        int weeks = game.company.finance.netWeek.Count;
        Play.NextDay();
        Assert.Equal(f.cash[0] + f.cashIn[1] + f.cashOut[1], f.cash[1]);
        for (int i = 1; i < 5; i++) Play.NextDay();
        Assert.Equal("Sat", Label(Clock + "lblDay"));

        // Saturday: new applicants are drawn until the cash is almost gone, so Sunday ends in overdraft.
        while (game.company.finance.Cash >= 10000)
        {
            Host.Click("Canvas/mainIntefrace/pnl_shop_employee/btn_moreResume");
            Play.Run(1);
        }
        Play.NextDay();
        Assert.Equal(0, game.company.bankruptcyLvl);
        Host.Click(Clock + "btnEndWorkday");
        // The level rises at the click itself, before any frame runs.
        Assert.Equal(1, game.company.bankruptcyLvl);
        // Sunday is day index 6, read before the rollover zeroes days 1 to 6.
        int closing = f.cash[6];
        Host.Click(EndDay + "btn_nextDay");
        Play.Run(100);

        Assert.Equal((2, 0, 7), (game.gametime.week, game.gametime.day, game.gametime.daysFromStart));
        Assert.Equal("2", Label(Clock + "lblWeek"));
        Assert.Equal("Mon", Label(Clock + "lblDay"));
        Assert.Equal(weeks + 1, game.company.finance.netWeek.Count);
        Assert.All(Enumerable.Range(1, 6), d => Assert.Equal(0, game.company.finance.cash[d]));
        Assert.Equal(closing + f.cashIn[0] + f.cashOut[0], f.cash[0]);
        Assert.True(f.assets.All(a => a.value.Count > 2));
        Assert.Equal(6000 * 100, f.liabilities.First(l => l.type == LiabilitiesTypes.Capital).value[2]);
        Assert.Equal("-", Label("Canvas/mainIntefrace/pnl_finance/table/cash/lbl_day1"));
        Game.Message notice = game.messages.Single(m => m.from == "Bank");
        Assert.Equal("Bankruptcy moderate risk notice", notice.shortText);
        Assert.Contains("a debt of " + game.company.finance.cash[0].ToMoney() + "(an overdraft)", notice.text);
        Assert.StartsWith("-$", game.company.finance.cash[0].ToMoney());
    }

    [Fact]
    public void EachDayInOverdraftRaisesTheBankruptcyLevelWithTheBanksNoticeAndCashBackLowersIt()
    {
        Game game = Play.Scenario();
        SpendAllCash();
        Play.NextDay();
        Assert.Equal(0, game.company.bankruptcyLvl);
        Assert.DoesNotContain(game.messages, m => m.from == "Bank");

        string[] notices = { "Bankruptcy moderate risk notice", "Bankruptcy high risk notice", "Pre-bankruptcy notice" };
        string[] levels = { "moderate", "high", "pre-bankruptcy" };
        // Each pass ends a day in overdraft. The level climbs 1, 2, 3 with its matching label, and
        // the next morning's bank notice quotes the debt read at that day's end. Only the
        // pre-bankruptcy notice has ugrency 1.
        for (int level = 1; level <= 3; level++)
        {
            Host.Click(Clock + "btnEndWorkday");
            Play.Run(1);
            Assert.Equal(level, game.company.bankruptcyLvl);
            Assert.Equal(levels[level - 1], Label(EndDay + "lbl_bankruptcy"));
            int debt = game.company.finance.Cash;
            Host.Click(EndDay + "btn_nextDay");
            Play.Run(100);
            Game.Message notice = game.messages.Last(m => m.from == "Bank");
            Assert.Equal(notices[level - 1], notice.shortText);
            Assert.Equal(level == 3 ? 1 : 2, notice.ugrency);
            Assert.Contains("a debt of " + debt.ToMoney() + "(an overdraft)", notice.text);
        }
        Host.Click(Clock + "btnEndWorkday");
        Play.Run(1);
        // A fourth day in overdraft gives level 4 and shows the bankrupt object.
        Assert.Equal(4, game.company.bankruptcyLvl);
        Assert.True(Host.Find(EndDay + "bankrupt").activeSelf);
        Host.Click(EndDay + "btn_nextDay");
        Play.Run(100);

        // Two loans bring the cash back above zero: the level goes down a step and the bank sends nothing.
        Host.Click("Canvas/mainIntefrace/pnl_finance/credits/btn_increase");
        Host.Click("Canvas/mainIntefrace/pnl_finance/credits/btn_increase");
        Host.Click(Clock + "btnEndWorkday");
        Play.Run(1);
        Assert.True(game.company.finance.Cash >= 0);
        Assert.Equal(3, game.company.bankruptcyLvl);
        Assert.Equal(3, game.messages.Count(m => m.from == "Bank"));
    }

    [Fact]
    public void MessagesAreListedOpenInTheirPanelAndCloseFromTheList()
    {
        Game game = Play.Scenario();
        Assert.Equal(1, Rows());
        Assert.Equal("Tom H.", Label(Messages + "/[0]/lbl_from"));
        Assert.Equal("You asked for advice", Label(Messages + "/[0]/lbl_subject"));

        // Opening the same message twice gives one panel; closing it there closes the message too.
        Host.Click(Messages + "/[0]/btn_open");
        Host.Click(Messages + "/[0]/btn_open");
        Play.Run(1);
        Transform panels = Host.Find("Canvas/mainIntefrace/pnlsHolder").transform;
        Assert.Equal(1, panels.childCount);
        Assert.Equal("Tom H.", Label("Canvas/mainIntefrace/pnlsHolder/[0]/lbl_from"));
        Assert.StartsWith("Hi there!", Label("Canvas/mainIntefrace/pnlsHolder/[0]/lbl_fulltext"));
        Host.Click("Canvas/mainIntefrace/pnlsHolder/[0]/btn_close");
        Play.Run(5);
        Assert.Equal(0, panels.childCount);
        Assert.Equal(0, Rows());
        Assert.True(game.messages.Single().closed);
    }

    [Fact]
    public void MessagesClosedWhileTimeIsStoppedLeaveTheList()
    {
        Game game = Play.Scenario();
        // A second message joins the opening one, so two rows are active after two frames.
        game.addMessage("Bank", "Notice", "Pay up.", 1);
        Play.Run(2);
        Assert.Equal(2, Rows());
        // With time stopped by the end of the day, each close still removes its row within two
        // frames: 2 rows, then 1, then 0.
        Host.Click(Clock + "btnEndWorkday");
        Host.Click(Messages + "/[0]/btn_close");
        Play.Run(2);
        Assert.Equal(1, Rows());
        Host.Click(Messages + "/[0]/btn_close");
        Play.Run(2);
        Assert.Equal(0, Rows());
    }
}
