/*
 * Covers what a player sees before and while starting a game: the splash, the main menu, the
 * scenario and sandbox new-game panels, and the pause menu. Each test starts on a fresh save
 * folder through Play. It then acts only through clicks, typed text, slider and toggle values and
 * key presses. The results are checked on the game object, the finance records and the engine's
 * time scale and quit state.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The start: splash, main menu, new scenario and sandbox games, the pause menu.</summary>
public class StartTests
{
    [Fact]
    public void StartFadesTheSplashAndCreatesTheSaveFolderAndOptions()
    {
        // Before any game starts, the save folder and options.json exist with maxCompanyId 0.
        // After 150 frames the splash's developer background is no longer found, since
        // GameObject.Find sees only active objects.
        Play.Start();
        Assert.True(Directory.Exists(Path.Combine(Play.SaveDir, "savegames")));
        Assert.Equal(0, new ES3File("options.json").Load<int>("maxCompanyId"));
        Assert.True(Host.Find("Canvas/mainMenu/startMenu").activeInHierarchy);
        Play.Run(150);
        Assert.Null(GameObject.Find("Canvas/StartScreen/developerBG"));
    }

    [Theory]
    [InlineData("Test Co", "Test Co")]
    [InlineData("", "NoName")]
    public void ScenarioGameStartsUnderTheTypedName(string typed, string title)
    {
        Game game = Play.Scenario(typed);
        Assert.True(game.started);
        Assert.Equal(title, game.company.title);
        Assert.Equal("Uncle Joe Challenge", game.scenarioName);
        Assert.Contains(game.messages, m => m.from == "Tom H.");
        Assert.StartsWith("In this scenario", game.lbl_baseHelp.text);
        Assert.False(game.mainMenu.activeSelf);
        Assert.NotEmpty(game.company.kiosks.all);
    }

    [Fact]
    public void SandboxGameStartsWithTheChosenMoney()
    {
        Game game = Play.Start();
        // The competitor toggle exists only on the sandbox panel; Host.Find throws an
        // ArgumentException for the missing scenario path.
        Assert.Throws<System.ArgumentException>(() => Host.Find(Play.NewGame + "scenario/tgl_competitior"));
        // Slider value 2 shows $60,000. The company then starts with cash[0] and capital of
        // 6000000, which is 100 times the dollar amount shown.
        Host.Set(Play.NewGame + "sandbox/sldr_sandboxMoney", "2");
        Host.Set(Play.NewGame + "sandbox/tgl_competitior", "true");
        Play.Run(1);
        Assert.Equal("$60,000", Host.Find(Play.NewGame + "sandbox/lbl_sandboxMoney").GetComponent<Text>().text);
        Host.Click(Play.NewGame + "sandbox/btn_start");
        Play.Run(5);
        Assert.Equal("Sandbox", game.scenarioName);
        Assert.True(game.haveCompetitior);
        Assert.Equal(6000000, game.company.finance.cash[0]);
        Assert.Equal(6000000, game.company.finance.liabilities.First(l => l.type == LiabilitiesTypes.Capital).value[1]);
    }

    [Fact]
    public void EscapeOpensThePauseMenuAndStopsTimeThenRestoresIt()
    {
        Game game = Play.Scenario();
        Host.Click("Canvas/mainIntefrace/pnl_time/btn_fast");
        Input.PressKey(KeyCode.Escape);
        Play.Run(1);
        Assert.True(game.mainMenu.activeSelf);
        Assert.True(Host.Find("Canvas/mainMenu/pauseMenu").activeSelf);
        // Escape opens the pause menu with timeScale at 0. A second Escape closes it and sets
        // timeScale to 1, even though fast speed was chosen before pausing.
        Assert.Equal(0f, Time.timeScale);
        Input.PressKey(KeyCode.Escape);
        Play.Run(1);
        Assert.False(game.mainMenu.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        Input.PressKey(KeyCode.Escape);
        Play.Run(1);
        // The main menu button ends the game, and exit is seen as Engine.QuitRequested.
        Host.Click("Canvas/mainMenu/pauseMenu/btn_mainMenu");
        Assert.False(game.started);
        Assert.True(Host.Find("Canvas/mainMenu/startMenu").activeSelf);
        Host.Click("Canvas/mainMenu/startMenu/btn_exit");
        Assert.True(Engine.QuitRequested);
    }
}
