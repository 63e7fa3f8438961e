/*
 * Keeps the in-game clock and speed. FixedUpdate advances seconds, minutes and hours, Update
 * handles the speed keys and names the stage of the day, and setSpeed changes Unity's time scale.
 * Because FixedUpdate runs on scaled time, the scale set here also sets how fast the clock runs.
 */
using UnityEngine;

public class gametime : MonoBehaviour {
	public int week;
	public int day;
	public int daysFromStart;
	public int hour = 9;
	public int minute;
	public int second;
	public string stage;
    public int lastUpdateTick;

	public float rotatespeed;
	private Game game;
	public float gamespeed;

    public bool timeStopped;

    public void setSpeed(float new_speed)
    {
        // When resuming from speed 0, the tick is stamped one ahead of the current one.
        if (gamespeed == 0)
            lastUpdateTick = game.tick + 1;
        else lastUpdateTick = game.tick;
        Time.timeScale = new_speed;
        gamespeed = new_speed;
    }

    public void stopTime()
    {
        setSpeed(0);
        timeStopped = true;
    }

    public void resumeTime()
    {
        setSpeed(0.25f);
        timeStopped = false;
    }

	// Use this for initialization
	void Start () {
		game = Game.gameGlobal;
        setSpeed(0.25f);
    }

    void FixedUpdate()
    {

        if (game.started)
        {
            // Adds 3 game seconds per fixed step, so 20 steps make a minute.
            second += 3;
        }
        if (second >= 60)
        {
            second = 0;
            minute++;

        }
        // hour keeps rising past 23 here; the stage check below treats those hours as Night.
        if (minute >= 60)
        {
            minute = 0;
            hour++;
        }
    }

    // Update is called once per frame
    void Update () {
        if (game.started && !timeStopped)
        {
            // The speed keys work only while the game has started and stopTime has not stopped
            // time.
            if (Input.GetKeyDown("1"))
            {
                setSpeed(0.25f);
            }
            if (Input.GetKeyDown("2"))
            {
                setSpeed(1f);
            }
            if (Input.GetKeyDown("3"))
            {
                setSpeed(4f);
            }
            if (Input.GetKeyDown("4"))
            {
                setSpeed(8f);
            }
        }
		// Each hour falls in one range; 11-13 and 15-18 share the name Workday.
		if (hour >= 6 && hour < 9) {
			stage = "Early morning";
		}
		if (hour >= 9 && hour < 11) {
			stage = "Begin workday";
		}
		if (hour >= 11 && hour < 13) {
			stage = "Workday";
		}
		if (hour >= 13 && hour < 15) {
			stage = "Lunch";
		}
		if (hour >= 15 && hour < 18) {
			stage = "Workday";
		}
		if (hour >= 18 && hour < 19) {
			stage = "End workday";
		}
		if (hour >= 19 && hour < 21) {
			stage = "Supper";
		}
		if (hour >= 21 && hour < 23) {
			stage = "Evening";
		}
		if (hour >= 23 || hour < 6) {
			stage = "Night";
		}
		
	
	}	
}
