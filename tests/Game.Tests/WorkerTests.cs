/*
 * Exercises the worker side of the game through its interface: applicants in the shop,
 * interviewing, bargaining, hiring and firing, kiosk assignment, level-ups, HR operations, daily
 * pay and rest, brewing statistics and the detail panels. Each test starts from Play.Scenario,
 * drives the UI with Host clicks, drags and value sets, then advances frames with Play.Run or days
 * with Play.NextDay before asserting on both the model and the label text. The helpers build scene
 * paths from the shared prefixes, so a renamed panel breaks every test that goes through them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Workers: applicants, interview, bargain, hire, fire, assign, skills, operations, the worker's day and the detail panels.</summary>
public class WorkerTests
{
    const string Hud = "Canvas/mainIntefrace/";
    const string Shop = Hud + "pnl_shop_employee/";
    const string Staff = Hud + "pnl_workers/";
    const string KioskPnl = Hud + "pnlsHolder/kiosk_pnl(Clone)/";

    /// <summary>The path of the active row of a list that shows this worker.</summary>
    static string Row(string panel, Worker worker)
    {
        // Only rows active in the hierarchy are counted, so the index is the worker's position
        // among visible rows, not among all children of the rows object.
        var active = Host.Find(panel + "rows").transform.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy).ToList();
        int i = active.FindIndex(t => t.GetComponent<pnl_baserow_worker>().worker == worker);
        // A missing worker fails the test here with the worker's name and the panel, rather than
        // later with an unrelated path error.
        if (i < 0) throw new ArgumentException(worker.fullname + " has no active row in " + panel);
        return panel + "rows/[" + i + "]/";
    }

    static string Text(string path) { return Host.Find(path).GetComponent<Text>().text; }
    static bool Enabled(string path) { return Host.Find(path).GetComponent<Button>().interactable; }
    /// <summary>
    /// Treats the ArgumentException from Host.Find as absence, so an inactive or missing object
    /// reads as not shown.
    /// </summary>
    static bool Shown(string path) { try { Host.Find(path); return true; } catch (ArgumentException) { return false; } }
    /// <summary>
    /// Single throws unless exactly one worker has this name, so these helpers fail if that worker
    /// has been fired or duplicated.
    /// </summary>
    static Worker Joe(Game game) { return game.company.workers.all.Single(w => w.fullname == "Joe Junior"); }
    static Worker Mary(Game game) { return game.company.workers.all.Single(w => w.fullname == "Mary Brown"); }

    static void Speed8()
    {
        // The single frame after the key press lets the new speed apply before the caller runs its
        // long stretches.
        Input.PressKey(Input.ParseKey("4"));
        Play.Run(1);
    }

    static void OpenShop()
    {
        Host.Click(Hud + "bottomMenu/btn_workers");
        Host.Click(Staff + "btn_shop");
        Play.Run(2);
    }

    /// <summary>Hires the first applicant in the shop.</summary>
    internal static Worker HireFirst()
    {
        OpenShop();
        // The worker is read before the click, because hiring removes the applicant's row and
        // shifts the rows that follow.
        Worker w = Host.Find(Shop + "rows/[0]").GetComponent<pnl_baserow_worker>().worker;
        Host.Click(Shop + "rows/[0]/btn_hire");
        Play.Run(2);
        return w;
    }

    static void OpenKioskWorkers()
    {
        Host.Click("company/kiosks/holder/[0]");
        Play.Run(2);
        Host.Click(KioskPnl + "tabs/btn_workers");
        Play.Run(2);
    }

    /// <summary>Assigns a worker as HR manager through the office.</summary>
    static void HrManager(Worker worker)
    {
        Host.Click(Hud + "bottomMenu/btn_office");
        Host.Click(Hud + "pnl_office/Pnl_manager_HR/assignManager");
        Play.Run(2);
        // Row looks the worker up in the picker by identity, so this works whatever order the
        // picker lists candidates in.
        Host.Click(Row(Hud + "pnl_pick_manager/", worker) + "btn_assign");
        Play.Run(3);
    }

    [Fact]
    public void FiveApplicantsAtStartAndOneMoreADayWhileFewerThanThree()
    {
        Game game = Play.Scenario();
        OpenShop();
        // The scenario opens with five applicants; three hires leave two, and one more arrives
        // only on the next day.
        Assert.Equal(5, Host.Find(Shop + "rows").transform.childCount);
        for (int i = 0; i < 3; i++) HireFirst();
        Assert.Equal(2, game.workersShop.employeeOffers.Length);
        Play.NextDay();
        Assert.Equal(3, game.workersShop.employeeOffers.Length);
        Assert.Equal(3, Host.Find(Shop + "rows").transform.childCount);
        Play.NextDay();
        // With three offers waiting, a new day adds none, so the count holds at three.
        Assert.Equal(3, game.workersShop.employeeOffers.Length);
    }

    [Fact]
    public void MoreResumesAddsAnApplicantForTenThousandUntilTheCashRunsOut()
    {
        Game game = Play.Scenario();
        OpenShop();
        // The label shows the price in dollars, while the Cash asserts below compare whole units
        // of the finance model.
        Assert.Equal("$100", Text(Shop + "btn_moreResume/lbl_moreResumeCost"));
        for (int i = 0; i < 25; i++)
        {
            Assert.True(Enabled(Shop + "btn_moreResume"));
            Host.Click(Shop + "btn_moreResume");
            Play.Run(1);
        }
        // Twenty-five purchases exhaust the cash exactly, so the scenario's starting cash is
        // twenty-five times one resume's price; five starting offers plus 25 gives 30.
        Assert.Equal(0, game.company.finance.Cash);
        Assert.Equal(30, game.workersShop.employeeOffers.Length);
        Assert.False(Enabled(Shop + "btn_moreResume"));
        // A click on the disabled button must not add an applicant or spend money.
        Host.Click(Shop + "btn_moreResume");
        Play.Run(1);
        Assert.Equal(30, game.workersShop.employeeOffers.Length);
    }

    [Fact]
    public void ApplicantsComeWithinTheirLevelWithOneSkillPerLevelAndNoLevelUpsLeft()
    {
        Game game = Play.Scenario();
        OpenShop();
        // Twenty frames give the shop time to fill in every applicant before the checks.
        Play.Run(20);
        foreach (Worker w in game.workersShop.employeeOffers)
        {
            Assert.InRange(w.level, 1, 4);
            // Experience lies at or above the cap of the level below and under the cap of the
            // worker's own level; for level 1 that is levelCap[0] up to levelCap[1]-1.
            Assert.InRange(w.exp, game.levelCap[w.level - 1], game.levelCap[w.level] - 1);
            // The three skill levels add up to the overall level, so a level 3 applicant has three
            // skill points spread across barista, manager and empathy.
            Assert.Equal(w.level, w.BaristaLvl + w.ManagerLvl + w.EmpathyLvl);
            Assert.Equal(0, w.lvlUps);
            Assert.Equal(ObjectBehaviour.Locations.shop, w.location);
        }
    }

    [Fact]
    public void InterviewThenBargainOnceThenHire()
    {
        Game game = Play.Scenario();
        OpenShop();
        string row = Shop + "rows/[0]/";
        Worker w = Host.Find(row).GetComponent<pnl_baserow_worker>().worker;
        int salary = w.Salary;
        // Bargaining stays locked until the interview has finished.
        Assert.False(Enabled(row + "btn_bargain"));

        Host.Click(row + "btn_interview");
        Play.Run(2);
        Assert.Equal("Interview worker", Text(row + "action/lbl_action_name"));
        Speed8();
        // The interview is a timed action, so it needs the raised speed and thirty frames to
        // complete.
        Play.Run(30);
        Assert.True(w.interviewed);
        Assert.False(Enabled(row + "btn_interview"));
        Assert.True(Enabled(row + "btn_bargain"));

        Host.Click(row + "btn_bargain");
        Play.Run(40);
        Assert.True(w.bargained);
        // One bargain lowers the salary by 4, and the button then locks so it cannot be used a
        // second time.
        Assert.Equal(salary - 4, w.Salary);
        Assert.False(Enabled(row + "btn_bargain"));

        Host.Click(row + "btn_hire");
        Play.Run(2);
        Assert.Contains(w, game.company.workers.all);
        Assert.DoesNotContain(w, game.workersShop.employeeOffers);
        Assert.Equal(ObjectBehaviour.Locations.usable, w.location);
        // A hired worker is moved under the company's worker holder and then has a row in the
        // staff list; Row throws if it does not.
        Assert.Equal(game.company.workers.holder.transform, w.transform.parent);
        Row(Staff, w);
    }

    [Fact]
    public void FireAsksForConfirmationAndOnlyFreeWorkersCanGo()
    {
        Game game = Play.Scenario();
        Worker w = HireFirst();
        // Joe starts out working the kiosk, so his fire button is disabled.
        Assert.False(Enabled(Row(Staff, Joe(game)) + "btn_fire"));

        string row = Row(Staff, w);
        Host.Click(row + "btn_fire");
        Assert.Equal("Fire worker", Text(row + "confirmation/lbl_confirmationText"));
        // Unconfirming leaves the worker employed; only the confirm button removes them.
        Host.Click(row + "confirmation/btn_unconfirm");
        Play.Run(2);
        Assert.Contains(w, game.company.workers.all);

        Host.Click(row + "btn_fire");
        Host.Click(row + "confirmation/btn_confirm");
        Play.Run(2);
        Assert.DoesNotContain(w, game.company.workers.all);
        // Unity's overloaded equality makes a destroyed object compare equal to null, so this
        // checks that the worker object was destroyed, not just delisted.
        Assert.True(w == null);
        // Three workers after the hire, minus the fired one, leaves two rows.
        Assert.Equal(2, Host.Find(Staff + "rows").transform.childCount);
    }

    [Fact]
    public void TheKioskTakesABaristaFromThePickerAndADraggedCardAndLetsGoOnlyWhenClosed()
    {
        Game game = Play.Scenario();
        Kiosk kiosk = game.company.kiosks.all[0];
        Worker joe = Joe(game), mary = Mary(game);
        Worker hired = HireFirst();
        OpenKioskWorkers();
        string barista = KioskPnl + "tabs/pnl_kiosk_workers/pnl_barista/";
        Assert.Equal("Joe Junior", Text(barista + "lbl_name"));
        // While the kiosk is working its barista cannot be unassigned; the click below is ignored
        // and Joe stays.
        Assert.False(Enabled(barista + "btn_unAssign"));
        Host.Click(barista + "btn_unAssign");
        Play.Run(2);
        Assert.Same(joe, kiosk.barista);

        // Toggling work closes the kiosk, which unlocks unassigning.
        Host.Click(KioskPnl + "btn_work_toggle");
        Play.Run(2);
        Host.Click(barista + "btn_unAssign");
        Play.Run(2);
        Assert.True(kiosk.barista == null);
        Assert.Equal(ObjectBehaviour.Locations.usable, joe.location);
        Assert.False(Shown(KioskPnl + "tabs/pnl_kiosk_workers/pnl_barista"));

        int cash = game.company.finance.Cash;
        Host.Click(KioskPnl + "tabs/pnl_kiosk_workers/assignBarista");
        Play.Run(2);
        Host.Click(Row(Hud + "pnl_pick_barista/", mary) + "btn_assign");
        Play.Run(2);
        Assert.Same(mary, kiosk.barista);
        Assert.Equal(ObjectBehaviour.Locations.kiosk, mary.location);
        // Assigning a barista charges their salary at once and counts it as the first hour worked
        // today.
        Assert.Equal(cash - mary.Salary, game.company.finance.Cash);
        Assert.Equal(1, mary.hoursWorkedToday);
        Assert.Equal("Mary Brown", Text(barista + "lbl_name"));

        Host.Drag("company/workers/holder/" + hired.name + "/card", "company/kiosks/holder/[0]/dropZone");
        // The drop stamps the kiosk with the current tick before any frame runs, which marks its
        // worker list as updated.
        Assert.Equal(game.tick, kiosk.lastWorkersUpdateTick);
        Play.Run(2);
        Assert.Same(kiosk, hired.Kiosk);
        // The dragged worker is also paid one salary on joining the kiosk.
        Assert.Equal(hired.Salary, hired.earnedToday);
        // Dragging the card back onto the staff panel's drop zone takes the worker off the kiosk.
        Host.Drag("company/workers/holder/" + hired.name + "/card", Staff + "dropZone");
        Play.Run(2);
        Assert.True(hired.Kiosk == null);
    }

    /// <summary>A level-up through the experience brews bring, spent on a skill; the toggles and manager sliders.</summary>
    [Fact]
    public void ALevelUpRaisesOneSkillAndTheTogglesAndManagerSlidersSetTheWorker()
    {
        Game game = Play.Scenario();
        Worker mary = Mary(game);
        Host.Click(Hud + "bottomMenu/btn_workers");
        Play.Run(2);
        string row = Row(Staff, mary);
        Assert.False(Shown(row + "lvlUpBtns"));
        // Adds just enough experience to pass the next level's cap by one, which raises Mary from
        // level 2 to 3.
        mary.addExp(game.levelCap[mary.level] - mary.exp + 1);
        Play.Run(5);
        Assert.Equal(3, mary.level);
        // The bracket shows the one unspent level-up; spending it on manager takes ManagerLvl from
        // 1 to 2 and hides the buttons.
        Assert.Equal("3(+1)", Text(row + "lbl_Level"));
        Host.Click(row + "lvlUpBtns/btn_managerLvlUp");
        Play.Run(2);
        Assert.Equal(2, mary.ManagerLvl);
        Assert.Equal(0, mary.lvlUps);
        Assert.False(Shown(row + "lvlUpBtns"));
        // Level 10 is the last.
        mary.level = 10;
        // Experience beyond levelCap[10] does not raise the level, so levelCap needs at least
        // eleven entries.
        mary.addExp(game.levelCap[10] - mary.exp + 1);
        Play.Run(5);
        Assert.Equal(10, mary.level);

        Host.Set(row + "tgl_workstyle/exp", "true");
        Host.Set(row + "tgl_tasks/clear", "true");
        Play.Run(20);
        Assert.Equal(Worker.Workstyles.exp, mary.workstyle);
        // The exp workstyle shows an experience multiplier of 1.5 in the row.
        Assert.Equal("x1.5", Text(row + "lbl_expKoeff"));
        Assert.Equal(Worker.BaristaOperations.clear, mary.baristaOperation);

        // Manager points stay within the manager level: the office's manager row shows them.
        Worker manager = game.company.office.production.manager;
        Host.Click("Canvas/mainIntefrace/bottomMenu/btn_office");
        string managerRow = "Canvas/mainIntefrace/pnl_office/Pnl_manager_production/pnl_manager/";
        // Nine research points are requested, but they are clamped to the manager's level; with
        // ManagerLvl 2 research becomes 2, the slider moves back to 2 and totalSpeed is 50.
        Host.Set(managerRow + "sldr_managerResearch", "9");
        Host.Set(managerRow + "sldr_managerOperations", "0");
        Play.Run(20);
        Assert.Equal(manager.ManagerLvl, manager.manager.research);
        Assert.Equal((float)manager.ManagerLvl, Host.Find(managerRow + "sldr_managerResearch").GetComponent<Slider>().value);
        Assert.Equal(manager.ManagerLvl * 25, manager.manager.totalSpeed);
    }

    [Fact]
    public void MotivateAndEducateNeedAnHrManagerAndRunThroughTheDoerPicker()
    {
        Game game = Play.Scenario();
        Worker w = HireFirst();
        Host.Click(Row(Staff, w) + "btn_info");
        Play.Run(2);
        string detail = Hud + "pnlsHolder/[0]/";
        Assert.False(Enabled(detail + "operations/btn_Educate"));
        // Without an HR manager the educate button is locked, and its tooltip says why.
        Assert.Contains("manager required", Host.Find(detail + "operations/btn_Educate").GetComponent<tooltip>().extraText);

        Worker mary = Mary(game);
        float energy = mary.energy;
        HrManager(mary);
        Host.Click(Hud + "pnl_office/Pnl_manager_HR/pnl_manager/btn_info");
        Play.Run(2);
        // The manager's info opens a second detail panel, so [0] is still the hired worker's
        // panel.
        Assert.Equal(2, Host.Find(Hud + "pnlsHolder").transform.childCount);
        Assert.True(Enabled(detail + "operations/btn_Educate"));

        int cash = game.company.finance.Cash, lvlUps = w.lvlUps;
        Host.Click(detail + "operations/btn_Educate");
        Play.Run(1);
        // The office doer's label shows $50, and choosing it takes 5000 from Cash at once.
        Assert.Equal("$50", Text(detail + "operationsPnl/holder/names/btn_doer0/lbl_costs"));
        Assert.Equal("10pts", Text(detail + "operationsPnl/holder/names/btn_doer0/lbl_points"));
        Host.Click(detail + "operationsPnl/holder/names/btn_doer0");
        Play.Run(2);
        Assert.Equal(cash - 5000, game.company.finance.Cash);
        Assert.Equal("Educate worker (Office)", Text(detail + "action/lbl_action_name"));
        Speed8();
        // Educating runs as a long timed task; when it finishes it grants one level-up and uses up
        // some of the HR manager's energy.
        Play.Run(130);
        Assert.Equal(lvlUps + 1, w.lvlUps);
        Assert.True(Host.Find(detail + "lvlUpBtns").activeSelf);
        Assert.True(mary.energy < energy);

        Host.Click(detail + "operations/btn_Motivate");
        Play.Run(1);
        cash = game.company.finance.Cash;
        Host.Click(detail + "operationsPnl/holder/names/btn_doer1");
        // The contractor's task and its 4000 charge are checked right after the click, with no
        // frame run in between.
        Assert.Equal("Motivate worker (Contractor)", w.task.name);
        Assert.Equal(cash - 4000, game.company.finance.Cash);
        Play.Run(70);
        Assert.True(w.task == null);
        // Once the motivation task ends the task is cleared and mood is at 10.
        Assert.Equal(10, w.mood);
    }

    [Fact]
    public void TheBaristaIsPaidHourlyAndRestsOvernight()
    {
        Game game = Play.Scenario();
        Worker joe = Joe(game);
        Kiosk kiosk = game.company.kiosks.all[0];
        Speed8();
        Play.Run(170);
        Assert.True(joe.hoursWorkedToday >= 1);
        // Pay accrues hourly: today's earnings equal the hours worked times the salary, and the
        // kiosk books the same amount as today's salary expense.
        Assert.Equal(joe.hoursWorkedToday * joe.Salary, joe.earnedToday);
        Assert.Equal(joe.earnedToday, kiosk.finance.expenses.Single(e => e.type == ExpenceTypes.Salary).history[game.gametime.day]);

        float evening = joe.energy;
        Play.NextDay();
        // An overnight rest restores at least energyRestoreSpeed, with one point of tolerance.
        Assert.True(joe.energy > evening + joe.energyRestoreSpeed - 1);
        // The new day's first hour is already counted.
        Assert.Equal(1, joe.hoursWorkedToday);
    }

    /// <summary>What a kiosk calls when its barista has brewed: the count and quality of that recipe, and the XP over the kiosk.</summary>
    [Fact]
    public void ABrewCountsAndRatesOnlyItsRecipeAndShowsTheXpOverTheKiosk()
    {
        Game game = Play.Scenario();
        Worker joe = Joe(game);
        Worker.WorkerRecipe espresso = joe.recipes[0], cappuccino = joe.recipes[2], latte = joe.recipes[3];
        // Each finished brew increases only its own recipe's count and sets that recipe's quality.
        joe.FinishBrew(latte.baseRecipe, 80);
        Assert.Equal(1, latte.brewed);
        Assert.Equal(80, latte.quality);
        joe.FinishBrew(espresso.baseRecipe, 90);
        // Espresso starts at 60 brewed, so one brew makes it 61; cappuccino keeps its 10 and its
        // quality stays 0.
        Assert.Equal(61, espresso.brewed);
        Assert.Equal(10, cappuccino.brewed);
        Assert.Equal(0, cappuccino.quality);
        Assert.Equal(80, latte.quality);

        int exp = joe.exp;
        joe.addExp(2);
        Assert.Equal(exp + 2, joe.exp);
        // Gaining experience shows the amount over the worker's kiosk in a 3D text that is made
        // visible.
        Assert.Equal("+ 2XP", game.company.kiosks.all[0].xp3d.GetComponent<TextMesh>().text);
        Assert.True(game.company.kiosks.all[0].xp3d.activeSelf);
    }

    [Fact]
    public void SometimesAWorkerWakesUpIllAndSaysSo()
    {
        // With this seed one of the two falls ill in the first night (1 in 15 each).
        Game game = Play.Scenario("Test Co", 12);
        Play.NextDay();
        Worker ill = game.company.workers.all.Single(w => w.state == Worker.States.ill);
        Assert.Contains(game.messages, m => m.from == ill.fullname && m.shortText == "Boss, I don't feel so good.");
        Play.NextDay();
        // The illness lasts one day; on the next day the worker is back to working.
        Assert.Equal(Worker.States.working, ill.state);
    }

    [Fact]
    public void TheWorkerDetailsShowRecipesEnergyWarningsXpTaskAndLevel()
    {
        Game game = Play.Scenario();
        Worker joe = Joe(game);
        Host.Click(Hud + "bottomMenu/btn_workers");
        Play.Run(2);
        Host.Click(Row(Staff, joe) + "btn_info");
        Play.Run(2);
        string detail = Hud + "pnlsHolder/[0]/";
        Assert.Equal("60", Text(detail + "pnl_worker_barista/rows/Espresso/lbl_brewed"));
        // Joe begins at level 1 with 150 experience toward the 300 cap, and has 60 espressos
        // brewed.
        Assert.Equal("150/300", Text(detail + "lbl_Exp"));
        Assert.Equal("1", Text(detail + "lbl_Level"));

        // Joe, tired, comes off the kiosk and shows in the free staff: a double press opens his panel.
        OpenKioskWorkers();
        Host.Click(KioskPnl + "btn_work_toggle");
        Play.Run(2);
        Host.Click(KioskPnl + "tabs/pnl_kiosk_workers/pnl_barista/btn_unAssign");
        Play.Run(2);
        Host.Click(Hud + "bottomMenu/btn_workers");
        Play.Run(2);
        string free = Staff + "pnl_usable_personal/rows/Worker(Clone)";
        Assert.Equal("Worker(Clone)", Text(free + "/info/name"));
        // Two presses in a row open the full worker panel instead of the detail panel.
        Host.Down(free);
        Host.Down(free);
        Play.Run(2);
        pnl_worker panel = Host.Find(Hud + "pnl_worker").GetComponent<pnl_worker>();
        Assert.Same(joe, panel.worker);
        // Joe's energy at this point triggers the low-energy warning but not the extra-low one.
        Assert.Contains("Low energy", panel.energyTooltip.text);
        Assert.DoesNotContain("Extra low", panel.energyTooltip.text);
        Assert.Equal(joe.exp + "/300", panel.lblExp.text);
        Assert.Equal("1", panel.lblLvl.text);
        Assert.Equal(joe.operation, panel.lblTask.text);
    }
}
