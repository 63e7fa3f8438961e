/*
 * Runs the HR department on each physics step while a manager is assigned. Research ticks earn
 * department points, operation ticks earn company business points, and manageSpeed sets the mood
 * and energy bonuses. Save and Load use the key DepartmentHR, and loading relinks the manager.
 */
using UnityEngine;

public class DepartmentHR : Department
{
	public int workersMood;
	public int workersEnergy;
	// Use this for initialization
	void Start()
	{
		game = Game.gameGlobal;
		company = game.company;
	}

	// Update is called once per frame
	void Update()
	{

	}

	void FixedUpdate()
	{
		if (manager)
		{
			if (manager.manager.researchTicks > 0)
			{
				// The check comes before the increment. With researchTicks 3, the first point
				// comes on step 4 and then one every 3 steps.
				if (ticksToResearchPoint >= manager.manager.researchTicks)
				{
					researchPoints++;
					ticksToResearchPoint = 0;
				}
				ticksToResearchPoint++;
			}
			if (manager.manager.operationTicks > 0)
			{
				if (ticksToOperationPoint >= manager.manager.operationTicks)
				{
					company.office.businessPoints++;
					ticksToOperationPoint = 0;
				}
				ticksToOperationPoint++;
			}
			// Integer division: a manageSpeed of 60 gives mood 2 and energy 4.
			workersMood = manager.manager.manageSpeed / 25;
			workersEnergy = manager.manager.manageSpeed / 25 * 2;
		}
		else
		{
			// Without a manager, both counters restart from zero.
			ticksToResearchPoint = ticksToOperationPoint = 0;
		}
		
		CalcTier();
	}

    public void Save()
    {
        game.savegameFile.Save<DepartmentHR>("DepartmentHR", this);
    }

    public void Load()
    {
        game.savegameFile.LoadInto<DepartmentHR>("DepartmentHR", this);
        updateManager();
    }

	public void updateManager()
	{
		manager = null;
		foreach (Worker worker in company.workers.all)
		{
			if (worker.id == managerId)
			{
				manager = worker;
				// Links the worker back to this department.
				worker.department = this;
				worker.departmentID = id;
            }
		}
	}
}
