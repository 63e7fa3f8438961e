/*
 * Shows a marketing department's worker mood and energy each frame and keeps its manager row in
 * step with the department's assigned manager. assignManager opens the worker picker for this
 * department.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pnl_manager_marketing: MonoBehaviour {

	private Game game;
	private Company company;

	public Text lbl_mood;
	public Text lbl_energy;

	public DepartmentMarketing department;//every kiosk has that

	public pnl_baserow_worker pnl_manager;

	public Button assignManager;
	public pnl_usable_workers pnlAvailableManagers;

	public int lastUpdateTick;

	// Use this for initialization
	void Start () {
		game = Game.gameGlobal;
		company = game.company;

		assignManager.onClick.AddListener(() => {pnlAvailableManagers.ShowPanel(transform, department);});	
	}
	
	// Update is called once per frame
	void Update () {

		//Mood and Energy 
		if(lbl_mood) lbl_mood.text = "+" + department.workersMood.ToString() + "%";
		if(lbl_energy) lbl_energy.text = "+" + department.workersEnergy.ToString() + "%";
		
		//Rows
		if(department.lastUpdateTick > lastUpdateTick){
			// Refreshes only when the department's tick is newer than the cached one; the cache
			// then holds game.tick.
			updateData();
			lastUpdateTick = game.tick;
		}
	}

	public void updateData(){

		// The row is visible and bound only while a manager is assigned.
		if(department.manager){
			pnl_manager.transform.gameObject.SetActive(true);
			pnl_manager.worker = department.manager;
		}else{
			pnl_manager.transform.gameObject.SetActive(false);
			pnl_manager.worker = null;
		}
	}
}
