/*
 * Shows a production department's brew speed, brew quality and kiosk dirt percentages each frame
 * and keeps its manager row matching the assigned manager. assignManager opens the worker picker
 * for this department.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pnl_manager_production: MonoBehaviour {

	private Game game;
	private Company company;

	public Text lbl_brewSpeed;
	public Text lbl_brewQuality;
	public Text lbl_kioskDirt;
	
	public DepartmentProduction department;//every kiosk has that
	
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
		
		if(lbl_brewSpeed) lbl_brewSpeed.text = "+" + department.brewSpeed.ToString() + "%";
		if(lbl_brewQuality) lbl_brewQuality.text = "+" + department.brewQuality.ToString() + "%";
		// Dirt is prefixed with "-", while the other two values get "+".
		if(lbl_kioskDirt) lbl_kioskDirt.text = "-" + department.kioskDirt.ToString() + "%";
		
		//Rows
		if(department.lastUpdateTick > lastUpdateTick){
			// The row is rebuilt only once the department's tick exceeds the cached tick, which
			// then becomes game.tick.
			updateData();
			lastUpdateTick = game.tick;
		}
	}
	
	public void updateData(){
		
		// Without a manager, the row is hidden and its worker set to null.
		if(department.manager){
			pnl_manager.transform.gameObject.SetActive(true);
			pnl_manager.worker = department.manager;
		}else{
			pnl_manager.transform.gameObject.SetActive(false);
			pnl_manager.worker = null;
		}
	}
}
