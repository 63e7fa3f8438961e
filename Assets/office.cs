/*
 * Runs the central office: timed tasks, a regenerating pool of business points, and per-day
 * expense tallies. FixedUpdate counts down active tasks and invokes a task's finishAction when its
 * remaining work reaches zero. lastUpdateTick records the game tick whenever the task list
 * changes. Save and Load handle the office under the key "Office" first, then production, HR and
 * marketing, in that order.
 */
using System.Collections.Generic;
using UnityEngine;

public class office : MonoBehaviour
{
    public System.Collections.Generic.List<Task> tasks = new System.Collections.Generic.List<Task>();
    public Company company;

    public popUp popUp;

    //Rates
    public int districtRating = 0;

    //Task manager
    public int businessPoints;
    public int maxBusinessPoints;
    public int lastUpdateTick = 0;

    //Internal states
    public System.Collections.Generic.List<Department> departments;

    //Central Office head
    public Worker CEO;

    //managers
    [System.Serializable]
    public class manager
    {
        public Worker employee;
        public float nextAct;
        public bool operFinance;
        public bool operEquipment;
        public bool operHR;
        public bool operMarketing;
        public bool operResearch;
    }

    public manager[] managers;

    //units
    public DepartmentProduction production;
    public DepartmentHR hr;
    public DepartmentMarketing marketing;
    private Game game;

    public int counter = 0; //lets count how much time we wasted thinking about money
    public int counterMax = 100;

    [System.Serializable]
    public class OfficeExpence : CompanyFinance.Element
    {
        public ExpenceTypes type;
    }

    public OfficeExpence[] expences;

    public void StartTask(Task task)
    {
        task.active = true;
        tasks.Add(task);
        lastUpdateTick = company.game.tick;
    }

    public void cancelTask(Task task)
    {
        tasks.Remove(task);
        GameObject.Destroy(task.gameObject);
        lastUpdateTick = company.game.tick;
    }

    public void finishTask()
    {

    }

    void Start()
    {
        game = Game.gameGlobal;
    }

    /// <summary>
    /// Deducts only when enough points exist. With 5 points, amount 5 leaves 0 and returns true,
    /// while amount 6 returns false and changes nothing.
    /// </summary>
    public bool SpendBusiness(int amount)
    {
        if (amount <= businessPoints)
        {
            businessPoints -= amount;
            return true;
        }
        else return false;
    }
    
    void FixedUpdate()
    {

        //update tasks
        for (var tI = tasks.Count - 1; tI >= 0; tI--)
        {
            // Walking the list backwards lets RemoveAt drop an entry without skipping the next
            // task.
            var task = tasks[tI];
            if (task.active) task.workLeft--;
            if (task.active && task.workLeft == 0)
            {
                //task is over
                task.finishAction.Invoke();
            }
            // An active task that invoked finishAction at 0 drops to -1 on the next step and is
            // removed and destroyed then.
            if (task.workLeft < 0)
            {
                tasks.RemoveAt(tI);
                GameObject.Destroy(task.gameObject);
                lastUpdateTick = company.game.tick;
            }
        }

        //regenerate Business from lobby
        counter++;
        // One point is regained every counterMax+1 fixed steps, 101 by default, up to
        // maxBusinessPoints.
        if (counter > counterMax)
        {
            counter = 0;
            if (businessPoints < maxBusinessPoints) businessPoints++;
        }
    }

    public void AddExpence(int amount, ExpenceTypes expenceType)
    {
        var expence = System.Array.Find(expences, f => f.type == expenceType);
        // Adds the amount to the slot for the current day of the game week.
        expence.value[Game.gameGlobal.gametime.day] += amount;
    }

    public void nextWeek()
    {
        // Clears the seven daily slots and the weekly total of each expense.
        foreach (var o in expences)
        {
            for (int i = 0; i <= 6; i++)
                o.value[i] = 0;
            o.amountWeek = 0;
        }
    }

    public void Save()
    {
        game.savegameFile.Save<office>("Office", this);

        production.Save();
        hr.Save();
        marketing.Save();
    }

    public void Load()
    {
        game.savegameFile.LoadInto<office>("Office", this);

        production.Load();
        hr.Load();
        marketing.Load();
    }
}
