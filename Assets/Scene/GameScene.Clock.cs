using UnityEngine;
using UnityEngine.UI;

/// <summary>The scene: the clock panel, the end-of-day panel, the messages and the night overlay.</summary>
public static partial class GameScene
{
    static partial void BuildClock()
    {
        // UIManagerScript.OpenToolTip centres on its parent's size.
        ((RectTransform)hud).sizeDelta = new Vector2(Screen.width, Screen.height);

        // The clock: the speed buttons are coloured by pnl_time for 0.25, 1 and 4; keys 1 to 4 also give 8.
        pnl_time time = AddUi<pnl_time>("pnl_time", hud);
        ui.pnl_time = time;
        time.sldrTime = Widget<Slider>("sldrTime", time.transform);
        time.sldrTime.maxValue = 143;
        time.sldrTime.wholeNumbers = true;
        time.sldrTime.onValueChanged.AddPersistentListener(v => time.SliderOn());
        gametime clock = game.gametime;
        time.btn_pause = Handler("btn_pause", time.transform, () => clock.setSpeed(0));
        time.btn_normal = Handler("btn_normal", time.transform, () => clock.setSpeed(0.25f));
        time.btn_fast = Handler("btn_fast", time.transform, () => clock.setSpeed(1));
        time.btn_faster = Handler("btn_faster", time.transform, () => clock.setSpeed(4));
        foreach (Button b in new[] { time.btn_pause, time.btn_normal, time.btn_fast, time.btn_faster }) b.gameObject.AddComponent<Image>();
        time.btnEndWorkday = Handler("btnEndWorkday", time.transform, game.goToNextDay);
        ui.arrow = Ui("arrow", time.transform);

        // The end of the day: Game.endDay moves it on screen; the next day button starts the night and closes it.
        Image endDay = Panel("pnl_endDay", hud);
        game.pnl_endDay = endDay;
        ui.openPnlGameObjects.Add(endDay);
        Pnl_endOfDay end = endDay.gameObject.AddComponent<Pnl_endOfDay>();
        end.kpi = Ui("kpi", endDay.transform);
        end.lbl_rating = Widget<Text>("lbl_rating", end.kpi.transform);
        end.lbl_daysLeft = Widget<Text>("lbl_daysLeft", end.kpi.transform);
        end.bankrupt = Ui("bankrupt", endDay.transform);
        Handler("btn_mainMenu", end.bankrupt.transform, game.toMainMenu);
        end.gameEnd = Ui("gameEnd", endDay.transform);
        Handler("btn_mainMenu", end.gameEnd.transform, game.toMainMenu);
        time.btnBeginWorkday = Handler("btn_nextDay", endDay.transform, game.startNight);
        time.btnBeginWorkday.onClick.AddPersistentListener(() => ui.ClosePanel(endDay));

        // The messages: rows are rebuilt from the base row, which stays outside them. Closing a message
        // in its own panel also closes the panel.
        Pnl_messages messages = AddUi<Pnl_messages>("pnl_messages", hud);
        messages.base_row = Template<pnl_baserow_message>("base_row", messages.transform).gameObject;
        messages.rows = Ui("rows", messages.transform);
        Image message = Prefab("messageType_pnl", true).AddComponent<Image>();
        message.gameObject.AddComponent<pnl_baserow_message>().btn_close = Handler("btn_close", message.transform, message.ClosePnl);
        message.gameObject.AddComponent<Pnl_message>();
        ui.messageType_pnl = message;

        // The night overlay, shown by Game during the night (the tooltip is the visuals part's).
        ui.overlay = Widget<Image>("overlay", hud);
        ui.overlay.color = new Color(0, 0, 0, 0);
        ui.overlay.gameObject.SetActive(false);
    }
}
