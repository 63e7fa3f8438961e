/*
 * Builds a stock table for a kiosk as two parallel lists, the main one under rows and the
 * urgent-purchase one under rows_urgent. Each list holds a header, the brewing ingredients, a
 * second header and the ingredients for sale. createIngredient makes both rows for an ingredient
 * and records them in kioskIngredients. Update walks that list every frame to refresh the figures
 * and to total the urgent, planned and held-stock costs. It then enables the urgent-buy button
 * only when the company's cash and business points both cover the urgent order.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI; // need to include this
using System;
using System.Collections.Generic;

public class pnl_kiosk_stock : MonoBehaviour {

    public GameObject base_row;
    public GameObject filler;
    public GameObject base_row_urgent;

   
    public Kiosk kiosk;

    public GameObject rows; //parent object
    public GameObject rows_urgent; //parent object

    [System.Serializable]
    public class KioskIngredient
    {
        public KioskIngredients.KioskIngredient ingredient;
        public Pnl_baserow_kioskstock pnl;
        public Pnl_baserow_kioskstock pnlUrgent;
    }

    /// <summary>
    /// One entry per ingredient, brewing ingredients first and then those for sale, matching the
    /// row order.
    /// </summary>
    public List<KioskIngredient> kioskIngredients = new List<KioskIngredient>();

    public Button btn_buy_urgent;
    public Text lbl_today_urgent_costs;
    public Text lbl_today_urgent_pts;
    public Text lbl_today_urgent_time;
    public Text lbl_today_buy_costs;
    public Text lbl_assets_costs;
    

    public GameObject holderUrgentBuy;
    public Button btn_urgent;

    public pnl_action action;

    // Use this for initialization
    void Start()
    {
        // Kiosk and company are set here, and Update relies on company being set.
        kiosk = GetComponentInParent<pnl_baserow_kiosk>().kiosk;
        company = Game.gameGlobal.company;

        if (action)
        {
            action.gameObject.SetActive(true);
        }

        if (kiosk)
        {



            //ForBrewing
            {
                // The main list's header is a filler clone with its text replaced, and the urgent
                // list gets a blank filler in the same place.
                GameObject fillerInstance = Instantiate(filler, transform.position, transform.rotation, rows.transform); //using filler instead of creating copy of base_row
                fillerInstance.GetComponentInChildren<Text>().text = "For brewing:";
                GameObject fillerInstanceUrgent = Instantiate(filler, transform.position, transform.rotation, rows_urgent.transform);
                fillerInstanceUrgent.GetComponentInChildren<Text>().text = string.Empty;
            }

            if (action)
            {
                action.gameObject.SetActive(true);
                // Points the action panel at the kiosk's ingredient stock.
                action.obj = kiosk.ingredients;
            }

            // The same list is walked twice: forBrew ingredients here, and the rest after the "For
            // sale:" header.
            foreach (KioskIngredients.KioskIngredient ingredientRow in kiosk.ingredients.all)
            {
                if (ingredientRow.baseIngredient.forBrew)
                {
                    createIngredient(ingredientRow);
                }


                
            }

            // ForSale
            {
                GameObject fillerInstance = Instantiate(filler, transform.position, transform.rotation, rows.transform); //using filler instead of creating copy of base_row
                fillerInstance.GetComponentInChildren<Text>().text = "For sale:";
            }

            {
                // Blank headers in the urgent list, here and above the brewing rows, so its rows
                // line up with the two-header main list.
                GameObject fillerInstance2 = Instantiate(filler, transform.position, transform.rotation, rows_urgent.transform); //using filler instead of creating copy of base_row
                fillerInstance2.GetComponentInChildren<Text>().text = string.Empty;


                foreach (KioskIngredients.KioskIngredient ingredientRow in kiosk.ingredients.all)
                {
                    if (!ingredientRow.baseIngredient.forBrew)
                    {
                        createIngredient(ingredientRow);


                        
                    }
                }

                if (btn_urgent)
                {
                    btn_urgent.onClick.AddListener(() =>
                    {
                        // Toggles the urgent-purchase holder between open and closed.
                        holderUrgentBuy.gameObject.SetActive(!holderUrgentBuy.gameObject.activeSelf);
                    });
                }

                btn_buy_urgent.onClick.AddListener(() =>
                {
                    // Starting the urgent purchase also closes the holder.
                    company.kiosks.startBuyUrgent(kiosk);
                    holderUrgentBuy.gameObject.SetActive(false);
                });


            }

            // The templates are hidden after cloning, so the clones keep their active state.
            filler.SetActive(false);
            base_row.SetActive(false);
            base_row_urgent.SetActive(false);


            // Runs Update once so the rows show figures before the first frame.
            Update();
        }
    }

    /// <summary>
    /// Shown while the company's production office has no manager.
    /// </summary>
    public GameObject buyUrgentManagerReqirement;

    /// <summary>
    /// Adds one main row and one urgent row for an ingredient, both with its icon, and ties their
    /// buttons to it. Rows are parented in call order, so the order of calls in Start sets the
    /// display order.
    /// </summary>
    void createIngredient(KioskIngredients.KioskIngredient ingredientRow)
    {

        string name = ingredientRow.baseIngredient.name;

        GameObject rowInstance = Instantiate(base_row, transform.position, transform.rotation, rows.transform);

        rowInstance.transform.name = name;
        Pnl_baserow_kioskstock pnl_row = rowInstance.transform.GetComponent<Pnl_baserow_kioskstock>();

        GameObject rowInstance_urgent = Instantiate(base_row_urgent, transform.position, transform.rotation, rows_urgent.transform);


        Pnl_baserow_kioskstock pnl_row_urgent = rowInstance_urgent.transform.GetComponent<Pnl_baserow_kioskstock>();

        KioskIngredient kioskIngredient = new KioskIngredient();
        kioskIngredient.ingredient = ingredientRow;
        kioskIngredient.pnl = pnl_row;
        kioskIngredient.pnlUrgent = pnl_row_urgent;

        kioskIngredients.Add(kioskIngredient);

        pnl_row.icon.sprite = ingredientRow.baseIngredient.icon;
        pnl_row_urgent.icon.sprite = ingredientRow.baseIngredient.icon;


        if (pnl_row.lbl_name)
        {
            pnl_row.lbl_name.text = name;
        }

        // Tomorrow's plan moves in steps of 10.
        pnl_row.btn_plan_minus.onClick.AddListener(() =>
        {
            ingredientRow.changePlanTomorrow(-10);
        });
        pnl_row.btn_plan_plus.onClick.AddListener(() =>
        {
            ingredientRow.changePlanTomorrow(+10);
        });

        pnl_row_urgent.btn_buy_urgent_plus_10.onClick.AddListener(() =>
        {

            // Today's urgent quantity moves in steps of 10 and is changed through the kiosk by
            // base ingredient.
            kiosk.changeUrgent(ingredientRow.baseIngredient, 10);
        });
        pnl_row_urgent.btn_buy_urgent_minus_10.onClick.AddListener(() =>
        {
            kiosk.changeUrgent(ingredientRow.baseIngredient, -10);

        });

        // The tier text is set once here, and Update only shows or hides it.
        pnl_row.lbl_tierReq.text = "Min production Tier " + ingredientRow.baseIngredient.minTier + " required";

    }

    // Update is called once per frame
    void Update()
    {
        // Without a kiosk Start set nothing up, so there is nothing to show.
        if (!kiosk) return;
        // Totals over all ingredients, each a sum of price1 times a quantity: today's urgent
        // order, tomorrow's purchase and the stock left today.
        int urgentCost = 0;
        int buyCost = 0;
        int assetCost = 0;
        foreach (KioskIngredient kioskIngredient in kioskIngredients)
        {
            Pnl_baserow_kioskstock pnl_row = kioskIngredient.pnl;
            Pnl_baserow_kioskstock pnl_row_urgent = kioskIngredient.pnlUrgent;
            KioskIngredients.KioskIngredient stock = kioskIngredient.ingredient;

            if (pnl_row.lbl_yesterday_left)
            {
                pnl_row.lbl_yesterday_left.text = stock.leftYesterday.ToString();
            }
            if (pnl_row.lbl_today_planned)
            {
                pnl_row.lbl_today_planned.text = stock.planToday.ToString();
            }

            // The amount bought today is the plan minus what carried over, never below 0, plus any
            // urgent purchase. With a plan of 50 and 30 left, 20 is bought regularly; adding 10
            // urgent shows 30. With 60 left, the regular part is 0.
            int toBuyToday = stock.planToday - stock.leftYesterday;
            if (toBuyToday < 0)
            {
                toBuyToday = 0;
            }
            if (pnl_row.lbl_today_bought)
            {
                pnl_row.lbl_today_bought.text = (toBuyToday + stock.urgentToday).ToString();
            }
            if (pnl_row.lbl_today_used)
            {
                pnl_row.lbl_today_used.text = stock.usedToday.ToString();
            }
            if (pnl_row.lbl_today_left)
            {
                pnl_row.lbl_today_left.text = stock.leftToday.ToString();
            }

            //urgent
            if (pnl_row_urgent.lbl_today_urgent)
            {
                pnl_row_urgent.lbl_today_urgent.text = stock.urgentPlanToday.ToString();
            }

            urgentCost += (stock.baseIngredient.price1 * stock.urgentPlanToday);
            buyCost += (stock.baseIngredient.price1 * stock.toBuyTommorow);
            assetCost += (stock.baseIngredient.price1 * stock.leftToday);


            
            pnl_row_urgent.lbl_today_urgent.text = stock.urgentPlanToday.ToString();

            if (pnl_row.lbl_tommorow)
            {
                pnl_row.lbl_tommorow.text = stock.planTommorow.ToString();
            }
            if (pnl_row.lbl_tommorowToBuy)
            {
                pnl_row.lbl_tommorowToBuy.text = stock.toBuyTommorow.ToString();
            }
            if (pnl_row.lbl_tommorowToBuyCost)
            {
                pnl_row.lbl_tommorowToBuyCost.text = Helpers.ToMoney(stock.toBuyTommorow * stock.baseIngredient.price1);
            }

            if (pnl_row.tierReq)
            {
                // The row warns when the ingredient's minimum tier is above the production tier.
                pnl_row.tierReq.SetActive(stock.baseIngredient.minTier > (company.office.production.tier));
            }
            if (pnl_row_urgent.tierReq)
            {
                pnl_row_urgent.tierReq.SetActive(stock.baseIngredient.minTier > (company.office.production.tier));
            }
        }



        if (lbl_today_urgent_costs)
        {
            lbl_today_urgent_costs.text = Helpers.ToMoney(urgentCost);
        }

        if (lbl_today_urgent_pts)
        {
            // Points and time come from the kiosk for the company's urgent-buy doer and operation.
            // The same points are compared with business points below.
            lbl_today_urgent_pts.text = kiosk.getOperationPoints(company.kiosks.BuyUrgentDoer, company.kiosks.BuyUrgentOperation) + " pts";
        }
        if (lbl_today_urgent_time)
        {
            lbl_today_urgent_time.text = Helpers.ToHourMin(kiosk.getOperationTime(company.kiosks.BuyUrgentDoer, company.kiosks.BuyUrgentOperation), false);
        }

        if (lbl_today_buy_costs)
        {
            lbl_today_buy_costs.text = Helpers.ToMoney(buyCost);
        }

        if (lbl_assets_costs)
        {
            lbl_assets_costs.text = Helpers.ToMoney(assetCost);
        }



        // Colours are reset to green every frame and then turned red for whichever of cash or
        // points falls short, so the red clears once the shortfall ends.
        if (lbl_today_urgent_pts)
        {
            lbl_today_urgent_pts.color = Color.green;
        }
        if (lbl_today_urgent_costs)
        {
            lbl_today_urgent_costs.color = Color.green;
        }

        bool isEnabled = true;
        // Either shortfall disables the button: the urgent cost above cash, or the operation's
        // points above business points.
        if (urgentCost > company.finance.Cash)
        {
            isEnabled = false;

            if (lbl_today_urgent_costs)
            {
                lbl_today_urgent_costs.color = Color.red;
            }
        }

        if (kiosk.getOperationPoints(company.kiosks.BuyUrgentDoer, company.kiosks.BuyUrgentOperation) > company.office.businessPoints)
        {
            isEnabled = false;


            if (lbl_today_urgent_pts)
            {
                lbl_today_urgent_pts.color = Color.red;
            }
        }

        if (btn_buy_urgent)
        {
            if (isEnabled)
            {
                Helpers.Enable(btn_buy_urgent);
            }
            else
            {
                Helpers.Disable(btn_buy_urgent);
            }

        }
        if (buyUrgentManagerReqirement)
        {
            buyUrgentManagerReqirement.SetActive(!company.office.production.manager);
        }
    }
    /// <summary>
    /// Set in Start from the game's global company.
    /// </summary>
    Company company;
}
