/*
 * Simulates one employee on each physics tick: energy drains or recovers depending on kiosk
 * ergonomy, the current operation and department load, and from that energy the code derives
 * performance, brew quality, mood, recipe mastery tiers and manager speeds. Start fetches the
 * global Game, fills company if unset, makes an icon, and turns the serialized ids (kioskID,
 * departmentID, baseRecipeID) into live objects through updateData. FixedUpdate later reads
 * recipe.baseRecipe, so every entry must be linked by then. Tasks move through operation and
 * otherTask: newTask and StartBrew set them, FinishBrew records a brew and clears operation, and
 * FixedUpdate promotes otherTask once operation is empty. Level-ups grant lvlUps points that the
 * lvlUp methods spend on skill levels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Worker : ObjectBehaviour
{
    /// <summary>
    /// Set only by updateKiosk from kioskID, so changing kioskID has no effect until updateData
    /// runs again.
    /// </summary>
    [SerializeField]
    private Kiosk kiosk;
    public int kioskID;
    /// <summary>
    /// Resolved from departmentID by updateDepartment. It is null when no department id matches.
    /// </summary>
    public Department department;
    public int departmentID;
    public int mood;
    public float energy = 100f;
    public int exp;
    /// <summary>
    /// FixedUpdate rewrites this every tick from workstyle (1.5 for exp, otherwise 1), so a value
    /// set elsewhere lasts at most one tick.
    /// </summary>
    public float expKoeff = 1f;
    public int level = 1;
    public int productivity;
    public int brewProductivity;
    public int brewQuality;
    public int serviceProductivity;
    public int learnSpeed;
    public int lvlUps;
    public string fullname;
    public int earnedToday;
    public int hoursWorkedToday;
    /// <summary>
    /// Counts FixedUpdate ticks while the worker has a kiosk or department. getHourSalary sets it
    /// back to 0.
    /// </summary>
    public int ticksFromLastSalary;
    /// <summary>
    /// Written only by updateBrewSpeed and exposed read-only through Performance.
    /// </summary>
    private float performance;
    public int energyRestoreSpeed = 20;
    /// <summary>
    /// Current task, compared by exact string in FixedUpdate: "brew", "clear", "maintance",
    /// "attract", "learn", or empty for idle.
    /// </summary>
    public string operation = string.Empty;
    /// <summary>
    /// Queued task. FixedUpdate copies it into operation when operation is empty, and the copy
    /// leaves otherTask holding the same value.
    /// </summary>
    public string otherTask;
    public int actionTimer;
    public Worker.States state;
    public Worker.Workstyles workstyle;
    public Worker.BaristaOperations baristaOperation;
    public Worker.AssistantOperations assistantOperations;
    public bool interviewed;
    public bool bargained;
    [SerializeField]
    private int salary;
    [SerializeField]
    private int baristaLvl;
    [SerializeField]
    private int empathyLvl;
    [SerializeField]
    private int engineerLvl;
    [SerializeField]
    private int managerLvl;
    public Worker.WorkerRecipe[] recipes;
    public List<BrewLogEntry> brewLog = new List<BrewLogEntry>();
    /// <summary>
    /// Update sets this to empathyLvl × 25, capped at 100. For example, empathy 3 gives 75, and
    /// empathy 5 gives 125, which is capped to 100.
    /// </summary>
    public int getLogChance;
    public string dutie;
    public Worker.Manager manager;
    public int lastUpdate;
    private Game game;
    public Sprite icon;
    public Kiosk Kiosk
    {
        get
        {
            return kiosk;
        }
    }

    public float Performance
    {
        get
        {
            return performance;
        }
    }

    /// <summary>
    /// Each level sets a fixed cap. Any level not from 1 to 10 (for example 0 or 11) falls back to
    /// 40.
    /// </summary>
    public float maxPerformance
    {
        get
        {
            var points = 40;
            if (level == 1)
                points = 60;
            if (level == 2)
                points = 80;
            if (level == 3)
                points = 100;
            if (level == 4)
                points = 120;
            if (level == 5)
                points = 135;
            if (level == 6)
                points = 150;
            if (level == 7)
                points = 165;
            if (level == 8)
                points = 175;
            if (level == 9)
                points = 185;
            if (level == 10)
                points = 200;
            return points;
        }
    }

    /// <summary>
    /// Floor for brew speed by level. Levels outside 1 to 10 fall back to 5.
    /// </summary>
    public float minPerformance
    {
        get
        {
            var points = 5;
            if (level == 1)
                points = 7;
            if (level == 2)
                points = 9;
            if (level == 3)
                points = 11;
            if (level == 4)
                points = 13;
            if (level == 5)
                points = 15;
            if (level == 6)
                points = 16;
            if (level == 7)
                points = 17;
            if (level == 8)
                points = 18;
            if (level == 9)
                points = 19;
            if (level == 10)
                points = 20;
            return points;
        }
    }

    public int Salary
    {
        get
        {
            return salary;
        }
        set
        {
            salary = value;
        }
    }

    public int BaristaLvl
    {
        get
        {
            return baristaLvl;
        }
    }

    public int EmpathyLvl
    {
        get
        {
            return empathyLvl;
        }
    }

    public int EngineerLvl
    {
        get
        {
            return engineerLvl;
        }
    }

    public int ManagerLvl
    {
        get
        {
            return managerLvl;
        }
    }

    /// <summary>
    /// game must be set before updateData, because initRecipes reads game.baseRecipes.
    /// </summary>
    public void Start()
    {
        game = Game.gameGlobal;
        if (!company) company = game.company;
        icon = game.faceGen.generate();
        updateData();
    }

    /// <summary>
    /// Call again after changing kioskID, departmentID or a baseRecipeID so the linked objects
    /// follow. Kiosk and department are reset to null first, but recipe links are not.
    /// </summary>
    public void updateData()
    {
        updateKiosk();
        initRecipes();
        updateDepartment();
    }

    public void addExp(int amount)
    {
        // The floating text shows the raw amount, before expKoeff is applied, so 10 XP under the
        // exp workstyle displays "+ 10XP" but adds 15.
        if (kiosk)
        {
            kiosk.xp3d.GetComponent<TextMesh>().text = "+ " + amount + "XP";
            kiosk.xp3d.gameObject.SetActive(true);
        }
        // Example: 10 XP with the exp workstyle (koeff 1.5) adds 15. The int cast truncates, so 3
        // XP at koeff 1.5 adds 4, not 4.5.
        exp += (int)(amount * expKoeff);
    }

    /// <summary>
    /// No clamping happens here. FixedUpdate clamps energy to 1–100 afterwards, so between ticks
    /// energy can fall below 1, for example after getIll subtracts 50.
    /// </summary>
    private void spendEnergy(float amount)
    {
        energy -= amount;
    }

    public void restoreEnergy(float amount)
    {
        energy += amount;
    }

    /// <summary>
    /// While brewing, a new task is queued in otherTask. FixedUpdate promotes it once operation
    /// becomes empty.
    /// </summary>
    public void newTask(string name)
    {
        if (operation == "brew")
        {
            otherTask = name;
            return;
        }
        operation = name;
    }

    /// <summary>
    /// Resolves the serialized kioskID to a live Kiosk. If no id matches, kiosk stays null. If
    /// several match, the last one wins.
    /// </summary>
    private void updateKiosk()
    {
        kiosk = null;
        // The loop variable shadows the field, which is why the assignment uses this.kiosk.
        foreach (Kiosk kiosk in company.kiosks.all)
        {
            if (kiosk.id == kioskID)
            {
                this.kiosk = kiosk;
            }
        }
    }

    private void updateDepartment()
    {
        department = null;
        foreach (Department dept in company.office.departments)
        {
            if (dept.id == departmentID)
            {
                department = dept;
            }
        }
    }

    /// <summary>
    /// Links each WorkerRecipe to the game recipe with the same id. Entries with no match keep
    /// their previous baseRecipe.
    /// </summary>
    public void initRecipes()
    {
        // Nested scan costing recipes × baseRecipes comparisons. When several base recipes share
        // an id, the last one wins.
        foreach (WorkerRecipe rec in recipes)
        {
            foreach (baseRecipe baseRec in game.baseRecipes)
            {
                if (baseRec.id == rec.baseRecipeID)
                {
                    rec.baseRecipe = baseRec;
                }
            }
        }
    }

    /// <summary>
    /// Mood is only 10 or -10 (energy below 50), so the clamps to ±100 never change it.
    /// </summary>
    public void updateMood()
    {
        mood = 10;
        if (energy < 50f)
            mood = -10;
        if (mood > 100)
            mood = 100;
        if (mood < -100)
            mood = -100;
    }

    /// <summary>
    /// Taste is brewQuality plus the tasteBonus of every entry tied to that recipe.
    /// </summary>
    public int BrewTaste(baseRecipe recipe)
    {
        var taste = 0;
        taste = brewQuality;
        foreach (WorkerRecipe rec in recipes)
        {
            // Matching is by reference to the linked baseRecipe, so an entry still unlinked by
            // initRecipes adds nothing.
            if (rec.baseRecipe == recipe)
                taste += rec.tasteBonus;
        }
        return taste;
    }

    private void Update()
    {
        getLogChance = empathyLvl * 25;
        if (getLogChance > 100)
        {
            getLogChance = 100;
        }
    }

    private void ChangeOtherTask(string newTask)
    {
        otherTask = newTask;
    }

    /// <summary>
    /// One hour's salary is booked once to the company cash-out, plus to the kiosk and/or office
    /// ledgers when the worker has one.
    /// </summary>
    public void getHourSalary()
    {
        // earnedToday and hoursWorkedToday only grow here, and nothing shown in this class resets
        // them.
        earnedToday += salary;
        hoursWorkedToday++;
        ticksFromLastSalary = 0;
        // The implicit bool on Unity objects also treats a destroyed kiosk as absent.
        if (Kiosk)
        {
            Kiosk.finance.Expence(salary, ExpenceTypes.Salary);
        }
        if (department)
        {
            company.office.AddExpence(salary, ExpenceTypes.Salary);
        }
        company.finance.AddCashOut(salary, CashOutTypes.Salary);
    }

    public void StartBrew()
    {
        operation = "brew";
    }

    public override int getOperationTime(Doer doer, Operation operation)
    {
        // The koeffs are percentages: timeKoeff 50 gives 500 and timeKoeff 150 gives 1500. The
        // operation argument is not read here.
        return (int)(1000.0 * (doer.timeKoeff / 100.0));
    }

    public override int getOperationPrice(Doer doer, Operation operation)
    {
        // Example: basePrice 200 with priceKoeff 150 gives 300. The int cast truncates fractional
        // results.
        return (int)(operation.basePrice * doer.priceKoeff / 100.0);
    }

    public override int getOperationPoints(Doer doer, Operation operation)
    {
        return (int)(operation.basePoints * doer.pointsKoeff / 100.0);
    }

    /// <summary>
    /// Updates every entry whose linked recipe matches brewRecipe by reference, keeping quality as
    /// a running integer mean.
    /// </summary>
    public void FinishBrew(baseRecipe brewRecipe, int coffeQuality)
    {
        foreach (WorkerRecipe rec in recipes)
        {
            if (rec.baseRecipe == brewRecipe)
            {
                rec.brewed++;

                if (rec.brewed == 1)
                    rec.quality = coffeQuality;

                if (rec.brewed > 1)
                    rec.quality = (rec.quality * (rec.brewed - 1) + coffeQuality) / rec.brewed;
            }
        }

        // When baristaOperation is clear the worker moves straight to cleaning. Otherwise
        // operation stays empty and the next FixedUpdate promotes otherTask.
        operation = string.Empty;
        if (baristaOperation == Worker.BaristaOperations.clear)
            operation = "clear";
    }

    private void FixedUpdate()
    {
        // Salary ticks accrue only while the worker is assigned somewhere. At more than 1200 ticks
        // an hourly wage is paid and the counter resets.
        if (Kiosk || department)
        {
            ticksFromLastSalary++;
        }
        if (ticksFromLastSalary > 1200)
        {
            getHourSalary();
        }

        // Per-tick drain depends on ergonomy. Brewing adds more on top, and idling or being in the
        // usable location restores some.
        if (Kiosk)
        {
            // Perfect ergonomy has no base drain here, only the extra drain while brewing.
            if(kiosk.BaseKiosk.ergonomy == Ergonomy.low)
                spendEnergy(0.002f);
            if (kiosk.BaseKiosk.ergonomy == Ergonomy.normal)
                spendEnergy(0.0015f);
            if (kiosk.BaseKiosk.ergonomy == Ergonomy.good)
                spendEnergy(0.001f);
            if (operation == "brew")
            {
                if (kiosk.BaseKiosk.ergonomy == Ergonomy.low)
                    spendEnergy(0.02f);
                if (kiosk.BaseKiosk.ergonomy == Ergonomy.normal)
                    spendEnergy(0.015f);
                if (kiosk.BaseKiosk.ergonomy == Ergonomy.good)
                    spendEnergy(0.012f);
                if (kiosk.BaseKiosk.ergonomy == Ergonomy.perfect)
                    spendEnergy(0.01f);
            }
            // Cleaning scales with performance. For example, Performance 50 cleans 0.01 × 50 / 100
            // = 0.005 per tick, and it stops once clearness reaches 100.
            if (operation == "clear" && this.Kiosk.clearness < 100f)
            {
                this.Kiosk.clean(0.01f * this.Performance / 100f);
                this.spendEnergy(0.01f);
            }
            if (operation == "maintance")
            {
                spendEnergy(0.05f);
            }
            if (operation == "attract")
            {
            }
            if (operation == "learn")
            {
            }
            // These gains stack with the usable-location bonus below. With normal ergonomy, an
            // idle worker in the usable location nets −0.0015 + 0.003 + 0.003 + 0.004 = +0.0085
            // per tick.
            if (operation == string.Empty)
            {
                restoreEnergy(0.003f);
            }
            if (location == Locations.usable)
            {
                restoreEnergy(0.003f);
            }
        }
        if (department)
        {
            // A department drain scales with manager load. Example: totalSpeed 100 gives 0.002 × 2
            // = 0.004 per tick.
            spendEnergy(0.002f * (manager.totalSpeed / 100f + 1f));
        }

        // This applies whether or not a kiosk is assigned, so it adds to the kiosk's own
        // usable-location gain.
        if (location == Locations.usable)
        {
            restoreEnergy(0.004f);
        }

        //recipe levels
        foreach (WorkerRecipe recipe in recipes)
        {
            int level = 0;
            int speedBonus = -3;
            int tasteBonus = -10;

            // The tiers must stay in ascending order, because each later threshold overwrites the
            // earlier one. The default tier applies when minBaristaLvl is not 1, 2 or 3.
            if (recipe.brewed >= 50)
            {
                level = 1;
                speedBonus = 0;
                tasteBonus = -3;
            }
            if (recipe.brewed >= 100)
            {
                level = 2;
                speedBonus = 5;
                tasteBonus = 0;
            }
            if (recipe.brewed >= 200)
            {
                level = 3;
                speedBonus = 10;
                tasteBonus = 10;
            }
            if (recipe.brewed >= 400)
            {
                level = 4;
                speedBonus = 15;
                tasteBonus = 20;
            }
            if (recipe.brewed >= 1000)
            {
                level = 5;
                speedBonus = 20;
                tasteBonus = 30;
            }

            // A higher minBaristaLvl gives harsher penalties at every tier.
            if (recipe.baseRecipe.minBaristaLvl == 1)
            {
                level = 0;
                speedBonus = -5;
                tasteBonus = -15;
                if (recipe.brewed >= 50)
                {
                    level = 1;
                    speedBonus = 0;
                    tasteBonus = -5;
                }
                if (recipe.brewed >= 100)
                {
                    level = 2;
                    speedBonus = 5;
                    tasteBonus = 0;
                }
                if (recipe.brewed >= 200)
                {
                    level = 3;
                    speedBonus = 10;
                    tasteBonus = 5;
                }
                if (recipe.brewed >= 400)
                {
                    level = 4;
                    speedBonus = 14;
                    tasteBonus = 10;
                }
                if (recipe.brewed >= 1000)
                {
                    level = 5;
                    speedBonus = 18;
                    tasteBonus = 25;
                }
            }
            if (recipe.baseRecipe.minBaristaLvl == 2)
            {
                level = 0;
                speedBonus = -10;
                tasteBonus = -20;
                if (recipe.brewed >= 50)
                {
                    level = 1;
                    speedBonus = -5;
                    tasteBonus = -10;
                }
                if (recipe.brewed >= 100)
                {
                    level = 2;
                    speedBonus = 0;
                    tasteBonus = -5;
                }
                if (recipe.brewed >= 200)
                {
                    level = 3;
                    speedBonus = 5;
                    tasteBonus = 0;
                }
                if (recipe.brewed >= 400)
                {
                    level = 4;
                    speedBonus = 10;
                    tasteBonus = 10;
                }
                if (recipe.brewed >= 1000)
                {
                    level = 5;
                    speedBonus = 14;
                    tasteBonus = 20;
                }
            }
            if (recipe.baseRecipe.minBaristaLvl == 3)
            {
                level = 0;
                speedBonus = -20;
                tasteBonus = -30;
                if (recipe.brewed >= 50)
                {
                    level = 1;
                    speedBonus = -15;
                    tasteBonus = -15;
                }
                if (recipe.brewed >= 100)
                {
                    level = 2;
                    speedBonus = -10;
                    tasteBonus = -5;
                }
                if (recipe.brewed >= 200)
                {
                    level = 3;
                    speedBonus = -5;
                    tasteBonus = 0;
                }
                if (recipe.brewed >= 400)
                {
                    level = 4;
                    speedBonus = 5;
                    tasteBonus = 8;
                }
                if (recipe.brewed >= 1000)
                {
                    level = 5;
                    speedBonus = 10;
                    tasteBonus = 15;
                }
            }
            // These are written every tick, so values set elsewhere on a WorkerRecipe for level or
            // bonuses are overwritten. Example: brewed 250 with minBaristaLvl 2 gives level 3,
            // speedBonus 5, tasteBonus 0.
            recipe.level = level;
            recipe.speedBonus = speedBonus;
            recipe.tasteBonus = tasteBonus;
            // A recipe can be brewed only once baristaLvl reaches its minimum.
            if (baristaLvl >= recipe.baseRecipe.minBaristaLvl)
                recipe.canBeBrewed = true;
            else
                recipe.canBeBrewed = false;
        }

        // Mood is computed before the clamp below, from this tick's unclamped energy.
        updateMood();

        // Energy is clamped to the range 1 to 100 after this tick's changes, so it never reaches
        // 0.
        if (energy < 1f)
        {
            energy = 1f;
        }
        if (energy > 100f)
        {
            energy = 100f;
        }
        // Checks at most one level per tick, so a large gain in exp levels up over several ticks.
        // levelCap is indexed by level, so it needs an entry for each level the worker can reach.
        if (exp > Game.gameGlobal.levelCap[level] && level < 10)
        {
            LevelUp();
        }

        // Once otherTask is promoted, operation becomes non-empty, so a queued task runs from this
        // tick on.
        if (operation == string.Empty)
        {
            operation = otherTask;
        }
        if (workstyle == Worker.Workstyles.exp)
        {
            expKoeff = 1.5f;
        }
        else
        {
            expKoeff = 1f;
        }
        // Both productivities read last tick's performance, because updateBrewSpeed runs after
        // them.
        brewProductivity = (int)(Performance + baristaLvl * 10);
        serviceProductivity = (int)(Performance + empathyLvl * 10);
        updateBrewSpeed();
        updateBrewQuality();
        // Each manager point adds 25 speed. Example: research 2 gives researchSpeed 50 and
        // researchTicks 1000 − 250 = 750. A speed of 0 gives −1.
        manager.researchSpeed = manager.research * 25;
        manager.operationsSpeed = manager.operations * 25;
        manager.manageSpeed = manager.manage * 25;
        manager.totalSpeed = manager.researchSpeed + manager.operationsSpeed + manager.manageSpeed;
        if (manager.researchSpeed > 0)
            manager.researchTicks = 1000 - (manager.researchSpeed * 5);
        else
            manager.researchTicks = -1;
        if (manager.operationsSpeed > 0)
            manager.operationTicks = 1000 - (manager.operationsSpeed * 5);
        else
            manager.operationTicks = -1;
    }

    /// <summary>
    /// exp is not reduced here, so the levelCap values act as cumulative totals.
    /// </summary>
    public void LevelUp()
    {
        level++;
        lvlUps++;
    }

    /// <summary>
    /// The lvlUp* methods each spend one point from lvlUps, which LevelUp grants.
    /// </summary>
    public void lvlUpBarista()
    {
        // Raising baristaLvl adds 10 to brewProductivity and can unlock recipes, with canBeBrewed
        // updated on the next FixedUpdate.
        baristaLvl++;
        lvlUps--;
    }

    public void lvlUpManager()
    {
        managerLvl++;
        lvlUps--;
    }

    public void lvlUpEmpathy()
    {
        // Each point raises getLogChance by 25 (until it is capped) and serviceProductivity by 10.
        empathyLvl++;
        lvlUps--;
    }

    public void lvlUpEngeneer()
    {
        engineerLvl++;
        lvlUps--;
    }

    public void getIll()
    {
        // The ill state makes updateBrewSpeed cut performance. Energy 30 drops to −20 here and is
        // raised to 1 by the next FixedUpdate clamp.
        state = Worker.States.ill;
        spendEnergy(50f);
        game.addMessage(fullname, "Boss, I don't feel so good.", "Employee got ill. His energy are lower than usual, also his performance are bad. He will be fine tommorow.", 1);
    }

    public void getAway()
    {
        // Setting away changes nothing computed in this class, unlike ill.
        state = Worker.States.away;
        game.addMessage(fullname, "Boss, I have to be away.", "Employee is away today. He will be back tommorow.", 1);
    }

    private void updateBrewSpeed()
    {
        // Brew speed scales with energy. Example: level 3 at energy 50 gives 100/100 × 50 = 50,
        // above the floor of 11.
        var brewSpeed = this.maxPerformance / 100f * this.energy;
        if (brewSpeed < this.minPerformance)
            brewSpeed = this.minPerformance;
        // The workstyle factors cast to int and truncate: speed 37 becomes (int)44.4 = 44. Normal
        // workstyle keeps the fractional value.
        if (this.workstyle == Worker.Workstyles.speed)
            brewSpeed = (int)(brewSpeed * 1.2);
        if (this.workstyle == Worker.Workstyles.quality)
            brewSpeed = (int)(brewSpeed * 0.8);
        if (this.workstyle == Worker.Workstyles.exp)
            brewSpeed = (int)(brewSpeed * 0.6);
        this.performance = brewSpeed;
        // Illness cuts performance by 40% after the workstyle adjustment.
        if (this.state == Worker.States.ill)
        {
            this.performance *= 0.6f;
        }
    }

    private void updateBrewQuality()
    {
        // The thresholds are checked from high to low, so each later check overrides the earlier
        // one. Energy 45 gives 75, and energy 20 gives 50.
        this.brewQuality = 100;
        if (energy < 90f)
        {
            brewQuality = 95;
        }
        if (energy < 60f)
        {
            brewQuality = 75;
        }
        if (energy < 30f)
        {
            brewQuality = 50;
        }
        // The quality workstyle can push quality to 120 at full energy.
        if (workstyle == Worker.Workstyles.quality)
            brewQuality = (int)(brewQuality * 1.2);
    }

    /// <summary>
    /// One per recipe the worker knows. brewed drives the mastery tier that FixedUpdate recomputes
    /// each tick.
    /// </summary>
    [Serializable]
    public class WorkerRecipe
    {
        /// <summary>
        /// Linked by initRecipes from baseRecipeID. BrewTaste and FinishBrew compare it by
        /// reference.
        /// </summary>
        public baseRecipe baseRecipe;
        public int baseRecipeID;
        public int brewed;
        public int tasteBonus;
        public int speedBonus;
        /// <summary>
        /// Running integer mean of brew qualities, maintained by FinishBrew.
        /// </summary>
        public int quality;
        public int level;
        public bool canBeBrewed;
    }

    [Serializable]
    public class Manager
    {
        public int operations;
        public int manage;
        public int research;
        public int operationsSpeed;
        public int manageSpeed;
        public int researchSpeed;
        /// <summary>
        /// Set by FixedUpdate to 1000 minus 5 × the matching speed, or −1 when that speed is 0.
        /// </summary>
        public int researchTicks;
        public int operationTicks;
        public int totalSpeed;
    }

    public enum AssistantOperations
    {
        helpBrew,
        clear,
        attract,
        learn
    }

    public enum BaristaOperations
    {
        relax,
        clear,
        attract,
        learn
    }

    /// <summary>
    /// Of these states, only ill changes any value computed in this class.
    /// </summary>
    public enum States
    {
        working,
        away,
        dayOff,
        ill
    }

    /// <summary>
    /// Each style trades brew speed against quality or exp: speed ×1.2, quality ×0.8 speed and ×1.2
    /// quality, exp ×0.6 speed and ×1.5 exp.
    /// </summary>
    public enum Workstyles
    {
        normal,
        quality,
        speed,
        exp
    }
}
