/*
 * Each frame, fills the end-of-day summary from the global game state. It names the weekday from
 * gametime.day and shows the day, week and profit/loss money values. It maps company.bankruptcyLvl
 * to a colored label. Only in the "Uncle Joe Challenge" scenario does it show the KPI block, a
 * rating, a day countdown and the game-end panel. Game and Company are fetched once in Start and
 * read on every Update. The bankrupt panel starts hidden and is turned on once the bankruptcy
 * level reaches 4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Pnl_endOfDay: MonoBehaviour {
	public Text lbl_dayInfo;
	public Text lbl_weekInfo;
	public Text lbl_week;
	public Text lbl_profitloss;
	public Text lbl_profitloss2;
	public Text lbl_day;
	public Text lbl_daysLeft;
	public Text lbl_bankruptcy;
	public Text lbl_rating;

	//internal
	Game game;
	Company company;
	public GameObject bankrupt;
	public GameObject gameEnd;
	public GameObject parent;
	public GameObject kpi;

	// Use this for initialization
	void Start () {
		game = Game.gameGlobal;
		company = game.company;
		bankrupt.SetActive(false);

		// Fix for text positions differences in the editor and in standalone build
		parent.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
		parent.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
	}
	
	// Update is called once per frame
	void Update () {

		string dayName = string.Empty;

		gametime time = game.gametime;
		// Days run 0 to 6 from Monday; any other value leaves dayName empty.
		if (time.day == 0) dayName = "Monday";
		if (time.day == 1) dayName = "Tuesday";
		if (time.day == 2) dayName = "Wednesday";
		if (time.day == 3) dayName = "Thursday";
		if (time.day == 4) dayName = "Friday";
		if (time.day == 5) dayName = "Saturday";
		if (time.day == 6) dayName = "Sunday";

		if(lbl_dayInfo) lbl_dayInfo.text = "End of " + dayName + " (week #" + time.week + ") \r\n";
		if(lbl_day) lbl_day = lbl_day.AsMoney(company.finance.netTotal[time.day]);
		if(lbl_week) lbl_week = lbl_week.AsMoney(company.finance.netWeek[time.week]);
		if(lbl_profitloss) lbl_profitloss = lbl_profitloss.AsMoney (company.finance.liabilities [3].value [game.gametime.week]);
		if(lbl_profitloss2) lbl_profitloss2 = lbl_profitloss2.AsMoney (company.finance.liabilities [3].value [game.gametime.week]);

		if(lbl_bankruptcy){
			if(company.bankruptcyLvl == 0){lbl_bankruptcy.text = "none"; lbl_bankruptcy.color = Color.white;}
			if(company.bankruptcyLvl == 1){lbl_bankruptcy.text = "moderate"; lbl_bankruptcy.color = Color.yellow;}
			if(company.bankruptcyLvl == 2){lbl_bankruptcy.text = "high"; lbl_bankruptcy.color = Colors.PastelOrange;}
			if(company.bankruptcyLvl == 3){lbl_bankruptcy.text = "pre-bankruptcy"; lbl_bankruptcy.color = Color.red;}
		}

		if(kpi){
			kpi.SetActive(game.scenarioName == "Uncle Joe Challenge");
		}

		if(lbl_rating){
			if(game.scenarioName == "Uncle Joe Challenge"){
				// The checks run in order and later ones overwrite earlier ones: 150000 passes the
				// first two positive checks and ends as GOOD, while 250000 ends as EXCELLENT.
				if(company.finance.liabilities[3].value[game.gametime.week] < 0) { lbl_rating.text = "FAIL"; lbl_rating.color = Color.red; }
				if(company.finance.liabilities[3].value[game.gametime.week] > 0) { lbl_rating.text = "CASUAL"; lbl_rating.color = Color.yellow; }
				if(company.finance.liabilities[3].value[game.gametime.week] > 100000) { lbl_rating.text = "GOOD"; lbl_rating.color = Color.green; }
				if(company.finance.liabilities[3].value[game.gametime.week] > 200000) { lbl_rating.text = "EXCELLENT"; lbl_rating.color = Color.green; }
			}else{
				lbl_rating.text = "-";
			}
		}

		if(lbl_daysLeft){
			if(game.scenarioName == "Uncle Joe Challenge") {
				// Counts down from 13: after 5 days from start it shows 8. The game-end panel
				// below uses the same 13, so it appears when this reads 0.
				int daysLeft = 13 - game.gametime.daysFromStart;
				lbl_daysLeft.text = daysLeft.ToString();
			}else{
				lbl_daysLeft.text = "-";
			}
		}

		if(company.bankruptcyLvl == 4) {bankrupt.SetActive(true);}
		// This runs after the bankruptcy check, so a game that is not started hides the panel even
		// at level 4.
		if(game.started == false) {bankrupt.SetActive(false);}

		if(gameEnd){
			if(game.scenarioName == "Uncle Joe Challenge"){
				if(game.gametime.daysFromStart == 13){
					gameEnd.SetActive(true);
				}else{
					gameEnd.SetActive(false);
				}
			}else{
				gameEnd.SetActive(false);
			}
		}

	}
}
