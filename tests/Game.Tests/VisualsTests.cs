/*
 * Checks the presentation layer: camera movement and bounds, the day light, tooltips, help pages
 * and tab groups, panel dragging, generated portraits, floating labels over kiosks, the pedestrian
 * light, the scenery handle, and the menu and hud effects. Each test starts its own game through
 * Play and drives it with key presses, mouse positions, clicks, drags and direct calls on
 * components. It then reads transforms, component fields, and light and material values.
 * OpenKioskPanel lets several tests reach a kiosk panel by clicking the first kiosk in the world.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The map camera, the day light, tooltips, help and tab groups, window dragging, portraits, floating labels, the pedestrian light, the scenery and the menu and hud helpers.</summary>
public class VisualsTests
{
    const string Hud = "Canvas/mainIntefrace/";

    /// <summary>
    /// Clicks the first kiosk's world object by name and runs two frames so its panel is created.
    /// Returns the path of that clone under the hud's panel holder.
    /// </summary>
    static string OpenKioskPanel(Game game)
    {
        Host.Click("company/kiosks/holder/" + game.company.kiosks.all[0].name);
        Play.Run(2);
        return Hud + "pnlsHolder/kiosk_pnl(Clone)";
    }

    [Fact]
    public void KeysScrollAndZoomTheMapAndLocateCentresAKiosk()
    {
        Game game = Play.Scenario();
        Camera cam = UIManagerScript.UIManagerGlobal.mainCam;
        camera_orto orto = cam.GetComponent<camera_orto>();
        float x = cam.transform.localPosition.x;
        // D moves the camera right by 16. With LeftShift pressed first, A takes it from x + 16 to
        // x - 16, a step of 32, which is twice the plain step.
        Input.PressKey(KeyCode.D);
        Play.Run(1);
        Assert.Equal(x + 16, cam.transform.localPosition.x);
        Input.PressKey(KeyCode.LeftShift);
        Input.PressKey(KeyCode.A);
        Play.Run(1);
        Assert.Equal(x - 16, cam.transform.localPosition.x);

        // Two presses of Equals bring koeff to 2 and the orthographic size to a quarter of the
        // screen height. One press of Minus brings koeff back to 1.
        Input.PressKey(KeyCode.Equals);
        Play.Run(1);
        Input.PressKey(KeyCode.Equals);
        Play.Run(2);
        Assert.Equal(2f, orto.koeff);
        Assert.Equal(Screen.height / 4f, cam.orthographicSize);
        Input.PressKey(KeyCode.Minus);
        Play.Run(2);
        Assert.Equal(1f, orto.koeff);

        // Far past the right edge the camera is held within the map.
        cam.transform.localPosition = new Vector3(100000, cam.transform.localPosition.y, cam.transform.localPosition.z);
        Play.Run(1);
        // With koeff back at 1, the clamp keeps the camera's centre half a screen width left of
        // maxRight, so the view's right edge ends at maxRight.
        Assert.Equal(orto.maxRight - Screen.width / 2, cam.transform.localPosition.x);

        // The volume slider sets AudioListener.volume and prints it as a whole percentage.
        Host.Set(Hud + "sldr_volume", "0.25");
        Assert.Equal(0.25f, AudioListener.volume);
        Assert.Equal("25%", Host.Find(Hud + "lbl_volume").GetComponent<Text>().text);

        Kiosk kiosk = game.company.kiosks.all[0];
        // Locate centres the camera on the kiosk in x and y and zooms in to koeff 2.
        Host.Click(OpenKioskPanel(game) + "/btn_locate");
        Assert.Equal(kiosk.transform.position.x, cam.transform.position.x);
        Assert.Equal(kiosk.transform.position.y, cam.transform.position.y);
        Assert.Equal(2f, orto.koeff);
    }

    [Fact]
    public void TheLightsFollowTheGameTime()
    {
        Game game = Play.Scenario();
        lighting2d lights = Object.FindObjectOfType<lighting2d>();
        // The 2d light's intensity is sampled after 110 frames. At the faster speed, the light
        // clock then passes 3600. At that point x must equal time / 300, and the 3d light's pitch
        // must match x to one decimal place. The 2d light must also be brighter than in the
        // morning.
        Play.Run(110);
        float morning = lights.light2d.intensity;
        Host.Click(Hud + "pnl_time/btn_faster");
        Play.Run(300);
        Assert.True(lights.time >= 3600);
        Assert.Equal(lights.time / 300, lights.x);
        Assert.Equal(lights.x, lights.light3d.transform.eulerAngles.x, 1);
        Assert.True(lights.light2d.intensity > morning);
    }

    [Fact]
    public void ATooltipShowsAfterHalfASecondStillEvenPausedAtOnceOnRightClickAndHidesOnLeave()
    {
        Game game = Play.Scenario();
        GameObject tip = UIManagerScript.UIManagerGlobal.tooltip;
        string help = Hud + "bottomMenu/btn_help";
        // Time is paused first. The tooltip is hidden after 10 frames of hovering and shown after
        // 30, so its delay keeps running while the game clock is stopped. Leaving the element
        // hides the tooltip at once.
        Host.Click(Hud + "pnl_time/btn_pause");
        Host.Hover(help);
        Play.Run(10);
        Assert.False(tip.activeSelf);
        Play.Run(20);
        Assert.True(tip.activeSelf);
        Assert.StartsWith("Help: how the game works", tip.GetComponentInChildren<Text>().text);
        Host.Leave(help);
        Assert.False(tip.activeSelf);

        // An element without showOnHover stays quiet when the mouse moves over it and rests.
        string sign = Hud + "adverts/billboard1/btn_assignKiosk";
        Host.Hover(sign);
        Input.mousePosition = new Vector3(300, 300, 0);
        Play.Run(30);
        Assert.False(tip.activeSelf);
        Host.Leave(sign);

        // A right click shows the tooltip without waiting. After Helpers.Disable gives the button
        // a reason, the tooltip contains that reason inside a colour tag.
        Host.RightClick(help);
        Assert.True(tip.activeSelf);
        Host.Leave(help);
        Helpers.Disable(Host.Find(help).GetComponent<Button>(), "Not now");
        Host.RightClick(help);
        Play.Run(1);
        Assert.Contains("<color=#a52a2aff>Not now</color>", tip.GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void HelpShowsOnePageAndTabsOpenOnePanelAtATime()
    {
        Game game = Play.Scenario();
        Host.Click(Hud + "bottomMenu/btn_help");
        Host.Click(Hud + "help/btn_page2");
        Assert.True(Host.Find(Hud + "help/page2").activeSelf);
        Assert.False(GameObject.Find(Hud + "help/page0"));
        // Only the chosen help page is active, and it sits at local (0, -30, 0). Page0 is not
        // found because GameObject.Find skips inactive objects.
        Assert.Equal(new Vector3(0, -30, 0), Host.Find(Hud + "help/page2").transform.localPosition);

        string tabs = OpenKioskPanel(game) + "/tabs/";
        Transform holder = Host.Find(tabs).transform;
        // The panels are taken from the tab group's elements in order. Each click must leave
        // exactly one panel active: the first for btn_recipes, and the second for the button named
        // by element 1.
        var panels = holder.GetComponent<pnl_show_hide>().elements.Select(e => e.panel).ToArray();
        Host.Click(tabs + "btn_recipes");
        Assert.Single(panels, p => p.activeSelf);
        Assert.True(panels[0].activeSelf);
        Host.Click(tabs + holder.GetComponent<pnl_show_hide>().elements[1].button.name);
        Assert.Single(panels, p => p.activeSelf);
        Assert.True(panels[1].activeSelf);
    }

    [Fact]
    public void DraggingAPanelMovesItWithinTheScreenAndBringsItToTheFront()
    {
        Game game = Play.Scenario();
        string kiosk = OpenKioskPanel(game);
        Host.Click("Shops/shopLots/[0]");
        Play.Run(2);
        RectTransform panel = Host.Find(kiosk).GetComponent<RectTransform>();
        // Clicking a shop lot opens another panel after the kiosk's, so the kiosk panel is not the
        // last sibling. The fixed 400 by 300 size makes the edge limits below exact.
        panel.sizeDelta = new Vector2(400, 300);
        Assert.NotEqual(panel.parent.childCount - 1, panel.GetSiblingIndex());

        Input.mousePosition = new Vector3(100, 100, 0);
        // Dragging makes the panel the last sibling under its parent, so it is drawn above the
        // others.
        Host.Drag(kiosk, kiosk);
        Play.Run(1);
        Assert.Equal(panel.parent.childCount - 1, panel.GetSiblingIndex());
        Assert.Empty(Engine.Errors);

        // Dragged far off the bottom right, it stops at the screen's edge.
        draghandler handle = panel.GetComponent<draghandler>();
        // Calling the handler directly with the mouse far past the bottom right corner clamps the
        // anchored position to half a screen minus half the panel. On a 1920 by 1080 screen this
        // gives (960 - 200, -540 + 150) = (760, -390).
        handle.OnBeginDrag(new UnityEngine.EventSystems.PointerEventData(null));
        Input.mousePosition = new Vector3(5000, -5000, 0);
        handle.OnDrag(new UnityEngine.EventSystems.PointerEventData(null));
        Assert.Equal(new Vector2(Screen.width / 2 - 200, -Screen.height / 2 + 150), panel.anchoredPosition);
    }

    [Fact]
    public void ThePortraitIsA64PixelFaceAndTheNextButtonsChangeIt()
    {
        Game game = Play.Scenario();
        system_face face = game.faceGen;
        Sprite portrait = game.company.workers.all[0].icon;
        // Worker portraits are 64 by 64 textures.
        Assert.Equal(64, portrait.texture.width);
        Assert.Equal(64, portrait.texture.height);

        string gen = "Game/faceGen/";
        int skin = face.fColorId, hair = face.hColorId;
        Sprite shown = face.combined.sprite;
        // Next skin colour advances fColorId, wraps it by the number of options and rebuilds the
        // combined sprite. Next hair colour wraps by the number of hair colours of the current
        // skin.
        Host.Click(gen + "btn_next_skinColor");
        Assert.Equal((skin + 1) % face.faceOptions.Count, face.fColorId);
        Assert.NotSame(shown, face.combined.sprite);
        Host.Click(gen + "btn_next_hairColor");
        Assert.Equal((hair + 1) % face.faceOptions[face.fColorId].hairColors.Count, face.hColorId);
        // A skin with fewer hair colours than the one chosen starts again at its first.
        face.faceOptions[(face.fColorId + 1) % face.faceOptions.Count].hairColors.RemoveAt(1);
        face.hColorId = 1;
        Host.Click(gen + "btn_next_skinColor");
        Assert.Equal(0, face.hColorId);
        // Next face shows the sprite at face_i in the faces list.
        Host.Click(gen + "btn_next_face");
        Assert.Same(face.faces[face.face_i], face.face.sprite);
    }

    [Fact]
    public void TheIncomeAndExperienceLabelsOverAKioskHideAHundredPhysicsStepsAfterASale()
    {
        Game game = Play.Scenario();
        Kiosk kiosk = game.company.kiosks.all[0];
        // Selling from the recipes tab shows the income and experience labels at once. At fast
        // speed they are still visible after 99 frames, and both hide on the 100th.
        Host.Click(OpenKioskPanel(game) + "/tabs/pnl_kiosk_recipes/rows/Espresso/btn_sell");
        Assert.True(kiosk.income3d.activeSelf);
        Assert.True(kiosk.xp3d.activeSelf);
        Host.Click(Hud + "pnl_time/btn_fast");
        Play.Run(99);
        Assert.True(kiosk.income3d.activeSelf);
        Play.Run(1);
        Assert.False(kiosk.income3d.activeSelf);
        Assert.False(kiosk.xp3d.activeSelf);
    }

    [Fact]
    public void ThePedestrianLightTurnsRedAndGreenInTurnEveryThreeHundredSteps()
    {
        Play.Scenario();
        Assert.True(Host.Find("walkLight/green").activeSelf);
        // The light starts green. At the faster speed it is red after 80 frames, with green
        // inactive, and green again after another 75, with red inactive.
        Host.Click(Hud + "pnl_time/btn_faster");
        Play.Run(80);
        Assert.True(Host.Find("walkLight/red").activeSelf);
        Assert.Null(GameObject.Find("walkLight/green"));
        Play.Run(75);
        Assert.True(Host.Find("walkLight/green").activeSelf);
        Assert.Null(GameObject.Find("walkLight/red"));
    }

    [Fact]
    public void TheSceneryHandlePlacesItsBodyAndSpriteFromIsoCoordinatesAndTheHelpersFollow()
    {
        Play.Start();
        // The handle is moved to a fractional position. After two frames, the 2d object and inv
        // both sit at (400, 120) rather than at the raw position. The 3d body, the sprite, the
        // marker depth and the body's render queue are checked against fixed values, with the
        // body's x and z derived from magicKoeff.
        Host.Find("scenery/handle").transform.position = new Vector3(400.7f, 100.2f, 0);
        Play.Run(2);
        float k = Game.gameGlobal.magicKoeff;
        Transform body = Host.Find("scenery/object3d").transform;
        Assert.Equal(new Vector3(200 / k, 20 / 1.4785f, 600 / k), body.position);
        Assert.Equal(new Vector3(400, 120, 0), Host.Find("scenery/object2d").transform.position);
        Assert.Equal(new Vector3(400, 120, 0), Host.Find("scenery/inv").transform.position);
        Assert.True(Vector3.Distance(new Vector3(567.19f, 83.73f, 0), Host.Find("scenery/sprite").transform.position) < 0.01f);
        Assert.Equal(400, Host.Find("scenery/marker/object3d").transform.localPosition.z, 3);
        Assert.Equal(2002, body.GetComponent<Renderer>().sharedMaterial.renderQueue);
    }

    [Fact]
    public void TheClearButtonsEmptyTheCompanyNames()
    {
        Play.Start();
        foreach (string part in new[] { "scenario/", "sandbox/" })
        {
            Host.Type(Play.NewGame + part + "inpt_companyName", "Bean There");
            // Each clear button empties its own panel's name field; the scenario and sandbox
            // panels are both checked.
            Host.Click(Play.NewGame + part + "btn_clear");
            Assert.Equal("", Host.Find(Play.NewGame + part + "inpt_companyName").GetComponent<InputField>().text);
        }
    }

    [Fact]
    public void TheMenuTiltsToTheMouseAndTheHudTintsTheLightAndFlipsTheOverlays()
    {
        Play.Start();
        // With the mouse at three quarters of the width, the start menu tilts toward it, and the
        // LifeBar material's cutoff becomes 0.75, matching that fraction. The objects camera's
        // projection gets a non-zero [0, 2] term.
        Input.mousePosition = new Vector3(Screen.width * 0.75f, Screen.height / 2, 0);
        Play.Run(20);
        Assert.True((Host.Find("Canvas/mainMenu/startMenu").transform.localRotation * Vector3.forward).x > 0);
        Assert.Equal(0.75f, Host.Find("scenery/LifeBar").GetComponent<Renderer>().material.GetFloat("_Cutoff"));
        Assert.NotEqual(0f, GameObject.Find("Objects Camera").GetComponent<Camera>().projectionMatrix[0, 2]);

        Host.Type(Play.NewGame + "scenario/inpt_companyName", "Test Co");
        Host.Click(Play.NewGame + "scenario/btn_start");
        Play.Run(5);
        // The green slider sets only the ambient light's green channel, leaving red and blue at 1.
        // The info button makes two overlay children of the scenery active, where none was found
        // before.
        Host.Set(Hud + "sldr_green", "0.5");
        Assert.Equal(new Color(1, 0.5f, 1), GameObject.Find("Lights/lightAmbient").GetComponent<Light>().color);
        Assert.Null(GameObject.Find("scenery/overlay"));
        Host.Click(Hud + "btn_info");
        Assert.Equal(2, Host.Find("scenery").transform.Cast<Transform>().Count(t => t.name == "overlay" && t.gameObject.activeSelf));
    }
}
