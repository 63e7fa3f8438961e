using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>The scene: the cameras, the day and night lights, the tooltip, the help pages, the pop-ups, the pedestrian light and the map scenery.</summary>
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
        orto.camObjects.gameObject.AddComponent<ObliqueProjection>();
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
        Text volumeLbl = Widget<Text>("lbl_volume", hud);
        volumeLbl.text = "100%";
        orto.volume.onValueChanged.AddPersistentListener(volumeLbl.gameObject.AddComponent<ShowSliderValue>().UpdateLabel);

        // Day and night: the lights follow the game time.
        lighting2d lights = Add<lighting2d>("Lights", null);
        lights.gametime = game.gametime;
        lights.light2d = Add<Light>("light2d", lights.transform);
        lights.light3d = Add<Light>("light3d", lights.transform);
        lights.lightAmbient = Add<Light>("lightAmbient", lights.transform);
        ChangeColor tint = lights.lightAmbient.gameObject.AddComponent<ChangeColor>();
        foreach (var (name, set) in new (string, UnityAction<float>)[] { ("sldr_red", tint.SetRed), ("sldr_green", tint.SetGreen), ("sldr_blue", tint.SetBlue) })
        {
            Slider s = Widget<Slider>(name, hud);
            s.value = 1;
            s.onValueChanged.AddPersistentListener(set);
        }

        // The pedestrian light by the crossing: green and red in turn, 300 physics steps each.
        walkLight walk = Add<walkLight>("walkLight", null);
        walk.green = Obj("green", walk.transform);
        walk.red = Obj("red", walk.transform);
        walk.red.SetActive(false);
        walk.greenTimer = walk.redTimer = 300;

        // A piece of map scenery on iso coordinates: the handle moves its 3D body and 2D sprite, another sprite follows
        // the body, a marker places its 3D object along the street, inv follows the 2D sprite; the hud's info button
        // flips the overlays; the life bar's cutoff follows the mouse.
        GameObject scenery = Root("scenery");
        scenery.AddComponent<obscureJS>();
        IsoObjectPlacer placer = Add<IsoObjectPlacer>("placer", scenery.transform);
        placer.object3d = Rendered<MeshRenderer>("object3d", scenery.transform);
        placer.object2d = Rendered<SpriteRenderer>("object2d", scenery.transform);
        placer.x = 300;
        placer.y = 200;
        placer.z = 20;
        objMover mover = Add<objMover>("handle", scenery.transform);
        mover.obj = placer;
        mover.height = placer.z;
        mover.transform.position = new Vector3(placer.x, placer.y, 0);
        Add<obj2d>("sprite", scenery.transform).object3d = placer.object3d;
        Add<locate3dobject>("marker", scenery.transform).transform.localPosition = new Vector3(483, 0, 0);
        placer.object2d.AddComponent<invSync>().inv = Obj("inv", scenery.transform);
        infoOverlay info = scenery.AddComponent<infoOverlay>();
        info.objects = new[] { Obj("overlay", scenery.transform), Obj("overlay", scenery.transform) };
        foreach (GameObject o in info.objects) o.SetActive(false);
        Handler("btn_info", hud, info.toggle);
        Rendered<MeshRenderer>("LifeBar", scenery.transform).AddComponent<LifeBar>();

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

    /// <summary>An object drawn with its own material.</summary>
    static GameObject Rendered<T>(string name, Transform parent) where T : Renderer
    {
        T r = Add<T>(name, parent);
        r.sharedMaterial = new Material((Shader)null);
        return r.gameObject;
    }
}
