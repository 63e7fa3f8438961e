/*
 * Drives a scenario game as a player would, through clicks, key presses and frame runs, and checks
 * the office model against what the office screens show. Each test starts its own game through
 * Play, so nothing carries over between tests. Paths are built from the hud constants and resolved
 * by Host.Find. Tasks are started from the applicant shop and then watched on the operations rows
 * while they are paused, resumed, cancelled or allowed to finish. Points, managers and research
 * tiers are checked both on the office object and on its labels, sliders and colours.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The office: tasks, business points, managers, department work and research tiers, the office screen.</summary>
public class OfficeTests
{
    /// <summary>
    /// Root of the in-game hud; every other path here is built on it. A path must match the scene's
    /// object names exactly, or Host.Find throws.
    /// </summary>
    const string Hud = "Canvas/mainIntefrace/";
    /// <summary>
    /// Rows of the applicant shop. A bracketed index after this path, such as "[0]", picks a row by
    /// position, the same form the manager test builds from a GetChild index.
    /// </summary>
    const string Shop = Hud + "pnl_shop_employee/rows/";
    /// <summary>
    /// Rows of running office tasks; each row is found by its task's action name, such as
    /// "Interview worker/".
    /// </summary>
    const string Tasks = Hud + "pnl_main_operations/rows/";
    const string Office = Hud + "pnl_office/";

    /// <summary>
    /// Host.Find throws an ArgumentException when the path is missing, so a renamed object fails
    /// the test here rather than yielding a blank label.
    /// </summary>
    static string Label(string path) { return Host.Find(path).GetComponent<Text>().text; }
    static float Value(string path) { return Host.Find(path).GetComponent<Slider>().value; }

    /// <summary>A scenario game with the applicants on screen; the first applicant.</summary>
    static Worker Applicants(out Game game)
    {
        // Opens the workers panel and then its shop, and runs two frames so the applicant rows
        // exist before the first one is read. The game is returned through the out parameter so
        // callers can inspect its office.
        game = Play.Scenario();
        Host.Click(Hud + "bottomMenu/btn_workers");
        Host.Click(Hud + "pnl_workers/btn_shop");
        Play.Run(2);
        return Host.Find(Shop + "[0]").GetComponent<pnl_baserow_worker>().worker;
    }

    [Fact]
    public void ATaskShowsItsProgressPausesResumesAndFinishesWithItsAction()
    {
        // Starting an interview must create exactly one office task, since Single throws
        // otherwise, and a row named after the action. The slider's maximum is 100, while its
        // value equals the work done so far, workTotal minus workLeft.
        Worker applicant = Applicants(out Game game);
        Host.Click(Shop + "[0]/btn_interview");
        Play.Run(40);
        Task task = game.company.office.tasks.Single();
        string row = Tasks + "Interview worker/";
        Assert.Equal("Interview worker", Label(row + "lbl_action_name"));
        Assert.Equal(100, Host.Find(row + "sldr_action").GetComponent<Slider>().maxValue);
        float done = Value(row + "sldr_action");
        Assert.True(done > 0 && done == task.workTotal - task.workLeft);

        // While paused, the slider holds the recorded value through 40 frames. A second click on
        // the same button resumes the task, and 8 frames later the value has grown, but the
        // interview's effect is still not applied.
        Host.Click(row + "btn_pause");
        Play.Run(40);
        Assert.Equal(done, Value(row + "sldr_action"));
        Host.Click(row + "btn_pause");
        Play.Run(8);
        Assert.True(Value(row + "sldr_action") > done);
        Assert.False(applicant.interviewed);

        // Alpha4 runs the game fast; the points test sees over 1000 ticks in 150 frames at that
        // speed. After 20 frames the task list is empty. TrimEnd strips the trailing slash so
        // Host.Find resolves the rows container itself, and childCount then counts the remaining
        // task rows.
        Input.PressKey(KeyCode.Alpha4);
        Play.Run(20);
        Assert.True(applicant.interviewed);
        Assert.Empty(game.company.office.tasks);
        Assert.Equal(0, Host.Find(Tasks.TrimEnd('/')).transform.childCount);
    }

    [Fact]
    public void CancelDropsATaskWithoutItsAction()
    {
        Worker applicant = Applicants(out Game game);
        Host.Click(Shop + "[0]/btn_interview");
        Play.Run(8);
        // The task is cancelled after 8 frames of progress and then given 30 fast frames in which
        // it could have completed. The applicant stays uninterviewed, so cancelling drops the
        // action rather than running it early.
        Host.Click(Tasks + "Interview worker/btn_cancel");
        Input.PressKey(KeyCode.Alpha4);
        Play.Run(30);
        Assert.Empty(game.company.office.tasks);
        Assert.False(applicant.interviewed);
        Assert.Equal(0, Host.Find(Tasks.TrimEnd('/')).transform.childCount);
    }

    [Fact]
    public void ATaskPausedAsItsWorkRunsOutFinishesOnlyOnce()
    {
        // The applicant is interviewed first at fast speed. Alpha1 then returns to normal speed so
        // the bargain task can be stepped one frame at a time.
        Worker applicant = Applicants(out Game game);
        Host.Click(Shop + "[0]/btn_interview");
        Input.PressKey(KeyCode.Alpha4);
        Play.Run(20);
        Input.PressKey(KeyCode.Alpha1);
        Play.Run(1);
        // The salary is read before the bargain starts so that the drop of 4 can be measured
        // against it.
        int salary = applicant.Salary;
        Host.Click(Shop + "[0]/btn_bargain");
        Task task = game.company.office.tasks.Single();
        while (task.workLeft > 0) Play.Run(1);

        // The loop steps single frames until workLeft reaches zero, so this pause lands while the
        // finished task is still listed with its row. The drop of 4 is already applied under the
        // pause. After resuming, the task goes away without cutting the salary a second time.
        Host.Click(Tasks + "Bargain worker/btn_pause");
        Play.Run(40);
        Assert.Equal(salary - 4, applicant.Salary);
        Host.Click(Tasks + "Bargain worker/btn_pause");
        Play.Run(8);
        Assert.Empty(game.company.office.tasks);
        Assert.Equal(salary - 4, applicant.Salary);
    }

    [Fact]
    public void BusinessPointsRegenerateOneEveryCounterMaxPlusOneStepsUpToTheMaximum()
    {
        Game game = Play.Scenario();
        office o = game.company.office;
        // Points, the regeneration counter and the tick are recorded together, so the expected
        // gain can be computed from the ticks that actually pass.
        int points = o.businessPoints, counter = o.counter, tick = game.tick;
        Input.PressKey(KeyCode.Alpha4);
        Play.Run(150);
        int steps = game.tick - tick;
        Assert.True(steps > 1000);
        // One point is earned per counterMax + 1 ticks, with the counter's starting value carried
        // in. For example, counter 3, counterMax 9 and 1200 ticks give (3 + 1200) / 10 = 120
        // points by integer division. The equality holds only while the total stays below the
        // maximum.
        Assert.Equal(points + (counter + steps) / (o.counterMax + 1), o.businessPoints);
        // The bottom menu label shows the points over a literal 100.
        Assert.Equal(o.businessPoints + "/100", Label(Hud + "bottomMenu/lbl_operationPoints"));

        // One point short of the maximum, another 150 fast frames would add many points, yet the
        // value stops at maxBusinessPoints.
        o.businessPoints = o.maxBusinessPoints - 1;
        Play.Run(150);
        Assert.Equal(o.maxBusinessPoints, o.businessPoints);
    }

    [Fact]
    public void AnActionCostingMorePointsThanHeldIsRefused()
    {
        Game game = Play.Scenario();
        office o = game.company.office;
        // With 5 points held, spending 6 is refused and changes nothing, while spending exactly 5
        // succeeds and leaves 0. A cost may equal the points held but not exceed them.
        o.businessPoints = 5;
        Assert.False(o.SpendBusiness(6));
        Assert.Equal(5, o.businessPoints);
        Assert.True(o.SpendBusiness(5));
        Assert.Equal(0, o.businessPoints);

        // Buying urgent ingredients through the office is refused and starts no task.
        Kiosk kiosk = game.company.kiosks.all[0];
        game.company.kiosks.startBuyUrgent(kiosk);
        Assert.Empty(o.tasks);
        Assert.Equal(0, o.businessPoints);
    }

    [Fact]
    public void APickedWorkerBecomesTheDepartmentsManagerUntilUnassigned()
    {
        Worker hired = Applicants(out Game game);
        Host.Click(Shop + "[0]/btn_hire");
        Play.Run(2);
        CompanyFinance f = game.company.finance;
        // The hire has put the worker's pay into the company's salary cash-out. Its first value is
        // recorded so the move of that pay to the office can be checked.
        int salaries = f.cashOuts.First(c => c.type == CashOutTypes.Salary).value[0];

        Host.Click(Hud + "bottomMenu/btn_office");
        Host.Click(Office + "Pnl_manager_HR/assignManager");
        Play.Run(2);
        Transform rows = Host.Find(Hud + "pnl_pick_manager/rows").transform;
        // Finds the hired worker's row by its position in the pick list. Single also requires that
        // worker to appear only once, and the index is then used in a bracketed path to reach that
        // row's assign button.
        int index = Enumerable.Range(0, rows.childCount).Single(i => rows.GetChild(i).GetComponent<pnl_baserow_worker>().worker == hired);
        Host.Click(Hud + "pnl_pick_manager/rows/[" + index + "]/btn_assign");
        Play.Run(2);

        DepartmentHR hr = game.company.office.hr;
        Assert.Equal(hired, hr.manager);
        Assert.Equal(hr, hired.department);
        Assert.Equal(ObjectBehaviour.Locations.office, hired.location);
        // Assigning moves the pay: the company salary cash-out falls by exactly the manager's
        // salary, and the office salary expense equals it.
        Assert.Equal(salaries - hired.Salary, f.cashOuts.First(c => c.type == CashOutTypes.Salary).value[0]);
        Assert.Equal(hired.Salary, game.company.office.expences.First(e => e.type == ExpenceTypes.Salary).value[0]);
        Assert.True(Host.Find(Office + "Pnl_manager_HR/pnl_manager").activeSelf);
        Assert.Equal(hired.fullname, Label(Office + "Pnl_manager_HR/pnl_manager/lbl_name"));

        Play.Run(8);
        // Unassigning clears the manager, resets managerId to -1, detaches the department and
        // returns the worker to the usable location. The manager panel is then hidden.
        Host.Click(Office + "Pnl_manager_HR/pnl_manager/btn_unAssign");
        Play.Run(2);
        Assert.Null(hr.manager);
        Assert.Equal(-1, hr.managerId);
        Assert.Null(hired.department);
        Assert.Equal(ObjectBehaviour.Locations.usable, hired.location);
        Assert.False(Host.Find(Office + "Pnl_manager_HR").GetComponent<Pnl_manager_HR>().pnl_manager.gameObject.activeSelf);
    }

    [Fact]
    public void AManagedDepartmentEarnsResearchAndBusinessPointsAndRisesATier()
    {
        Game game = Play.Scenario();
        DepartmentProduction production = game.company.office.production;
        // The scenario's production department already has a manager, so no hiring is needed here.
        Worker manager = production.manager;
        Host.Click(Hud + "bottomMenu/btn_office");
        // The manager's points go to research, operations and management: the office's manager row
        // carries these sliders and writes them into its worker each frame, so all three are set.
        foreach (pnl_baserow_worker row in Object.FindObjectsOfType<pnl_baserow_worker>().Where(r => r.worker == manager && r.sldr_managerResearch))
            row.sldr_managerResearch.value = row.sldr_managerOperations.value = row.sldr_managerManage.value = 1;
        // The research slider is also set through its path, as a player would do. After 8 frames
        // both tick totals read 875, and the labels show the fixed speed and bonus strings checked
        // below.
        Host.Set(Office + "Pnl_manager_production/pnl_manager/sldr_managerResearch", "1");
        Play.Run(8);
        Assert.Equal(875, manager.manager.researchTicks);
        Assert.Equal(875, manager.manager.operationTicks);
        string tiers = Office + "Pnl_manager_production/Pnl_manager_tiers/";
        Assert.Equal("1.4/hour", Label(tiers + "lbl_researchSpeed"));
        Assert.Equal("+1%", Label(Office + "Pnl_manager_production/lbl_brewSpeed"));
        Assert.Equal("+2%", Label(Office + "Pnl_manager_production/lbl_brewQuality"));
        Assert.Equal("-2%", Label(Office + "Pnl_manager_production/lbl_kioskDirt"));
        // Tier 1 has been reached; the tier 2 label in red marks a tier not yet reached.
        Assert.Equal(1, production.tier);
        Assert.Equal(Color.red, Host.Find(tiers + "lbl_tier2").GetComponent<Text>().color);

        // Starting from 149 research points, one more point crosses into tier 2. The points label
        // then reads 150/400, tier 2 turns green and tier 3 stays red.
        production.researchPoints = 149;
        office o = game.company.office;
        int points = o.businessPoints, counter = o.counter, tick = game.tick;
        Input.PressKey(KeyCode.Alpha4);
        Play.Run(120);
        Assert.Equal(150, production.researchPoints);
        Assert.Equal(2, production.tier);
        Assert.Equal("150/400", Label(tiers + "lbl_points"));
        Assert.Equal(Color.green, Host.Find(tiers + "lbl_tier2").GetComponent<Text>().color);
        Assert.Equal(Color.red, Host.Find(tiers + "lbl_tier3").GetComponent<Text>().color);
        // Business points end one higher than regeneration alone would give over the same ticks;
        // the extra point is the managed department's.
        Assert.Equal(points + (counter + game.tick - tick) / (o.counterMax + 1) + 1, o.businessPoints);
    }

    [Fact]
    public void WithoutAManagerADepartmentEarnsNothingAndItsOperationsStayClosed()
    {
        Game game = Play.Scenario();
        DepartmentHR hr = game.company.office.hr;
        // HR has no manager in the scenario. The long fast run that follows shows that time alone
        // earns it no research and no tier.
        Assert.Null(hr.manager);
        Input.PressKey(KeyCode.Alpha4);
        Play.Run(200);
        Assert.Equal(0, hr.researchPoints);
        Assert.Equal(0, hr.tier);
        Assert.Equal("0/50", Label(Office + "Pnl_manager_HR/Pnl_manager_tiers/lbl_points"));
        Assert.Equal(Color.green, Host.Find(Office + "Pnl_manager_HR/Pnl_manager_tiers/lbl_tier0").GetComponent<Text>().color);
        Assert.Equal(Color.red, Host.Find(Office + "Pnl_manager_HR/Pnl_manager_tiers/lbl_tier1").GetComponent<Text>().color);
    }

    [Fact]
    public void TheOfficeScreenShowsAGeneratedCeoAndThePoints()
    {
        Game game = Play.Scenario();
        Host.Click(Hud + "bottomMenu/btn_office");
        Play.Run(1);
        // The CEO image must carry a sprite whose texture has at least one pixel with alpha above
        // zero, so a blank face fails.
        Sprite ceo = Host.Find(Office + "CEO").GetComponent<Image>().sprite;
        Assert.NotNull(ceo);
        Texture2D face = ceo.texture;
        Assert.Contains(face.GetPixels(), c => c.a > 0);
        office o = game.company.office;
        // Unlike the bottom menu's literal 100, the office's own label prints the live maximum.
        // Its slider value equals the points held.
        Assert.Equal(o.businessPoints + "/" + o.maxBusinessPoints, Label(Office + "lbl_operationPoints"));
        Assert.Equal(o.businessPoints, Value(Office + "sld_operationPoints"));
    }
}
