/*
 * Builds one row per recipe of the kiosk that owns this panel, ties each row's buttons to that
 * recipe, then keeps the rows, three weekly graphs and a per-day satisfaction chart in step with
 * the kiosk. Start clones base_row into rows and records each kiosk recipe with its row in
 * kioskRecipes, which hideAllDetails and updateData later walk. Update redraws only when the
 * kiosk's lastUpdateTick has moved past the tick last drawn, so the work happens once per kiosk
 * update rather than every frame.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI; // need to include this
using System;
using System.Collections.Generic;
using System.Linq;

public class pnl_kiosk_recipes : MonoBehaviour {

    public GameObject base_row;
    public Kiosk kiosk;
    public GameObject rows; //parent obj
    private UIManagerScript UIManager;
    private gametime gametime;

    /// <summary>
    /// Pairs each kiosk recipe with its row. It is filled only in Start, in the kiosk's recipe
    /// order, and read by hideAllDetails and updateData.
    /// </summary>
    public List<KioskRecipe> kioskRecipes = new List<KioskRecipe>();

    public Text log_base_row;
    public GameObject logs;

    public Graph graph_total_sales;
    public Graph graph_total_income;
    public Graph graph_average_spend;
    public Graph graph_satisfaction;

    public Button btn_log;

    [System.Serializable]
    public class KioskRecipe
    {
        public Kiosk.KioskRecipe recipe;
        public Pnl_baserow_kioskrecipe pnl;
    }

    public BrewLog log;

    // Use this for initialization
    void Start()
    {
        gametime = Game.gameGlobal.gametime;
        UIManager = UIManagerScript.UIManagerGlobal;

        if (logs)
        {
            logs.SetActive(false);
        }


        // The kiosk is taken from the enclosing kiosk row, replacing any value set in the
        // Inspector. If that kiosk is empty, no rows or listeners are set up.
        kiosk = GetComponentInParent<pnl_baserow_kiosk>().kiosk;
        // Vertical position of the next row: rows sit at y = -44, -64, -84 and so on, 20 units
        // apart.
        int c = -44;

        if (kiosk)
        {
            log.kiosk = kiosk;

            foreach (Kiosk.KioskRecipe kioskRrecipe in kiosk.recipes)
            {

                {
                    string name = kioskRrecipe.baseRecipe.name;
                    int price = kioskRrecipe.price;
                    GameObject rowInstance = Instantiate(base_row, transform.position, transform.rotation, rows.transform);
                    Pnl_baserow_kioskrecipe recipeRowPnl = rowInstance.transform.GetComponent<Pnl_baserow_kioskrecipe>();

                    KioskRecipe kisokRecipe = new KioskRecipe();
                    kisokRecipe.recipe = kioskRrecipe;
                    kisokRecipe.pnl = recipeRowPnl;

                    kioskRecipes.Add(kisokRecipe);

                    rowInstance.transform.name = name;

                    rowInstance.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, c);
                    c = c - 20;

                    rowInstance.transform.localScale = new Vector3(1, 1, 1);

                    if (recipeRowPnl.lbl_name)
                    {
                        recipeRowPnl.lbl_name.text = name;
                    }

                    if (recipeRowPnl.btn_price_minus)
                    {
                        // Each lambda captures this iteration's recipe and row, so a row's buttons
                        // act only on its own recipe. The price moves by 25 per click.
                        recipeRowPnl.btn_price_minus.onClick.AddListener(() =>
                        {

                            kioskRrecipe.change_price(-25);

                        });
                    }
                    if (recipeRowPnl.btn_price_plus)
                    {
                        recipeRowPnl.btn_price_plus.onClick.AddListener(() =>
                        {

                            kioskRrecipe.change_price(25);

                        });
                    }
                    if (recipeRowPnl.btn_brew)
                    {
                        recipeRowPnl.btn_brew.onClick.AddListener(() =>
                        {
                            kiosk.startBrew(kioskRrecipe.baseRecipe, null);

                        });
                    }
                    if (recipeRowPnl.btn_sell)
                    {
                        recipeRowPnl.btn_sell.onClick.AddListener(() =>
                        {
                            // Sell brews and finishes in one step, and calls brewFinish only when
                            // startBrew reports that the brew could start.
                            if (kiosk.startBrew(kioskRrecipe.baseRecipe, null)) kiosk.brewFinish();

                        });
                    }
                    if (recipeRowPnl.btn_info)
                    {
                        recipeRowPnl.btn_info.onClick.AddListener(() =>
                        {
                            // Whether this row's details were hidden is read before hideAllDetails
                            // closes every row. Clicking an open row therefore closes it, and
                            // clicking a closed row leaves only that row open.
                            bool showDetails = false;

                            if (!recipeRowPnl.pnl_details.gameObject.activeSelf)
                            {
                                showDetails = true;
                            }

                            hideAllDetails();

                            if (showDetails)
                            {
                                recipeRowPnl.pnl_details.gameObject.SetActive(true);
                            }


                        });
                    }
                    if (recipeRowPnl.btn_recipe)
                    {
                        recipeRowPnl.btn_recipe.onClick.AddListener(() =>
                        {
                            UIManager.OpenBasePnl(kioskRrecipe.baseRecipe);

                        });
                    }

                    if (recipeRowPnl.tgl_brew)
                    {
                        recipeRowPnl.tgl_brew.onValueChanged.AddListener((bool isOn) =>
                        {

                            // The toggle's state is copied onto the recipe each time it changes.
                            kioskRrecipe.brewAllowed = recipeRowPnl.tgl_brew.isOn;

                        });
                    }
                    // Hides the details of every row added so far, this new one included, so all
                    // panels start closed.
                    hideAllDetails();

                    // The details panel gets the recipe and kiosk it describes.
                    recipeRowPnl.pnl_details.recipe = kioskRrecipe.baseRecipe;
                    recipeRowPnl.pnl_details.kiosk = kiosk;

                }
            }
            if (btn_log)
            {
                btn_log.onClick.AddListener(() =>
                {
                    if (!logs.activeSelf)
                    {
                        logs.SetActive(true);
                    }
                    else
                    {
                        logs.SetActive(false);
                    }


                });
            }

            // The template is hidden only after every clone is made, so the clones keep its active
            // state while the template itself stays out of view.
            base_row.SetActive(false);

            // Fills the rows at once instead of waiting for the first frame's Update.
            Update();
        }
    }

    void hideAllDetails()
    {
        foreach (KioskRecipe kisokRecipe in kioskRecipes)
        {
            Pnl_baserow_kioskrecipe recipeRowPnl = kisokRecipe.pnl;

            recipeRowPnl.pnl_details.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Starting at -1 makes the first Update redraw once the kiosk tick is 0 or more. lastUpdateDay
    /// likewise makes the first draw clear the satisfaction lines.
    /// </summary>
    public int lastUpdateTick = -1;
    public int lastUpdateDay = -1;
    void Update()
    {
        if (kiosk.lastUpdateTick > lastUpdateTick)
        {
            updateData();
            lastUpdateTick = kiosk.lastUpdateTick;
        }

    }

    void updateData()
    {

        foreach (KioskRecipe kisokRecipe in kioskRecipes)
        {
            Pnl_baserow_kioskrecipe pnl_row = kisokRecipe.pnl;
            Kiosk.KioskRecipe kisokRrecipe = kisokRecipe.recipe;

            if (pnl_row.lbl_price)
            {
                pnl_row.lbl_price.text = Helpers.ToMoney(kisokRrecipe.price);

                // The price colour is green within 80% to 120% of the standard price, red above
                // that range and white below it. With standartPrice 100, a price of 125 is red, 75
                // is white, and 100 or 120 stay green.
                pnl_row.lbl_price.color = Color.green;
                if (kisokRrecipe.price > kisokRrecipe.baseRecipe.standartPrice * 1.2f)
                {
                    pnl_row.lbl_price.color = Color.red;
                }
                if (kisokRrecipe.price < kisokRrecipe.baseRecipe.standartPrice * 0.8f)
                {
                    pnl_row.lbl_price.color = Color.white;
                }

            }
            if (pnl_row.lbl_income)
            {
                // Income and sold counts are per-day arrays indexed by the game's current day.
                pnl_row.lbl_income.text = Helpers.ToMoney(kisokRrecipe.income[gametime.day]);
            }
            if (pnl_row.lbl_sold)
            {
                pnl_row.lbl_sold.text = kisokRrecipe.sold[gametime.day].ToString();
            }
            if (pnl_row.lbl_quality)
            {
                pnl_row.lbl_quality.text = kisokRrecipe.quality.ToString();
            }
            if (pnl_row.lbl_speed)
            {


                pnl_row.lbl_speed.text = Helpers.ToMinSec(kisokRrecipe.brewTime);
            }
            if (pnl_row.lbl_canBeBrewed)
            {

                // Number of cups the current stock allows. For each ingredient, today's stock is
                // divided by the amount per cup, rounding down, and the smallest result is shown.
                // For example, 50 milk at 20 per cup gives 2 and 90 beans at 10 per cup gives 9,
                // so 2 is shown. An ingredient the kiosk doesn't stock counts as 0.
                List<int> minValues = new List<int>();  //always get min

                foreach (baseRecipe.recipeIngredient ingredient in kisokRecipe.recipe.baseRecipe.recipeIngredients)
                {
                    int minValue1pcs = 0;
                    foreach (KioskIngredients.KioskIngredient kingredient in kiosk.ingredients.all)
                    {
                        if (kingredient.baseIngredient == ingredient.baseIngredient)
                        {
                            
                            minValue1pcs = (kingredient.leftToday / ingredient.amount); //rounds down
                        }
                    }
                    minValues.Add(minValue1pcs);
                }


                pnl_row.lbl_canBeBrewed.text = minValues.Min().ToString();
            }

            if (pnl_row.tierReq)
            {

                // The tier warning shows whenever the recipe can't be brewed, and its label lists
                // every reason, joined by commas.
                pnl_row.tierReq.SetActive(!kisokRrecipe.canBeBrewed);


            }
            if (pnl_row.lbl_tierReq)
            {
                pnl_row.lbl_tierReq.text = string.Join(", ", kisokRrecipe.reasonsCantBrew.ToArray());
            }
        }



        // Each graph holds seven daily values. Sales are plotted as cups brewed times 100.
        for (int i = 0; i < 7; i++)
        {
            if (graph_total_sales)
            {
                graph_total_sales.values[i] = kiosk.coffeBrewed[i]*100;
            }

        }

        for (int day = 0; day < 7; day++)
        {
            if (graph_total_income)
            {
                graph_total_income.values[day] = kiosk.finance.totalIncome[day];

            }


        }

        for (int day = 0; day < 7; day++)
        {
            if (graph_average_spend)
            {
                // Average spend is that day's income divided by cups brewed. A day with no cups
                // plots 0 rather than dividing by zero.
                if (kiosk.coffeBrewed[day] > 0)
                {
                    graph_average_spend.values[day] = kiosk.finance.totalIncome[day] / kiosk.coffeBrewed[day];
                }
                else {
                    graph_average_spend.values[day] = 0;
                }

            }
        }

        // When a new game day starts, every satisfaction line is emptied and its counter reset to
        // 0, so the loop below refills each line from its full brew log.
        if (gametime.daysFromStart > lastUpdateDay)
        {
            lastUpdateDay = gametime.daysFromStart;
            if (graph_satisfaction)
            {
                //remove old stuff from lines
                for (int day = 0; day < 7; day++)
                {
                    graph_satisfaction.lines[day].values.Clear();
                    satisfactionValuesCount[day] = 0;
                }
            }

        }
        if (graph_satisfaction)
        {
            for (int day = 0; day < 7; day++)
            {
                
                //fill lines with new data
                while (kiosk.brewLog[day].logEntry.Count > satisfactionValuesCount[day])
                {
                    // Only log entries not yet plotted are appended, using satisfactionValuesCount
                    // as the position in each day's log. If the count is 3 and the log has 5
                    // entries, entries 3 and 4 are added and the count becomes 5.
                    graph_satisfaction.lines[day].values.Add(kiosk.brewLog[day].logEntry[satisfactionValuesCount[day]].satisfaction);

                    satisfactionValuesCount[day]++;
                }

               
            }
        }
        

    }
    /// <summary>
    /// Per-day count of brewLog entries already plotted. The count is reset together with the
    /// line's values and incremented with each added value, so it matches each line's length.
    /// </summary>
    public int[] satisfactionValuesCount = new int[7];


}
