/*
 * Builds the game's root object and the main menu. BuildGame puts Game and its gametime clock on
 * one root, along with the level caps, four cursor textures and a savegame holder and prefab.
 * BuildMenu reads the game field that BuildGame sets, so BuildGame has to run first. BuildMenu
 * hangs the start, new-game, pause, about and load-game panels under the canvas and binds their
 * buttons either to Game methods or to showing and hiding those panels. It ends with the load
 * panel's row template and the splash screen.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>The scene: Game with its clock, the main menu, the new-game and load-game panels, the splash.</summary>
public static partial class GameScene
{
    static void BuildGame()
    {
        GameObject go = Root("Game");
        game = go.AddComponent<Game>();
        game.gametime = go.AddComponent<gametime>();
        game.version = "Alpha 1.00";
        // Twelve ascending caps whose gaps grow by 100 at each step: 100 to 300 is 200, 300 to 600
        // is 300, and so on up to 6600 to 7800 at 1200.
        game.levelCap = new[] { 100, 300, 600, 1000, 1500, 2100, 2800, 3600, 4500, 5500, 6600, 7800 };
        game.cursorDefaultTexture = new Texture2D(32, 32);
        game.cursorHelpTexture = new Texture2D(32, 32);
        game.cursorDefaultHelpTexture = new Texture2D(32, 32);
        game.cursorDrawTexture = new Texture2D(32, 32);
        game.SavegameHolder = Obj("SavegameHolder", go.transform);
        game.SavegamePrefab = Prefab("Savegame");
        game.SavegamePrefab.AddComponent<Savegame>();
    }

    static void BuildMenu()
    {
        GameObject menu = Ui("mainMenu", canvas);
        game.mainMenu = menu;
        MainMenu m = menu.AddComponent<MainMenu>();

        m.startMenu = Ui("startMenu", menu.transform);
        m.startMenu.AddComponent<TiltWindow>();
        m.pnl_newGame = Ui("pnl_newGame", menu.transform);
        m.pauseMenu = Ui("pauseMenu", menu.transform);
        m.pnl_about = Ui("pnl_about", menu.transform);
        pnl_loadGame load = AddUi<pnl_loadGame>("pnl_loadGame", menu.transform);
        m.pnl_loadGame = load.gameObject;
        // Only the start menu and the new-game panel stay active after building; the other three
        // wait for their buttons.
        m.pauseMenu.SetActive(false);
        m.pnl_about.SetActive(false);
        m.pnl_loadGame.SetActive(false);

        // The button lambdas below capture these locals rather than m.
        GameObject pnlNewGame = m.pnl_newGame, pnlAbout = m.pnl_about, pnlLoad = m.pnl_loadGame;
        Handler("btn_newGame", m.startMenu.transform, () => pnlNewGame.SetActive(true));
        // Switching the panel off before switching it on makes Unity run OnEnable on its
        // components again, even when it is already open.
        Handler("btn_loadGame", m.startMenu.transform, () => { pnlLoad.SetActive(false); pnlLoad.SetActive(true); });
        Handler("btn_about", m.startMenu.transform, () => pnlAbout.SetActive(true));
        Handler("btn_exit", m.startMenu.transform, game.exit);
        Handler("btn_close", m.pnl_about.transform, () => pnlAbout.SetActive(false));
        Handler("btn_close", m.pnl_loadGame.transform, () => pnlLoad.SetActive(false));
        Handler("btn_resume", m.pauseMenu.transform, game.closeMenu);
        Handler("btn_mainMenu", m.pauseMenu.transform, game.toMainMenu);
        Handler("btn_exit", m.pauseMenu.transform, game.exit);

        // The new game panel: a scenario part and a sandbox part, each with its company name.
        Transform scenario = Ui("scenario", m.pnl_newGame.transform).transform;
        Pnl_new_game scenarioPanel = scenario.gameObject.AddComponent<Pnl_new_game>();
        // One input field serves both as the panel's name field and as the field Game reads for
        // the scenario; the sandbox half below does the same with its own field.
        scenarioPanel.lbl_name = game.inpt_companyNameScenario = Widget<InputField>("inpt_companyName", scenario);
        scenarioPanel.btn_rand = Widget<Button>("btn_rand", scenario);
        Leave(scenarioPanel, "tgl_competitior");
        Handler("btn_start", scenario, game.startNewGame);

        Transform sandbox = Ui("sandbox", m.pnl_newGame.transform).transform;
        Pnl_new_game sandboxPanel = sandbox.gameObject.AddComponent<Pnl_new_game>();
        sandboxPanel.lbl_name = game.inpt_companyNameSandBox = Widget<InputField>("inpt_companyName", sandbox);
        sandboxPanel.btn_rand = Widget<Button>("btn_rand", sandbox);
        sandboxPanel.tgl_competitior = Widget<Toggle>("tgl_competitior", sandbox);
        // With wholeNumbers set and the default minimum of 0, the money slider has five steps, 0
        // to 4.
        game.sldr_sandboxMoney = Widget<Slider>("sldr_sandboxMoney", sandbox);
        game.sldr_sandboxMoney.wholeNumbers = true;
        game.sldr_sandboxMoney.maxValue = 4;
        game.lbl_sandboxMoney = Widget<Text>("lbl_sandboxMoney", sandbox);
        Handler("btn_start", sandbox, game.startNewSandboxGame);
        // tmpName sits on the new-game panel and holds both name fields, so each half's clear
        // button reaches its own field.
        tmpName names = m.pnl_newGame.AddComponent<tmpName>();
        names.inpt_companyNameScenario = scenarioPanel.lbl_name;
        names.inpt_companyNameSandBox = sandboxPanel.lbl_name;
        Handler("btn_clear", scenario, names.clearScenario);
        Handler("btn_clear", sandbox, names.clearSandBox);

        load.rows = Ui("rows", load.transform);
        Pnl_loadGameRow row = Template<Pnl_loadGameRow>("base_row", load.transform);
        load.base_row = row.gameObject;
        row.confirmation = Ui("confirmation", row.transform);
        row.btn_cancel = Widget<Button>("btn_cancel", row.confirmation.transform);
        row.btn_confirm = Widget<Button>("btn_confirm", row.confirmation.transform);
        // Each load row starts with its cancel and confirm pair hidden.
        row.confirmation.SetActive(false);

        StartScreen splash = AddUi<StartScreen>("StartScreen", canvas);
        splash.developerBG = Widget<Image>("developerBG", splash.transform);
        splash.developerLogo = Widget<Image>("developerLogo", splash.developerBG.transform);
        splash.devTime = 300;
    }
}
