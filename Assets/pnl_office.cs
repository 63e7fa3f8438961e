/*
 * Shows the company office's business points as a slider and "points/max" text, refreshed every
 * frame, and shows a face generated once at Start as the CEO portrait. reInit lets callers reset
 * the update ticks of the three manager panels.
 */
using UnityEngine;

public class pnl_office : MonoBehaviour {

	public Company company;

	public office office;
	
	public GameObject managersHolder;
	public GameObject baseMgr;

	public UnityEngine.UI.Slider sld_operationPoints;
	public UnityEngine.UI.Text lbl_operationPoints;

	public UnityEngine.UI.Image CEO;
	public Sprite icon;

	public Pnl_manager_production pnl_manager_production;
	public Pnl_manager_HR pnl_manager_hr;
	public Pnl_manager_marketing pnl_manager_marketing;

	void Start(){
		icon = Game.gameGlobal.faceGen.generate();

		CEO.sprite = icon;
	}

	void Update () {
		// Reads company.office rather than the office field; with 3 of 10 points the label reads
		// "3/10".
		sld_operationPoints.maxValue = (float)company.office.maxBusinessPoints;
		sld_operationPoints.value = (float)company.office.businessPoints;
		lbl_operationPoints.text = company.office.businessPoints + "/" + company.office.maxBusinessPoints;
	}

	public void reInit(){
		pnl_manager_production.lastUpdateTick = -1;
		pnl_manager_hr.lastUpdateTick = -1;
		pnl_manager_marketing.lastUpdateTick = -1;
	}

}
