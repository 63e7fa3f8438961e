/*
 * Each frame, shows a department's research progress toward its next tier and colors four tier
 * labels by whether each is reached. When a manager is assigned, it also shows that manager's
 * research and operation speeds per hour.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pnl_manager_tiers: MonoBehaviour {
	
	private Game game;
	private Company company;

	public Text[] lbl_tier;
	public Text lbl_points;
	public Text lbl_researchSpeed;
	public Text lbl_operationsSpeed;
	public Slider sldr_points;

	//internal
	public Department department;//every department has that
	
	// Use this for initialization
	void Start () {
		game = Game.gameGlobal;
		company = game.company;
		
	}
	
	// Update is called once per frame
	void Update () {
		// Past the last threshold the target part is blank, so 120 points show as "120/".
		if(lbl_points) lbl_points.text = department.researchPoints.ToString() + "/" + (department.tier >= department.tierPoints.Length? string.Empty : department.tierPoints[department.tier].ToString());
		if(sldr_points) sldr_points.value = department.researchPoints;

		// lbl_tier must hold at least four entries. At tier 2, labels 0 to 2 turn green and label
		// 3 turns red.
		for(int i = 0; i <= 3; i++){ //4 tiers
			if(lbl_tier[i]){
				if(department.tier >= i) {
					lbl_tier[i].color = Color.green;//reached
				}else{
					lbl_tier[i].color = Color.red;
				}
			}
		}

		if(department.manager){//24 is hours, 50 is ticks in hour
			// 600 research ticks give 1200/600 = 2.0/hour; zero or fewer ticks show "-" instead of
			// dividing.
			if(lbl_researchSpeed) {if(department.manager.manager.researchTicks <= 0){lbl_researchSpeed.text = "-";}else{lbl_researchSpeed.text = (24f * 50f / department.manager.manager.researchTicks).ToString("F1") + "/hour";}}
			if(lbl_operationsSpeed) {if(department.manager.manager.operationTicks <= 0){lbl_operationsSpeed.text = "-";}else{lbl_operationsSpeed.text = (24f * 50f / department.manager.manager.operationTicks).ToString("F1")+"/hour";}}
		}
	}
}
