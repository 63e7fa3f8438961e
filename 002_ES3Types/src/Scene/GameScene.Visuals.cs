using UnityEngine;
using UnityEngine.UI;

/// <summary>The scene: the cameras, the day and night lights, the tooltip, the help pages and the pop-ups.</summary>
public static partial class GameScene
{
    static partial void BuildVisuals()
    {
        // The map camera with its shadow and object cameras; the limits keep it over the map.
        GameObject main = Root("Main Camera");
        main.tag = "MainCamera";
        Camera cam = main.AddComponent<Camera>();
        cam.orthographic = true;
        camera_orto orto = main.AddComponent<camera_orto>();
        orto.camShadows = Root("Shadow Camera").AddComponent<Camera>();
        orto.camObjects = Root("Objects Camera").AddComponent<Camera>();
        orto.minLeft = -2000;
        orto.maxRight = 8000;
        orto.bottomLimit = -4000;
        orto.topLimit = 3000;
        orto.maxTop = -6000;
        orto.maxBottom = 8000;
        ui.mainCam = cam;
        ui.UIcam = Root("UI Camera").AddComponent<Camera>();
        orto.volume = Widget<Slider>("sldr_volume", hud);
        orto.volume.value = 1;
        orto.volume.onValueChanged.AddPersistentListener(v => orto.setAudio());

        // Day and night: the lights follow the game time.
        lighting2d lights = Add<lighting2d>("Lights", null);
        lights.gametime = game.gametime;
        lights.light2d = Add<Light>("light2d", lights.transform);
        lights.light3d = Add<Light>("light3d", lights.transform);
        lights.lightAmbient = Add<Light>("lightAmbient", lights.transform);

        // The tooltip every tooltip component shows, over the whole canvas.
        if (!ui.tooltip)
        {
            ui.tooltip = Ui("tooltip", canvas);
            ui.tooltip.AddComponent<Image>();
            AddUi<Text>("Text", ui.tooltip.transform);
            ui.tooltip.SetActive(false);
        }
        foreach (GameObject r in roots)
            foreach (tooltip t in r.GetComponentsInChildren<tooltip>(true))
            {
                if (!t.baseTooltip) t.baseTooltip = ui.tooltip;
                if (!t.CanvasRect) t.CanvasRect = (RectTransform)canvas;
            }

        // The help: one page shown at a time, a button per page.
        Image helpPnl = Panel("help", hud);
        ui.openPnlGameObjects.Add(helpPnl);
        Button helpBtn = Handler("btn_help", hud.Find("bottomMenu") ?? hud, () => ui.OpenPnl(helpPnl));
        tooltip helpTip = helpBtn.gameObject.AddComponent<tooltip>();
        helpTip.text = "Help: how the game works";
        helpTip.isButton = helpTip.showOnHover = true;
        helpTip.baseTooltip = ui.tooltip;
        helpTip.CanvasRect = (RectTransform)canvas;
        Handler("btn_close", helpPnl.transform, () => ui.ClosePanel(helpPnl));
        Help help = helpPnl.gameObject.AddComponent<Help>();
        string[] titles = { "Goal", "Kiosks", "Customers" };
        for (int i = 0; i < titles.Length; i++)
        {
            HelpPage page = AddUi<HelpPage>("page" + i, help.transform);
            page.title = titles[i];
            Widget<Text>("lbl_title", page.transform).text = titles[i];
            page.gameObject.SetActive(i == 0);
            if (i == 0) help.currentPage = page.gameObject;
            GameObject p = page.gameObject;
            Handler("btn_page" + i, help.transform, () => help.Open(p));
        }
        if (!game.lbl_baseHelp) game.lbl_baseHelp = Widget<Text>("lbl_baseHelp", help.currentPage.transform);

        // Window dragging: each detail panel is its own handle.
        foreach (Image p in new[] { ui.worker_pnl, ui.kiosk_pnl, ui.coffeemachine_pnl, ui.lot_pnl, ui.recipe_pnl, ui.customerType_pnl, ui.messageType_pnl, ui.advOutdoor_pnl, ui.customer_pnl })
            if (p && !p.GetComponent<draghandler>()) p.gameObject.AddComponent<draghandler>().itemBeingDragged = p.gameObject;

        // Income and experience pop-ups: a text that the pop-up copies and destroys after its time.
        popUp pop = AddUi<popUp>("popUp", hud);
        pop.timer = 2;
        pop.basePopUp = Prefab("basePopUp", true);
        pop.basePopUp.AddComponent<Text>();
        pop.basePopUp.AddComponent<Animator>();
        company.office.popUp = pop;
    }
}
