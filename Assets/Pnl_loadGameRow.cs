/*
 * Fills one saved-game row from its Savegame in Start and wires its buttons. Load loads the save
 * by id. Delete opens a confirmation, cancel closes it, and confirm deletes the save by id and
 * destroys the row.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Pnl_loadGameRow: MonoBehaviour {
	public Savegame savegame;
	public Button btn_load;
	public Button btn_delete;
	public Button btn_cancel;
	public Button btn_confirm;
	public Text lbl_name;
	public Text lbl_weekday;
	public Text lbl_date;
	public Text lbl_coffeemachines;
	public Text lbl_kiosks;
	public Text lbl_lots;
	public Text lbl_workers;
	public Text lbl_gameMode;
	public Text lbl_version;
	public Text lbl_cash;
	public Text lbl_profit;

	public GameObject confirmation;

	// Use this for initialization
	void Start () {

		if(savegame){
			lbl_name.text = savegame.title;
			lbl_weekday.text = "Week:" + savegame.week + " Day:" + Helpers.ToDayName(savegame.day);
			lbl_coffeemachines.text = savegame.coffeemachines.ToString() + "x";
			lbl_kiosks.text = savegame.kiosks.ToString() + "x";
			lbl_workers.text = savegame.employees.ToString() + "x";
			lbl_lots.text = savegame.lots.ToString() + "x";
			lbl_cash = lbl_cash.AsMoney(savegame.cash);
			lbl_profit = lbl_profit.AsMoney(savegame.profit);
			lbl_date.text = savegame.date;
			lbl_gameMode.text = savegame.scenarioName;
			// A save with an empty version is shown and stored as "Alpha 1.00", so the comparison
			// below has text to read.
			if(savegame.gameVersion != string.Empty){
				lbl_version.text = savegame.gameVersion;
			}else{
				lbl_version.text = "Alpha 1.00";
				savegame.gameVersion = "Alpha 1.00";
			}

			// Only the first nine characters of both versions are compared. On a mismatch the
			// version is shown in red and loading is disabled.
			if(savegame.gameVersion.Substring(0,9) == Game.gameGlobal.version.Substring(0,9)){
				lbl_version.color = Color.white;

			}else{
				lbl_version.color = Color.red;
				btn_load.Disable();
			}

		}

		btn_load.onClick.AddListener(() => 
		    { Game.gameGlobal.LoadSavegame(savegame.id); }
		);
		btn_delete.onClick.AddListener(() => 
		    { confirmation.SetActive(true); }
		);
		btn_cancel.onClick.AddListener(() => 
		    { confirmation.SetActive(false); }
		);
		// Deleting takes two steps: it runs only from the confirmation's confirm button.
		btn_confirm.onClick.AddListener(() => 
		    { Game.gameGlobal.DeleteSavegame(savegame.id); Destroy(gameObject); }
		);
	} 

	// Update is called once per frame
	void Update () {
	
	}
}
