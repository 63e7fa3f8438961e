/*
 * Runs a coffee-business game session: FixedUpdate advances a tick counter while started is true,
 * at 1200 ticks per in-game hour and 28,800 per day. It calls endDay when gametime reaches
 * 20:00:00. After startNight it plays a short arrow animation that ends in beginDay, which
 * advances the calendar and autosaves. Saves and loads go through ES3 files: savegames/<company
 * id>.json for players and scenarios/<id>.json under the data path for new games, with the shared
 * savegameFile field holding the file in use. New games must call startGame, which assigns the
 * company id and title, before LoadSavegame reads the scenario.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

using Facepunch.Steamworks;

public class Game : MonoBehaviour {
    /// <summary>
    /// Static handle other code uses to reach this instance; SaveGame reads version and
    /// scenarioName through it.
    /// </summary>
    public static Game gameGlobal;
    public Texture2D cursorHelpTexture;
    public Texture2D cursorDefaultTexture;
    public Texture2D cursorDefaultHelpTexture;
    public Texture2D cursorDrawTexture;
    public Company competitor;
    /// <summary>
    /// Game clock in ticks; nextDay and LoadSavegame rebuild it from daysFromStart, and it can be
    /// negative before the first day because startGame sets it to -4800.
    /// </summary>
    public int tick = 0;

    public Image pnl_endDay;

    [Serializable]
    public class debugClass {
        public bool customerInfo = false;
    }

    public system_face faceGen;

    [Header("Shops")]
    public ShopLots shopLots;
    public shop.Coffemachines coffemachineShop;
    public shop.Kiosks kiosksShop;
    public shop.employees workersShop;

    public Company company;
    public gametime gametime;
    public debugClass debug;

    public int[] levelCap = new int[6];

    public float magicKoeff = 2.415f;
    public string filename = string.Empty;
    public List<Message> messages;
    public List<Kiosk> allKiosks;
    public List<AdvOutdoor> allAdverts;
    public List<Customer> customers;
    public List<BaseEquipment> equipment;
    public List<Base.coffeemachine> baseCoffeemachines;
    public List<baseIngredient> baseIngredients;
    public List<baseCustomer> baseCustomers;
    public List<BaseKiosk> baseKiosks;
    public List<PromoteKioskChannel> promoteKioskChannels;
    public baseRecipe[] baseRecipes;

    public bool started = false;

    public GameObject mainMenu;
    public GameObject mainIntefrace;
    UIManagerScript UImanager;

    /// <summary>
    /// An entry in messages; tick is the clock value at creation, and the callers here pass ugrency
    /// 1 for the final bankruptcy notice and 2 otherwise.
    /// </summary>
    [Serializable]
    public class Message {
        public string from;
        public string text;
        public string shortText;
        public int tick;
        public bool closed;
        public int ugrency;
    }

    public Sprite[] lotSprites;
    public Sprite[] lotOutlineSprites;
    public Sprite[] lotSpritesIcon;
    public List<Savegame> savegames;
    public GameObject SavegamePrefab;
    public GameObject SavegameHolder;
    public int maxSavegameId = 0;
    /// <summary>
    /// Night animation step: 0 when idle, set to 1 by startNight, then counted up each FixedUpdate
    /// until 23, where it resets to 0 and beginDay runs.
    /// </summary>
    public int nightTicks = 0;

    public InputField inpt_companyNameScenario;
    public InputField inpt_companyNameSandBox;
    public Text lbl_sandboxMoney;
    public int sandboxMoney = 0;
    public Slider sldr_sandboxMoney;
    public Text lbl_baseHelp;

    public bool tutorialEnabled;
    public string version;
    public string scenarioName;
    public Kiosk kioskKnown;

    private void Awake() {
        Debug.Log("GLOBAL");
        if (gameGlobal != null) {
            Destroy(gameGlobal);
        }
        else {
            gameGlobal = this;
        }
    }

    // Use this for initialization
    void Start () {
        gametime.setSpeed(0.25f);
        UImanager = UIManagerScript.UIManagerGlobal;
        mainIntefrace.SetActive(false);
        initKiosksList();
        // Makes sure the savegames folder exists under persistentDataPath before loadSavegamesList
        // lists it.
        DirectoryInfo dir = new DirectoryInfo(Application.persistentDataPath + "/savegames/");
       
        if (!dir.Exists) {
            dir.Create();
        }
        tick -= 4800;

        // options.json holds the maxCompanyId counter that startGame increments; a missing file is
        // created with the counter at 0 and written to disk at once.
        if (ES3.FileExists("options.json")) {
            optionsFile = new ES3File("options.json");
        }
        else {
            optionsFile = new ES3File("options.json");
            optionsFile.Save<int>("maxCompanyId", 0);
            optionsFile.Sync();
        }

        UImanager.ClosePanel(pnl_endDay);
        loadSavegamesList();
        nightTicks = 0;
        Cursor.SetCursor(cursorDefaultTexture, new Vector2(6, 0), CursorMode.Auto);
    }

    /// <summary>
    /// Rebuilds the load-game list from disk: destroys every row under SavegameHolder, empties
    /// savegames, then creates one SavegamePrefab row per file in savegames/ and fills it from that
    /// file's "savegame" key. It leaves savegameFile pointing at the last file read.
    /// </summary>
    void loadSavegamesList() {
        int childs = SavegameHolder.transform.childCount;
        for (int i = childs - 1; i >= 0; i--) {
            Destroy(SavegameHolder.transform.GetChild(i).gameObject);
        }
        savegames.Clear();
        maxSavegameId = 0;
        var allSavegames = ES3.GetFiles("savegames/");
        foreach (string sg in allSavegames) {
            savegameFile = new ES3File("savegames/" + sg);
            GameObject newSaveGameObj = Instantiate(SavegamePrefab);
            newSaveGameObj.transform.SetParent(SavegameHolder.transform);
            Savegame newSaveGame = newSaveGameObj.GetComponent<Savegame>();
            savegameFile.LoadInto<Savegame>("savegame", newSaveGame);
            savegames.Add(newSaveGame);
        }
    }

    /// <summary>
    /// Combines the player's kiosks with the competitor's into allKiosks, which the beginDay and
    /// endDay kiosk loops use; competitor.kiosks.Start() runs before its list is copied, and
    /// LoadSavegame calls this again after loading kiosks.
    /// </summary>
    public void initKiosksList() {
        allKiosks = new List<Kiosk>(company.kiosks.all);
        if (haveCompetitior) {
            competitor.kiosks.Start();
            foreach (Kiosk k in competitor.kiosks.all) {
                allKiosks.Add(k);
            }
        }
    }

	// Update is called once per frame
	void Update () {
        // Escape toggles the menu; openMenu pauses through gametime and closeMenu restores the
        // saved speed.
        if ((Input.GetKeyDown("escape"))){
            if (mainMenu.activeSelf) {
                closeMenu();
            } else {
                openMenu();
            }
        }
        if (sldr_sandboxMoney) {
            // Each slider step is worth 2,000,000, offset by one: value 0 gives 2,000,000 and
            // value 2 gives 6,000,000.
            sandboxMoney = ((int)sldr_sandboxMoney.value + 1) * 2000000;
        }
        if (lbl_sandboxMoney) {
            lbl_sandboxMoney = Helpers.AsMoney(this.lbl_sandboxMoney, sandboxMoney);
        }
    }

    /// <summary>
    /// Appends an open message stamped with the current tick and copies that tick into
    /// lastMessageUpdateTick, which stays -1 until the first message.
    /// </summary>
    public void addMessage(string from, string shortText , string text, int ugrency) {
        Message newMsg = new Message();
        newMsg.from = from;
        newMsg.text = text;
        newMsg.shortText = shortText;
        newMsg.ugrency = ugrency;
        newMsg.tick = tick;
        newMsg.closed = false;
        messages.Add(newMsg);
        lastMessageUpdateTick = tick;
    }

    public int lastMessageUpdateTick = -1;

    void FixedUpdate () {
        if (started) {
            tick++;
        }

        // The day ends at exactly 20:00:00 game time; goToNextDay jumps straight there and calls
        // endDay itself.
        if (gametime.hour == 20 && gametime.minute == 0 && gametime.second == 0) {
            endDay();
        }
        // First animation step: shows the overlay and resets the rotation; the block below runs in
        // the same call, so the first angle sent is -8.
        if (nightTicks == 1) {
            UImanager.overlay.gameObject.SetActive(true);
            UImanager.setOverlayAlpha(0.8f);
            rotateSpeed = -4;
            totalRotate = 0;
        }
       
        if (nightTicks > 0) {
            nightTicks++;
            // Cancels the tick++ above while started is true, so the game clock holds still during
            // the night animation.
            tick--;
            // Speed grows by -4 per step while nightTicks is under 5 (-8, -12, -16), holds at -16
            // through nightTicks 10, then eases by +1 per step to -3 at step 23.
            if (nightTicks < 5) {
                rotateSpeed -= 4;
            }  
            if (nightTicks > 10) {
                rotateSpeed += 1;
            }
            if (nightTicks < 24) {
                UImanager.setArrowAngle(rotateSpeed);
                totalRotate += rotateSpeed;
            }
            // Last step: hides the overlay, sends the negated sum of every angle sent so far, then
            // starts the next day, which also autosaves.
            if (nightTicks == 23) {
                UImanager.overlay.gameObject.SetActive(false);
                UImanager.setOverlayAlpha(0f);
                UImanager.setArrowAngle(-totalRotate);
                nightTicks = 0;
                beginDay();
                gametime.setSpeed(0.25f);
            }
        }
    }

    /// <summary>
    /// Per-step arrow angle and its running total for the night animation; the total is sent back
    /// negated when the animation ends.
    /// </summary>
    float rotateSpeed;
    float totalRotate;

    /// <summary>
    /// File used by the current load or save; loadSavegamesList, LoadSavegame and SaveGame each
    /// replace it.
    /// </summary>
    public ES3File savegameFile;
    public ES3File optionsFile;

    /// <summary>
    /// Loads a player save, or with isScenario a scenario file from the data folder, restores the
    /// company and its collections, resets the clock to 06:00 of the saved day, then switches from
    /// the menu to the game and starts the tick clock.
    /// </summary>
    public void LoadSavegame(string id, bool isScenario = false) {
        if (isScenario) {
            savegameFile = new ES3File(Application.dataPath + "/scenarios/" + id + ".json");
            // Scenario id "1" is named "Uncle Joe Challenge"; any other id is named "Sandbox".
            scenarioName = (id == "1") ? "Uncle Joe Challenge" : "Sandbox";
        }
        else {
            savegameFile = new ES3File("savegames/" + id + ".json");
        }
        if (savegameFile != null) {
            gametime.daysFromStart = savegameFile.Load<int>("day");
            // Files without this key leave haveCompetitior at its current value.
            if (savegameFile.KeyExists("haveCompetitior")) {
                haveCompetitior = savegameFile.Load<bool>("haveCompetitior");
            }
            competitiors.SetActive(haveCompetitior);
            foreach (baseCustomer bc in baseCustomers) {
                // Brew logs are stored per base customer under "BrewLog" plus the id; customers
                // without a key keep their current log.
                if (savegameFile.KeyExists("BrewLog" + bc.id)) {
                    bc.brewLog = savegameFile.Load<List<BrewLogEntry>>("BrewLog" + bc.id);
                }
            }
            int companyId = 0;
            string companyTitle = string.Empty;
            // startGame has already given the company a fresh id and the player's title; LoadInto
            // would overwrite them with the scenario's values, so they are kept and put back
            // around it.
            if (isScenario) {
                companyId = company.id;
                companyTitle = company.title;
            }
            savegameFile.LoadInto<Company>("company", company);
            if (isScenario) {
                company.id = companyId;
                company.title = companyTitle;
            }
            Savegame output = new Savegame();
            savegameFile.LoadInto<Savegame>("savegame", output);
            // A plain savegame comes back in the mode it was saved in.
            if (!isScenario) {
                scenarioName = output.scenarioName;
            }

            // Collections load after the company object and before the panels refresh, and
            // initKiosksList runs after kiosks load so allKiosks holds the loaded kiosks.
            company.lots.LoadAll();
            company.kiosks.LoadAll();
            company.workers.LoadAll();
            company.coffeemachines.LoadAll();
            UImanager.pnl_lots.updateData();
            UImanager.pnl_kiosks.updateData();
            UImanager.pnl_coffeemachines.updateData();
            UImanager.pnl_workers.updateData();
            UImanager.pnl_kiosks_marketing.updateData();
            company.finance.LoadAll();
            // The competitor's books come back too, sized for the loaded week.
            if (haveCompetitior && savegameFile.KeyExists("CompetitorFinance")) savegameFile.LoadInto<CompanyFinance>("CompetitorFinance", competitor.finance);
            company.office.Load();
            shopLots.LoadAll();
            initKiosksList();
            //reset all times
            tick = gametime.daysFromStart * 1200 * 24 + 7200 + 3;
            // Week and day-of-week come from daysFromStart, and the week is kept one-based:
            // daysFromStart 10 gives week 1, day 3, then week 2 after the increment.
            gametime.week = gametime.daysFromStart / 7;
            gametime.day = gametime.daysFromStart - gametime.week * 7;
            gametime.hour = 6;
            gametime.minute = 0;
            gametime.week++;

            company.lots.update();
            company.kiosks.update();
            company.workers.update();
            company.coffeemachines.update();
        }
        messages.Clear();
        clearMessages = true;
        UImanager.updateAllPnls();
        // closeMenu restores the speed saved by openMenu, but setSpeed(0.25f) right after
        // overrides it, so a load always starts at 0.25.
        closeMenu();
        gametime.setSpeed(0.25f);
        mainMenu.SetActive(false);
        mainIntefrace.SetActive(true);
        started = true;
        mainMenu.GetComponent<MainMenu>().startMenu.SetActive(false);
        mainMenu.GetComponent<MainMenu>().pnl_newGame.SetActive(false);
        mainMenu.GetComponent<MainMenu>().pauseMenu.SetActive(true);
        // Issues a bank notice if the loaded company's levels show a new escalation, then removes
        // customer objects left from before.
        bankruptCheck();
        clearLocationFromCustomers();
    }

    /// <summary>
    /// Deletes the file and rebuilds the list so its row disappears.
    /// </summary>
    public void DeleteSavegame(string id) {    
        ES3.DeleteFile("savegames/" + id + ".json");
        loadSavegamesList();
    }

    /// <summary>
    /// Writes the session to savegames/&lt;company id&gt;.json, so each company has one file that
    /// every save overwrites. The file is cleared first so keys from an earlier save, such as
    /// CompetitorFinance, don't remain once they stop being written; the collections' SaveAll calls
    /// run between Clear and Sync.
    /// </summary>
    public void SaveGame() {
        maxSavegameId++;
        string id = company.id.ToString();
        savegameFile = new ES3File("savegames/" + id + ".json");
        savegameFile.Clear();
        Debug.Log("SAVE");
        savegameFile.Save<int>("day", gametime.daysFromStart);
        savegameFile.Save<bool>("haveCompetitior", haveCompetitior);
        savegameFile.Save<Company>("company", company);
        company.lots.SaveAll();
        company.kiosks.SaveAll();
        company.workers.SaveAll();
        company.coffeemachines.SaveAll();
        company.finance.SaveAll();
        if (haveCompetitior) savegameFile.Save<CompanyFinance>("CompetitorFinance", competitor.finance);
        company.office.Save();
        shopLots.SaveAll();
        foreach (baseCustomer bc in baseCustomers) {
            // One key per base customer, matching the keys LoadSavegame checks for.
            savegameFile.Save<List<BrewLogEntry>>("BrewLog" + bc.id, bc.brewLog);
        }
        //SAVEGAME
        GameObject newSaveGameObj = Instantiate(SavegamePrefab);
        newSaveGameObj.transform.SetParent(SavegameHolder.transform);
        Savegame newSaveGame = newSaveGameObj.GetComponent<Savegame>();
        newSaveGame.id = id;
        newSaveGame.title = company.title;
        newSaveGame.date = DateTime.Now.ToString();
        newSaveGame.week = gametime.week;
        newSaveGame.day = gametime.day;
        newSaveGame.lots = company.lots.all.Count;
        newSaveGame.kiosks = company.kiosks.all.Count;
        newSaveGame.coffeemachines = company.coffeemachines.all.Count;
        newSaveGame.employees = company.workers.all.Count;
        newSaveGame.cash = company.finance.Cash;
        newSaveGame.profit = company.finance.NetWeek;
        newSaveGame.gameVersion = gameGlobal.version;
        newSaveGame.scenarioName = gameGlobal.scenarioName;
        savegames.Add(newSaveGame);
        // The summary goes under the "savegame" key, which loadSavegamesList and LoadSavegame read
        // back on their own.
        savegameFile.Save<Savegame>("savegame", newSaveGame);
        savegameFile.Sync();
        // The list is rebuilt from disk after Sync, replacing the row created above with one read
        // from the written file.
        loadSavegamesList();
    }

    public void customerInfoToggle() {
        debug.customerInfo = !debug.customerInfo;
    }

    /// <summary>
    /// Advances the calendar one day and sets the clock to 06:00: tick becomes (daysFromStart + 1)
    /// * 28,800 + 7200, which is 122,400 when daysFromStart is 3.
    /// </summary>
    public void nextDay() {
        Debug.Log("nextDay");
        tick = ((gametime.daysFromStart + 1) * 1200) * 24 + 7200;
        gametime.hour = 6;
        gametime.minute = 0;
        gametime.second = 0;
        
        // Days run 0 to 6; on day 6 the week rolls over, so the company, competitor and advert
        // weekly updates run before company.nextDay and day becomes 0.
        if (gametime.day < 6) {
            gametime.day++;
        }
        else {
            company.nextWeek();
            if (haveCompetitior) {
                competitor.nextWeek();
            }
            foreach (AdvOutdoor aOut in gameGlobal.allAdverts) {
                aOut.nextWeek();
            }
            gametime.week++;
            gametime.day = 0;
        }
        gametime.daysFromStart++;
        company.nextDay();
        if (haveCompetitior) {
            competitor.nextDay();
        }
        bankruptCheck();
        // Analytics reads the finance arrays at the new day-of-week index, after company.nextDay
        // has run.
        Analytics.CustomEvent("nextDay", new Dictionary<string, object> {
            { "day", gametime.daysFromStart },
            { "cash", company.finance.cash[gametime.day] },
            { "profit", company.finance.netTotal[gametime.day] } });
        workersShop.NextDay();
    }

    /// <summary>
    /// Sends one bank notice per step up in bankruptcyLvl (0 to 1, 1 to 2, 2 to 3) compared with
    /// prevBankruptcyLvl, so an unchanged level sends nothing. The debt shown is the previous day's
    /// cash entry; on day 0 Mathf.Max clamps the index to 0 rather than -1.
    /// </summary>
    private void bankruptCheck() {
        
        if (company.bankruptcyLvl == 1 && company.prevBankruptcyLvl == 0) {
            addMessage(
                "Bank", 
                "Bankruptcy moderate risk notice", 
                "Bank (\"the creditor\") claims you owe the creditor a debt of " + Helpers.ToMoney(company.finance.cash[Mathf.Max(gametime.day - 1, 0)]) + "(an overdraft).\r\nYou are required to pay that overdraft and get positive cash balance within 3 days or make an arrangement to the creditor's satisfaction of the debt.\r\nBankruptcy proceedings may be taken against you if you do not comply with the requirements above.", 
                2
                );
        }
        if (company.bankruptcyLvl == 2 && company.prevBankruptcyLvl == 1) {
            addMessage(
                "Bank", 
                "Bankruptcy high risk notice", 
                "Bank (\"the creditor\") claims you owe the creditor a debt of " + Helpers.ToMoney(company.finance.cash[Mathf.Max(gametime.day - 1, 0)]) + "(an overdraft).\r\nThe creditor (bank) claims that the debt is due and payable by you.\r\nYou are required to pay that overdraft and get positive cash balance within 2 days or make an arrangement to the creditor's satisfaction of the debt.\r\nBankruptcy proceedings may be taken against you if you do not comply with the requirements above.", 
                2
                );
        }
        if (company.bankruptcyLvl == 3 && company.prevBankruptcyLvl == 2) {
            addMessage(
                "Bank", 
                "Pre-bankruptcy notice", 
                "Bank (\"the creditor\") claims you owe the creditor a debt of " + Helpers.ToMoney(company.finance.cash[Mathf.Max(gametime.day - 1, 0)]) + "(an overdraft).\r\nThe creditor (bank) claims that the debt is due and payable by you.\r\nYou are required to pay that overdraft and get positive cash balance within 1 day (TODAY) or make an arrangement to the creditor's satisfaction of the debt.\r\nBankruptcy proceedings WILL be taken against you if you do not comply with the requirements above.", 
                1
            );
        }
    }

    /// <summary>
    /// The day starts before the save, so the autosave records the new day.
    /// </summary>
    public void beginDay() {
        startDay();
        SaveGame();
    }

    /// <summary>
    /// Resumes time, advances the calendar, then lets every kiosk in allKiosks begin its day, the
    /// competitor's included when present.
    /// </summary>
    public void startDay() {
        gametime.resumeTime();
        nextDay();

        foreach (Kiosk k in allKiosks) {
            k.beginDay();
        }
    }

    /// <summary>
    /// Starts the night animation run by FixedUpdate; the day changes only when it finishes.
    /// </summary>
    public void startNight() {
        nightTicks = 1;
        gametime.setSpeed(0.25f);
    }

    public void goToNextDay() {
        // The time left until 20:00:00 is converted to ticks at 3 seconds per tick, 20 ticks per
        // minute and 1200 per hour. For example, 19:59:00 gives 60 / 3 = 20 ticks.
        int hoursToNext = 19 - gametime.hour;
        int minutesToNext = 59 - gametime.minute;
        int secondsToNext = 60 - gametime.second;
        // Seconds are truncated to whole ticks: 50 seconds left gives 16 ticks.
        int ticksToNext = (int)(secondsToNext / 3f) + minutesToNext * 20 + hoursToNext * 1200;
        tick += ticksToNext;
        gametime.hour = 20;
        gametime.minute = 0;
        gametime.second = 0;
        endDay();
    }

    /// <summary>
    /// Runs the company's EndDay then finishDay before the competitor's finishDay, then shows the
    /// end-of-day panel and stops time; customers are removed before kiosks end their day.
    /// </summary>
    public void endDay() {
        company.EndDay();       
        company.finishDay();
        if (haveCompetitior) {
            competitor.finishDay();
        }
        pnl_endDay.rectTransform.anchoredPosition = new Vector2(15, 0);
        pnl_endDay.enabled = true;
       
        gametime.stopTime();
        clearLocationFromCustomers();

        foreach (Kiosk k in allKiosks) {
            k.endDay();
        }
    }

    /// <summary>
    /// Destroys every customer object through a copy of the list, then empties customers.
    /// </summary>
    private void clearLocationFromCustomers() {
        List<Customer> clearlist = new List<Customer>(customers);
        foreach (Customer c in clearlist) {
            Destroy(c.gameObject);
        }
        customers.Clear();
    }

    public void exit() {
        Application.Quit();
    }

    /// <summary>
    /// Setting started to false stops FixedUpdate from advancing tick while the start menu is
    /// shown.
    /// </summary>
    public void toMainMenu() {
        UImanager.CloseAllPnls();
        clearLocationFromCustomers();
        mainMenu.SetActive(true);
        mainIntefrace.SetActive(false);
        started = false;
        mainMenu.GetComponent<MainMenu>().startMenu.SetActive(true);
        mainMenu.GetComponent<MainMenu>().pnl_newGame.SetActive(true);
        mainMenu.GetComponent<MainMenu>().pauseMenu.SetActive(false);
    }

    /// <summary>
    /// Loads scenario "1" after startGame, then sets its intro message and help text.
    /// </summary>
    public void startNewGame() {
        startGame();
        LoadSavegame("1", true);
        addMessage(
            "Tom H.", 
            "You asked for advice", 
            "Hi there!\r\n \r\nI've looked at your uncle's business and I think he wasn't totally honest with you. Low cash balance, poor sales and no profit. Equipment is in poor condition, employees is in disarray, low customer service and coffee tastes bad. A total mess, indeed. Actually, I think he is trying to push his business failure onto you. In the case of bankruptcy, he can blame an inexperienced newcomer.\r\n \r\nBut I still think you have a chance of success.Here are some tips to help you:\r\n1.Check out coffee prices - seems like they are below the market.\r\n2.Give barista some rest - unassgn him from kiosk and assign another employee.\r\n3.Increase research workload of production manager so he can reveal Tier2.\r\n4.Order Milk in kiosk ingredients, so you can brew new recipes.\r\n5.After research Tier2 repair a broken coffeemachine and use it.\r\n \r\nGood luck!", 
            2
        );
        lbl_baseHelp.text = "In this scenario, you have working business. One operational kiosk, two coffee machines (one broken) and two employees. Get as much profit as you can by the end of the second week.";
    }

    /// <summary>
    /// Loads scenario "2", then replaces the first cash entry and each Capital liability's value[1]
    /// with sandboxMoney; a slider value of 1 puts 4,000,000 in both.
    /// </summary>
    public void startNewSandboxGame() {
        startGame();
        LoadSavegame("2", true);
        company.finance.cash[0] = sandboxMoney;
        foreach (CompanyFinance.Liability l in company.finance.liabilities) {
            if (l.type == LiabilitiesTypes.Capital) {
                l.value[1] = sandboxMoney;
            }
        }
        lbl_baseHelp.text = "This is sandboxmode. Do whatever you want.";
    }


    /// <summary>
    /// Prepares a new company before a scenario loads: takes the next id from options.json and
    /// syncs it at once, so the counter persists across sessions, then picks the title.
    /// </summary>
    public void startGame() {
        tick = -4800;
        mainMenu.SetActive(false);
        mainIntefrace.SetActive(true);
        started = true;
        tick = -4800;
        clearLocationFromCustomers();
        mainMenu.GetComponent<MainMenu>().startMenu.SetActive(false);
        mainMenu.GetComponent<MainMenu>().pnl_about.SetActive(false);
        mainMenu.GetComponent<MainMenu>().pnl_newGame.SetActive(false);
        mainMenu.GetComponent<MainMenu>().pnl_loadGame.SetActive(false);
        mainMenu.GetComponent<MainMenu>().pauseMenu.SetActive(true);
        int id = optionsFile.Load<int>("maxCompanyId") + 1;
        optionsFile.Save<int>("maxCompanyId", id);
        optionsFile.Sync();
        company.id = id;
        string companyName = string.Empty;
        if (inpt_companyNameSandBox.text != string.Empty) {
            companyName = inpt_companyNameSandBox.text;
        }
        // The scenario name field is checked last, so it wins when both fields hold text; with
        // both empty the title is NoName.
        if (inpt_companyNameScenario.text != string.Empty) {
            companyName = inpt_companyNameScenario.text;
        }
        company.title = (companyName != string.Empty) ? companyName : "NoName";
        // Generates worker offers until five exist, refreshing the shop array and panel after
        // each.
        while (workersShop.employeeOffers.Length < 5) {
            workersShop.GenerateNewRandom();
            workersShop.updateArray();
            workersShop.pnl_shop.updateData();
        }
    }

    float prevSpeed;
    public bool clearMessages = false;
    public GameObject competitiors;
    public bool haveCompetitior;

    /// <summary>
    /// Stores Time.timeScale in prevSpeed before pausing gametime; closeMenu later passes it back
    /// to setSpeed.
    /// </summary>
    public void openMenu() {
        mainMenu.SetActive(true);
        mainIntefrace.SetActive(false);
        prevSpeed = Time.timeScale;
        gametime.setSpeed(0f);
        mainMenu.GetComponent<MainMenu>().pnl_loadGame.SetActive(false);
        gametime.setSpeed(0f);
    }

    public void closeMenu() {
        mainIntefrace.SetActive(true);
        gametime.setSpeed(prevSpeed);
        mainMenu.SetActive(false);
    }

}
