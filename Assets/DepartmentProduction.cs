/*
 * Runs the production department on each physics step. A manager's tick settings accrue research
 * points and company business points, and manageSpeed sets the brew speed, brew quality and kiosk
 * dirt values. Save and Load use the DepartmentProduction key, and Load relinks the manager.
 */
using UnityEngine;

public class DepartmentProduction : Department
{
	public int brewSpeed;
	public int brewQuality;
	public int kioskDirt;
	// Use this for initialization
	void Start()
	{
		game = Game.gameGlobal;
		company = game.company;
	}

	void FixedUpdate()
	{
		if (manager)
		{
			if (manager.manager.researchTicks > 0)
			{
				// Reset to 0 and then incremented to 1, so after the first point a point comes
				// every researchTicks steps.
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
			// A manageSpeed of 60 gives brewSpeed 2, brewQuality 4 and kioskDirt 4.
			brewSpeed = manager.manager.manageSpeed / 25;
			brewQuality = manager.manager.manageSpeed / 25 * 2;
			kioskDirt = manager.manager.manageSpeed / 25 * 2;
		}
		else
		{
			// Clearing the counters means a newly assigned manager starts a full interval.
			ticksToResearchPoint = ticksToOperationPoint = 0;
		}

		CalcTier();
	}

    public void Save()
    {
        game.savegameFile.Save<DepartmentProduction>("DepartmentProduction", this);
    }

    public void Load()
    {
        game.savegameFile.LoadInto<DepartmentProduction>("DepartmentProduction", this);
        updateManager();
    }

	/// <summary>
	/// Besides finding the manager, this sets the worker's department and departmentID to this
	/// department.
	/// </summary>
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
