/*
 * Runs the marketing department on each physics step. An assigned manager's tick settings turn
 * steps into research points here and business points for the company office. manageSpeed sets the
 * mood and energy values. Loading from the DepartmentMarketing key relinks the manager by id.
 */
using UnityEngine;

public class DepartmentMarketing : Department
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
				if (ticksToResearchPoint >= manager.manager.researchTicks)
				{
					researchPoints++;
					ticksToResearchPoint = 0;
				}
				ticksToResearchPoint++;
			}
			if (manager.manager.operationTicks > 0)
			{
				// A zero or negative operationTicks skips this block, so no business points are
				// earned.
				if (ticksToOperationPoint >= manager.manager.operationTicks)
				{
					company.office.businessPoints++;
					ticksToOperationPoint = 0;
				}
				ticksToOperationPoint++;
			}
			// For example, a manageSpeed of 49 gives mood 1 and energy 2, because 49/25 truncates
			// to 1.
			workersMood = manager.manager.manageSpeed / 25;
			workersEnergy = manager.manager.manageSpeed / 25 * 2;
		}
		else
		{
			ticksToResearchPoint = ticksToOperationPoint = 0;
		}

		// Runs even without a manager, so the tier and the research cap still hold after loading.
		CalcTier();
	}

    public void Save()
    {
        game.savegameFile.Save<DepartmentMarketing>("DepartmentMarketing", this);
    }

    public void Load()
    {
        game.savegameFile.LoadInto<DepartmentMarketing>("DepartmentMarketing", this);
        // Relinking must follow LoadInto because only managerId is used to find the worker.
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
				worker.department = this;
				worker.departmentID = id;
            }
		}
	}
}
