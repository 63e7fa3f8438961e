/*
 * Checks saving and loading end to end through the main menu, reading the files the game writes
 * under the test's save folder with ES3File. Company ids come from a maxCompanyId counter in
 * options.json, and saves are written when a new day starts. The load list is rebuilt from that
 * folder when the game is started again on it through Play.Start or Play.Reload. The tests compare
 * values captured before a reload with the reloaded company, and edit a save file directly to see
 * how a version mismatch is shown.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Save games: company numbers, the autosave, the list, load and delete.</summary>
public class SaveTests
{
    /// <summary>
    /// Builds the save path savegames/&lt;id&gt;.json under the test's save folder. The file exists
    /// only after the first morning save, as the autosave test shows.
    /// </summary>
    static string SaveFile(Game game) { return Path.Combine(Play.SaveDir, "savegames", game.company.id + ".json"); }

    [Fact]
    public void EachNewGameTakesTheNextCompanyIdAndSyncsIt()
    {
        // The first new game takes id 1 and stores 1 as maxCompanyId in options.json. After
        // leaving through the pause menu, another scenario started on the same Game object gets id
        // 2, and the stored counter follows.
        Game game = Play.Scenario();
        Assert.Equal(1, game.company.id);
        Assert.Equal(1, new ES3File("options.json").Load<int>("maxCompanyId"));
        Host.Click("Canvas/mainIntefrace/pnl_time/btnEndWorkday");
        Input.PressKey(KeyCode.Escape);
        Play.Run(1);
        Host.Click("Canvas/mainMenu/pauseMenu/btn_mainMenu");
        Host.Click(Play.NewGame + "scenario/btn_start");
        Play.Run(5);
        Assert.Equal(2, game.company.id);
        Assert.Equal(2, new ES3File("options.json").Load<int>("maxCompanyId"));
    }

    [Fact]
    public void EachMorningTheGameIsSavedAndListed()
    {
        Game game = Play.Scenario("Saver");
        Assert.False(File.Exists(SaveFile(game)));
        // No file exists on the first day. NextDay ends the day and sleeps into the morning, when
        // the save is written with day 1 and the kiosk count, and a listed entry carries the title
        // and cash.
        Play.NextDay();
        Assert.True(File.Exists(SaveFile(game)));
        var file = new ES3File("savegames/" + game.company.id + ".json");
        Assert.Equal(1, file.Load<int>("day"));
        Assert.Equal(game.company.kiosks.all.Count, file.Load<int>("kiosksCount"));
        Savegame listed = game.savegames.Single();
        Assert.Equal("Saver", listed.title);
        Assert.Equal(game.company.finance.Cash, listed.cash);
    }

    [Fact]
    public void ALoadedGameBringsTheCompanyBackAsSaved()
    {
        Game game = Play.Scenario("Loader");
        // A sale and a hire change cash, the week's income and the worker count before the morning
        // save, so a reload that dropped any of them would show.
        game.company.kiosks.all[0].finance.Profit(1250, ProfitTypes.CoffeeSale);
        WorkerTests.HireFirst();
        Play.NextDay();
        int cash = game.company.finance.Cash;
        int[] incomeWeek = game.company.kiosks.all[0].finance.incomeWeek;
        int manager = game.company.office.production.manager.id;
        int kioskId = game.company.kiosks.all[0].id, lotId = game.company.kiosks.all[0].Lot.id;
        int workers = game.company.workers.all.Count, machines = game.company.coffeemachines.all.Count;

        game = Play.Reload();
        Assert.Equal("Loader", game.company.title);
        Assert.Equal(cash, game.company.finance.Cash);
        Assert.Equal(kioskId, game.company.kiosks.all[0].id);
        Assert.Equal(lotId, game.company.kiosks.all[0].Lot.id);
        // Assert.Same checks that the reloaded kiosk and its lot refer back to each other as one
        // object, not merely by equal ids.
        Assert.Same(game.company.kiosks.all[0], game.company.kiosks.all[0].Lot.Kiosk);
        Assert.Equal(workers, game.company.workers.all.Count);
        Assert.Equal(machines, game.company.coffeemachines.all.Count);
        Assert.Equal(incomeWeek, game.company.kiosks.all[0].finance.incomeWeek);
        Assert.Equal(manager, game.company.office.production.manager.id);
        Assert.Same(game.company.office.production, game.company.office.production.manager.department);
        // A kiosk bought and a worker hired after the load must get ids not already in use; the
        // distinct counts would fall short if a new id clashed with a loaded one.
        game.company.kiosks.buy(game.kiosksShop.kiosksOffers[0]);
        Assert.Equal(game.company.kiosks.all.Count, game.company.kiosks.all.Select(k => k.id).Distinct().Count());
        WorkerTests.HireFirst();
        Assert.Equal(workers + 1, game.company.workers.all.Select(w => w.id).Distinct().Count());
    }

    [Fact]
    public void ASaveLoadedAfterAGameOfTheOtherModeComesBackInItsOwnMode()
    {
        Game game = Play.Scenario("Joe");
        Play.NextDay();
        Input.PressKey(KeyCode.Escape);
        Play.Run(1);
        Host.Click("Canvas/mainMenu/pauseMenu/btn_mainMenu");
        // A sandbox game in between switches the mode. Loading the scenario save afterwards must
        // bring back the scenario name on the time panel.
        Host.Click(Play.NewGame + "sandbox/btn_start");
        Play.Run(5);
        Assert.Equal("Sandbox", game.scenarioName);
        Input.PressKey(KeyCode.Escape);
        Play.Run(1);
        Host.Click("Canvas/mainMenu/pauseMenu/btn_mainMenu");
        Host.Click("Canvas/mainMenu/startMenu/btn_loadGame");
        Play.Run(1);
        Host.Click("Canvas/mainMenu/pnl_loadGame/rows/base_row(Clone)/btn_load");
        Play.Run(5);
        Assert.Equal("Joe", game.company.title);
        Assert.Equal("Uncle Joe Challenge", Host.Find("Canvas/mainIntefrace/pnl_time/lblScenarioName").GetComponent<Text>().text);
    }

    [Fact]
    public void ASaveOfAnotherVersionShowsRedAndCannotBeLoaded()
    {
        Game game = Play.Scenario();
        Play.NextDay();
        string saveDir = Play.SaveDir;
        var file = new ES3File("savegames/" + game.company.id + ".json");
        // LoadInto fills an existing Savegame component, so one is created on a new GameObject
        // first. Its version is changed, saved back and synced to disk before the game restarts on
        // the same folder.
        Savegame sg = new GameObject("sg").AddComponent<Savegame>();
        file.LoadInto<Savegame>("savegame", sg);
        sg.gameVersion = "Beta 9.99 old";
        file.Save<Savegame>("savegame", sg);
        file.Sync();

        Play.Start(1, saveDir);
        Host.Click("Canvas/mainMenu/startMenu/btn_loadGame");
        Play.Run(1);
        GameObject row = Host.Find("Canvas/mainMenu/pnl_loadGame/rows/base_row(Clone)");
        // A row whose version differs from the running game shows its version label in red, and
        // its load button is not interactable.
        Assert.Equal(Color.red, row.GetComponent<Pnl_loadGameRow>().lbl_version.color);
        Assert.False(row.GetComponent<Pnl_loadGameRow>().btn_load.interactable);
    }

    [Fact]
    public void DeleteAfterConfirmRemovesTheFileAndTheRow()
    {
        Game game = Play.Scenario();
        Play.NextDay();
        string path = SaveFile(game);
        Play.Start(1, Play.SaveDir);
        Host.Click("Canvas/mainMenu/startMenu/btn_loadGame");
        Play.Run(1);
        string row = "Canvas/mainMenu/pnl_loadGame/rows/base_row(Clone)/";
        // Deleting needs the confirmation click. After one frame, the file, the global savegame
        // list entry and the row are all gone.
        Host.Click(row + "btn_delete");
        Host.Click(row + "confirmation/btn_confirm");
        Play.Run(1);
        Assert.False(File.Exists(path));
        Assert.Empty(Game.gameGlobal.savegames);
        Assert.Null(GameObject.Find("Canvas/mainMenu/pnl_loadGame/rows/base_row(Clone)"));
    }
}
