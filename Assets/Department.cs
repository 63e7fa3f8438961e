/*
 * Shared state for company departments. Research points set the tier through the tierPoints
 * thresholds, and the manager is looked up again by managerId among the company workers.
 */
using UnityEngine;

public class Department : MonoBehaviour
{
    public int id;
    public int tier;
    public int researchPoints;
	public int operationPoints;
	public int ticksToResearchPoint; 
    public int ticksToOperationPoint;
	public Worker manager;
    public int managerId;
	public int[] tierPoints;
	public int lastUpdateTick;

	protected Company company;
	protected Game game;

	// Use this for initialization
	void Start ()
    {
		game = Game.gameGlobal;
		company = game.company;
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

	/// <summary>
	/// The last threshold reached sets the tier. For example, with tierPoints {0,10,30} and 15
	/// points the tier is 2. If no threshold is reached, the tier is left unchanged. tierPoints
	/// must not be empty.
	/// </summary>
	protected void CalcTier()
	{
		for (int i = 0; i < tierPoints.Length; i++)
		{
			if (researchPoints >= tierPoints[i])
			{
				tier = i + 1;
			}
		}
		if (researchPoints > tierPoints[tierPoints.Length - 1]) researchPoints = tierPoints[tierPoints.Length - 1];
	}
	/// <summary>
	/// Каллится при подгрузке сейва и создании
	/// </summary>
	public void updateData()
	{
        updateManager();
    }

    public void updateManager()
    {
        // If no worker matches, manager stays null. If several workers share the id, the last
        // match wins.
        manager = null;
        foreach (Worker worker in company.workers.all)
        {
            if (worker.id == managerId) manager = worker;
        }
    }
}
