/*
 * Keeps the company's roster of hired workers and moves them between the shop, the usable pool,
 * kiosks and office departments. The all list is the master roster; working, usable and office are
 * views that update rebuilds, and hiring, firing and every assignment call it after changing a
 * worker. Interviews, bargaining and paid operations are queued on the office as Task objects,
 * whose callbacks apply the result when the task ends. SaveAll writes a count plus one entry per
 * worker, and LoadAll rebuilds the roster from those keys.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Workers : MonoBehaviour
{
    public List<Worker> all;
    public List<Worker> usable;
    public List<Worker> working;
    public List<Worker> office;
    public List<Worker> outsource;
    public pnl_usable_workers pnl_usable;
    public pnl_usable_workers pnl_usable2;
    public pnl_usable_workers pnl_usable3;
    public GameObject usableHolder;
    public shop.employees shop;
    private Game game;
    public int lastUpdateTick;

    /// <summary>
    /// This initial value is replaced in Start by game.company.
    /// </summary>
    private Company company = Company.companyGlobal;
    public List<WorkerOperation> Operations;
    public GameObject holder;
    public GameObject prefab;

    // Use this for initialization
    void Start()
    {
        game = Game.gameGlobal;
        company = game.company;
        // all must be filled from the holder before update derives the views from it.
        updateFromHolder();
        update();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void update()
    {
        // working, usable and office are cleared here; working is filled again from kiosk
        // baristas, usable and office from the workers in those locations.
        working.Clear();
        usable.Clear();
        office.Clear();
        foreach (var kiosk in company.kiosks.all)
        {
            if (kiosk.barista)
            {
                working.Add(kiosk.barista);
            }
        }
        foreach (var worker in all)
        {
            if (worker.location == ObjectBehaviour.Locations.usable)
            {
                usable.Add(worker);
            }
            if (worker.location == ObjectBehaviour.Locations.office)
            {
                office.Add(worker);
            }
        }

        // Records the tick of the last rebuild of the views.
        lastUpdateTick = Game.gameGlobal.tick;
    }

    private void updateFromHolder()
    {
        all.Clear();
        foreach (var worker in holder.transform.GetComponentsInChildren<Worker>())
        {
            all.Add(worker);
        }
    }

    public void Hire(Worker worker)
    {
        worker.gameObject.transform.SetParent(usableHolder.transform);
        worker.location = ObjectBehaviour.Locations.usable;
        // The worker is added to all before update so it appears in usable; only then is its offer
        // taken off the shop.
        all.Add(worker);
        update();
        shop.removeOffer(worker);
    }

    public void fire(Worker worker)
    {
        DestroyImmediate(worker.gameObject); //worker wiil be removed from hierarchy
        // Removed from all before update so the worker drops out of every view.
        all.Remove(worker);
        update();
    }

    public void interview(Worker worker)
    {
        worker.interviewed = true;
    }

    public void StartInterview(Worker worker)
    {
        Task task = new GameObject("Task").AddComponent<Task>();
        // The lambda runs once the office finishes the task. Interviewing passes 100 as the task
        // size, against 200 for bargaining, which lowers Salary by 4 when it completes.
        task.InintiateTask(worker, () => company.workers.interview(worker), 100, "Interview worker");
        worker.task = task;
        company.office.StartTask(task);
    }

    public void StartBargain(Worker worker)
    {
        Task task = new GameObject("Task").AddComponent<Task>();
        task.InintiateTask(worker, () => company.workers.bargain(worker), 200, "Bargain worker");
        worker.task = task;
        company.office.StartTask(task);
    }

    public void bargain(Worker worker)
    {
        worker.bargained = true;
        worker.Salary -= 4;
    }

    public void StartOperation(Worker worker, Doer doer, WorkerOperation operation)
    {
        Task task = new GameObject("Task").AddComponent<Task>();
        // Charged at task start, as cash out and as an office expense, like the other operations.
        company.finance.AddCashOut(worker.getOperationPrice(doer, operation), CashOutTypes.Operations);
        company.office.AddExpence(worker.getOperationPrice(doer, operation), ExpenceTypes.Salary);
        // operation.action(worker) is called now to build the callback; the time and the price
        // come from the worker for this doer and operation.
        task.InintiateTask(worker, operation.action(worker), worker.getOperationTime(doer, operation), operation.name + " worker (" + doer.name + ")");
        worker.task = task;
        company.office.StartTask(task);
    }

    public void assign(Kiosk kiosk, Worker worker)
    {
        // Only kioskID is set here; location and the kiosk's baristaID are left as they were,
        // unlike in assignBarista.
        worker.kioskID = kiosk.id;

        worker.updateData();
        worker.getHourSalary();
        kiosk.lastWorkersUpdateTick = Game.gameGlobal.tick;
        kiosk.updateEmployee();
        update();
    }

    public void assignBarista(Kiosk kiosk, Worker worker)
    {
        worker.kioskID = kiosk.id;
        worker.location = ObjectBehaviour.Locations.kiosk;
        worker.updateData();
        worker.lastUpdate = Game.gameGlobal.tick;
        worker.getHourSalary();


        // The link is stored on both sides, worker.kioskID and kiosk.baristaID, and the kiosk's
        // tick is stamped before updateEmployee runs.
        kiosk.baristaID = worker.id;
        kiosk.lastWorkersUpdateTick = Game.gameGlobal.tick;
        kiosk.updateEmployee();

        update();
    }

    public void assignManager(Department department, Worker worker)
    {
        worker.departmentID = department.id;
        worker.location = ObjectBehaviour.Locations.office;
        worker.updateData();
        worker.lastUpdate = Game.gameGlobal.tick;
        worker.getHourSalary();

        // As with kiosks, both sides are linked, here department.managerId and
        // worker.departmentID.
        department.managerId = worker.id;
        department.lastUpdateTick = Game.gameGlobal.tick;
        department.updateData();

        update();
    }

    public void unAssign(Worker worker)
    {
        Kiosk workerKiosk = null;
        // worker.Kiosk is read while kioskID is still set, and the saved reference is used to
        // refresh the kiosk after the worker's data is updated.
        if (worker.Kiosk)
        {
            workerKiosk = worker.Kiosk;
            worker.kioskID = -1;
        }

        if (worker.department)
        {
            worker.department.lastUpdateTick = Game.gameGlobal.tick;
            worker.department.managerId = -1;
            worker.department.updateManager();
            worker.departmentID = -1;
        }

        worker.location = ObjectBehaviour.Locations.usable;
        worker.updateData();
        if (workerKiosk != null)
        {
            // baristaID is cleared only if this worker holds it, so another barista keeps the
            // slot.
            if (workerKiosk.barista == worker) workerKiosk.baristaID = -1;
            workerKiosk.lastWorkersUpdateTick = Game.gameGlobal.tick;
            workerKiosk.updateEmployee();
        }

        update();
    }

    public void NextDay()
    {
        foreach (var worker in all)
        {
            // Applied to every hired worker once per day: energy is restored, the daily counters
            // are reset and state is set back to working.
            worker.energy += worker.energyRestoreSpeed;
            worker.lastUpdate = Game.gameGlobal.tick;
            worker.hoursWorkedToday = 0;
            worker.earnedToday = 0;
            if (worker.Kiosk) worker.getHourSalary();
            worker.state = Worker.States.working;

            // The int overload of Random.Range excludes its upper bound, so this draws 1 out of
            // 0..14, a 1 in 15 chance per worker per day.
            if (Random.Range(0, 15) == 1) worker.getIll();
            
        }

        // The shop is refilled only while it holds fewer than 3 offers; after that, its array and
        // panel are refreshed.
        if (shop.employeeOffers.Count() < 3)
        {
            shop.GenerateNewRandom();
            shop.updateArray();
            shop.pnl_shop.updateData();
        }
    }

    public void SaveAll()
    {
        // The count is written first because LoadAll reads it to know how many Worker keys follow.
        game.savegameFile.Save<int>("workersCount", all.Count);
        for (int i = 0; i < all.Count; i++)
            SaveWorker(all[i].GetComponent<Worker>(), i);
    }

    private void SaveWorker(Worker worker, int id)
    {
        // Keys run Worker0, Worker1 and onward, in the order of all.
        game.savegameFile.Save<Worker>("Worker" + id, worker);
    }

    public void LoadAll()
    {
        // The child count is read once before the loop, so the index range stays fixed while the
        // children are destroyed.
        for (int i = holder.transform.childCount, j = 0; j < i; j++)
            Destroy(holder.transform.GetChild(j).gameObject);

        all.Clear();
        var workersCount = game.savegameFile.Load<int>("workersCount");
        for (int i = 0; i < workersCount; i++)
            LoadPrefab(i);
        // As the shop does at its start: offers take ids past the loaded workers', so none is reused.
        foreach (Worker worker in all)
            shop.id = Mathf.Max(shop.id, worker.id);
        // For example, loaded ids 3, 7 and 5 set shop.id to 7, so two offers become 8 and 9.
        foreach (Worker offer in shop.employeeOffers)
            offer.id = ++shop.id;
        update();
    }

    private void LoadPrefab(int id)
    {
        GameObject newWorker = Instantiate(prefab);
        game.savegameFile.LoadInto<Worker>("Worker" + id, newWorker.GetComponent<Worker>());
        newWorker.transform.SetParent(holder.transform);
        // Start is called by hand right after the saved fields are loaded, before the worker joins
        // all.
        newWorker.GetComponent<Worker>().Start();
        all.Add(newWorker.GetComponent<Worker>());
    }

}
