/*
 * Mirrors the game clock in the HUD every frame: week, time, day, stage, a slider and a clock
 * hand. The speed-button highlights and the company and scenario names refresh only when gametime
 * reports a newer update tick. Moving the slider jumps both the clock and the global tick to the
 * chosen time.
 */
using UnityEngine;
using UnityEngine.UI;

public class pnl_time : MonoBehaviour
{
    public Text lblWeek;
    public Text lblDay;
    public Text lblTime;
    public Text lblStage;

    public Text lblCompanyName;
    public Text lblScenarioName;
    public Text lblVersion;

    public Slider sldrTime;
    public GameObject clock;
    public gametime gameTime;
    public string stage;

    public Button btnBeginWorkday;
    public Button btnEndWorkday;

    public Button btn_pause;
    public Button btn_normal;
    public Button btn_fast;
    public Button btn_faster;

    public int lastUpdateTick = -1;

    void Start()
    {
        lblVersion.text = Game.gameGlobal.version;
    }

    void Update()
    {
        lblWeek.text = gameTime.week.ToString();
        lblTime.text = Helpers.ToHourMin(Game.gameGlobal.tick);
        lblDay.text = Helpers.ToDayName(gameTime.day);
        // Turns half a degree per minute since midnight, negated so the hand moves clockwise. For
        // example, 3:00 is 180 minutes, giving -90 degrees, so the hand turns once every 12 hours.
        clock.transform.rotation = Quaternion.Euler(0,0,- (gameTime.hour*60 + gameTime.minute) * 0.5f);
        lblStage.text = gameTime.stage;
        sldrTime.value = gameTime.hour * 6 + gameTime.minute / 10;

        if (lastUpdateTick < gameTime.lastUpdateTick)
        {
            lastUpdateTick = gameTime.lastUpdateTick;

            btn_normal.GetComponent<Image> ().color =Color.white;
            btn_fast.GetComponent<Image> ().color =Color.white;
            btn_faster.GetComponent<Image> ().color =Color.white;

            if (gameTime.gamespeed == 0.25f)
                btn_normal.GetComponent<Image> ().color =Color.green;
            if (gameTime.gamespeed == 1f)
                btn_fast.GetComponent<Image> ().color =Color.green;
            if (gameTime.gamespeed == 4f)
                btn_faster.GetComponent<Image> ().color =Color.green;

            lblCompanyName.text = Game.gameGlobal.company.title;
            lblScenarioName.text = Game.gameGlobal.scenarioName;
        }
    }

    public void SliderOn()
    {
        // Uses twenty ticks per game minute. Slider 82 is 820 minutes, so from 13:00 (780) the
        // tick grows by 40 × 20 = 800; then hour = 82 / 6 = 13 and minute = 40. Moving the slider
        // back makes the change negative.
        Game.gameGlobal.tick += ((int) sldrTime.value * 10 - gameTime.hour * 60 - gameTime.minute) * 20;
        gameTime.hour = (int) sldrTime.value / 6;
        gameTime.minute = (int) (sldrTime.value * 10 - gameTime.hour * 60);
    }

    public void SliderOff()
    {

    }
}
