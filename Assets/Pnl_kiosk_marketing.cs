/*
 * Runs the marketing panel for one kiosk. Start takes the kiosk from the parent pnl_baserow_kiosk,
 * binds one Btn_adv to each entry of game.promoteKioskChannels, wires the panel buttons and clones
 * base_row once for each customer type in the kiosk's marketing. Update runs every frame: it
 * writes the budget and duration sliders into kiosk.marketing and colours costs green or red
 * against the current day's cash. It also fills the customer labels and their sums. Campaign and
 * outdoor-advert rows are rebuilt only when kiosk.marketing.lastUpdateTick moves past the panel's
 * own lastUpdateTick. The figures of active campaigns are rewritten every frame from
 * marketingCampaigns.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class Pnl_kiosk_marketing : MonoBehaviour
{
    public Kiosk kiosk;
    public KioskMarketing marketing;

    public Button btn_zone_toggle;
    public Button btn_startAdv;
    public Button btn_customersToggle;

    UIManagerScript UIManager;

    public List<KioskMarketingCustomer> kioskCustomerTypes;

    public GameObject base_row;
    public GameObject rows;

    public GameObject base_row_campaign;
    public GameObject rows_campaigns;

    public GameObject base_row_advert;
    public GameObject rows_adverts;

    public Slider sldr_attr;

    public Text lbl_goodTxt;
    public Text lbl_goodValue;
    public Text lbl_badTxt;
    public Text lbl_badValue;


    public Text lbl_budget;
    public Slider sldr_budget;

    public Text lbl_duration;
    public Slider sldr_duration;

    public Text lbl_budget_manager_disount;
    public Text lbl_budget_total_disount;
    public Text lbl_budget_total;




    //CUSTOMERS

    public Text[] lbl_CustomersPass;
    public Text[] lbl_CustomersInterest;
    public Text[] lbl_CustomersInLine;
    public Text[] lbl_CustomersBuy;

    public Text lbl_CustomersPassWeek;
    public Text lbl_CustomersInterestWeek;
    public Text lbl_CustomersInLineWeek;
    public Text lbl_CustomersBuyWeek;


    public Text[] lbl_CustomersLeaveTime;
    public Text[] lbl_CustomersLeaveX;
    public Text[] lbl_CustomersLeavePrice;
    public Text[] lbl_CustomersLeaveDirt;
    public Text[] lbl_CustomersLeaveLine;

    public Text lbl_CustomersLeaveTimeWeek;
    public Text lbl_CustomersLeaveXWeek;
    public Text lbl_CustomersLeavePriceWeek;
    public Text lbl_CustomersLeaveDirtWeek;
    public Text lbl_CustomersLeaveLineWeek;


    public Button btn_stats;
    public GameObject statsPnl;

    public Button btn_promote;
    public GameObject promotePnl;


    Company company;
    Game game;


    public Button btn_base;
    public List<Btn_adv> advBtns;


    public GameObject promTierReq;
    public GameObject statsTierReq;

    /// <summary>
    /// Greys every channel button so that only the button clicked next ends up green.
    /// </summary>
    public void clearAllCHannelsBtns()
    {
        foreach (Btn_adv btn in advBtns)
        {
            btn.GetComponent<Image>().color = Color.grey;
        }
    }

    void Start()
    {
        // The panel must sit under a pnl_baserow_kiosk, because the kiosk and its marketing are
        // read from that parent.
        kiosk = GetComponentInParent<pnl_baserow_kiosk>().kiosk;
        if (kiosk)
        {
            marketing = kiosk.marketing;
        }
        UIManager = UIManagerScript.UIManagerGlobal;

        game = Game.gameGlobal;
        company = game.company;

        // Channel buttons are bound only when there is a marketing object and at least one button.
        if (marketing && advBtns.Count > 0)
        {
            int index = 0;
            foreach (PromoteKioskChannel channel in game.promoteKioskChannels)
            {

                // One button is used per channel, by position, so advBtns must hold at least as
                // many entries as game.promoteKioskChannels.
                Btn_adv btn = advBtns[index];
                btn.gameObject.SetActive(true);
                btn.lbl_name.text = channel.name;
                btn.channel = channel;
                btn.tooltip.baseText = channel.description;
                // Removing the old listeners means a click runs only this binding. btn and channel
                // are declared inside the loop, so each lambda keeps its own pair.
                btn.Button.onClick.RemoveAllListeners();
                btn.Button.onClick.AddListener(() => {
                    clearAllCHannelsBtns();
                    btn.GetComponent<Image>().color = Color.green;
                    marketing.advChannel = channel;
                });

                


                // The first channel becomes the default advChannel. No button is turned green
                // here.
                if (index == 0)
                {
                    marketing.advChannel = channel;
                }
                index++;
            }
        }        

        if (statsPnl)
        {
            statsPnl.SetActive(false);
        }

        if (promotePnl)
        {
            promotePnl.SetActive(false);
        }

        // The template rows are hidden so that only their clones show.
        if (base_row_campaign)
        {
            base_row_campaign.SetActive(false);
        }

        if (base_row_advert)
        {
            base_row_advert.SetActive(false);
        }

        if (btn_stats)
        {
            // Opening the stats panel closes the promote panel. Closing it leaves the promote
            // panel as it is.
            btn_stats.onClick.AddListener(() => {
                statsPnl.SetActive(!statsPnl.activeSelf);
                if (statsPnl.activeSelf)
                {
                    promotePnl.SetActive(false);
                }
                
            });
        }

        if (btn_promote)
        {
            // This mirrors the stats button, so at most one of the two panels is open after a
            // click.
            btn_promote.onClick.AddListener(() => {
                promotePnl.SetActive(!promotePnl.activeSelf);
                if (promotePnl.activeSelf)
                {
                    statsPnl.SetActive(false);
                }
            });
        }        

        if (btn_startAdv)
        {
            btn_startAdv.onClick.AddListener(() => {
                marketing.startNewCampaign();
            });
        }

        if (btn_customersToggle)
        {
            btn_customersToggle.onClick.AddListener(() => {
                // If no kiosk is highlighted, this kiosk becomes the highlighted one; otherwise
                // the highlight is cleared. For example, if kiosk B is highlighted, clicking on
                // A's panel sets null and the label reads "Highlight clients".
                game.kioskKnown = !game.kioskKnown ? kiosk : null;
                btn_customersToggle.GetComponentInChildren<Text>().text = game.kioskKnown != kiosk ? "Highlight clients" : "Unhighlight clients";
            });
        }
        




        // The first customer row sits at y -44 and each later row 16 units lower, so the third row
        // is at -76.
        int rowY = -44;

        if (kiosk)
        {
            game = company.game;
            foreach (KioskMarketing.KioskMarketingCustomerType customerType in kiosk.marketing.customerTypes)
            {


                string customerName = customerType.baseCustomer.name;


                // base_row is still active while it is cloned and is hidden only after the loop.
                // The clones therefore start active.
                GameObject customerTypeRow = Instantiate(base_row, transform.position, transform.rotation, rows.transform);
                Pnl_baserow_kiosk_marketing customerTypeRowPnl = customerTypeRow.transform.GetComponent<Pnl_baserow_kiosk_marketing>();

                // This record pairs each customer type with its row, so hideAllDetails and Update
                // can reach the row's panel.
                KioskMarketingCustomer kioskMarketingCustomer = new KioskMarketingCustomer();
                kioskMarketingCustomer.customerType = customerType;
                kioskMarketingCustomer.pnl = customerTypeRowPnl;
                kioskCustomerTypes.Add(kioskMarketingCustomer);


                customerTypeRowPnl.kioskMarketingCustomer = customerType;
                customerTypeRow.transform.name = customerName;
                // rowY is the y offset described above.
                customerTypeRow.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, rowY);
                rowY -= 16;

                customerTypeRow.transform.localScale = new Vector3(1f, 1f, 1f);

                if (customerTypeRowPnl.lbl_name)
                {
                    customerTypeRowPnl.lbl_name.text = customerName;
                }

                if (customerTypeRowPnl.pnl_details)
                {
                    customerTypeRowPnl.pnl_details.customer = customerType;
                    customerTypeRowPnl.pnl_details.kiosk = kiosk;
                }

                if (customerTypeRowPnl.btn_info)
                {
                    // The click checks whether this row's details were closed before every detail
                    // panel is hidden. If they were closed, they reopen alone; if they were open,
                    // the click just closes them.
                    customerTypeRowPnl.btn_info.onClick.AddListener(() =>
                    {
                        var guiState = false;

                        if (!customerTypeRowPnl.pnl_details.gameObject.activeSelf)
                        {
                            guiState = true;
                        }

                        hideAllDetails();

                        if (guiState)
                        {
                            customerTypeRowPnl.pnl_details.gameObject.SetActive(true);
                        }

                    });
                }

                if (customerTypeRowPnl.btn_infoType)
                {
                    customerTypeRowPnl.btn_infoType.onClick.AddListener(() => {
                        // Opens the base panel for the customer type's base customer.
                        UIManager.OpenBasePnl(customerType.baseCustomer);

                    });
                }




            }

            // The first row is marked selected. This assumes the kiosk has at least one customer
            // type; with none, indexing [0] throws.
            kioskCustomerTypes[0].selected = true;
            base_row.SetActive(false);
            hideAllDetails();
            // Calls Update right away, so the labels are filled inside Start.
            this.Update();
        }
        
    }

    /// <summary>
    /// Hides the details panel of every customer row that has one.
    /// </summary>
    void hideAllDetails()
    {
        foreach (KioskMarketingCustomer kioskMarketing in kioskCustomerTypes)
        {
            Pnl_baserow_kiosk_marketing customerTypeRowPnl = kioskMarketing.pnl;
            if (customerTypeRowPnl.pnl_details)
            {
                customerTypeRowPnl.pnl_details.gameObject.SetActive(false);
            }
        }
    }
    void Update()
    {

        if (promTierReq)
        {
            // These overlays show while the office marketing has no manager and hide once it has
            // one.
            promTierReq.SetActive(!company.office.marketing.manager);
        }

        if (statsTierReq)
        {
            statsTierReq.SetActive(!company.office.marketing.manager);
        }

        foreach (KioskMarketingCustomer kioskMarketing in kioskCustomerTypes)
        {
            Pnl_baserow_kiosk_marketing customerTypeRowPnl = kioskMarketing.pnl;
            
        }




        if (sldr_attr)
        {
            sldr_attr.value = kiosk.attractivness;
        }

        if (sldr_budget)
        {
            // The sliders drive the model every frame, and the int cast truncates: 149.7 becomes
            // 149.
            kiosk.marketing.advBudget = (int)sldr_budget.value;
        }

        if (sldr_duration)
        {
            kiosk.marketing.advDuration = (int)sldr_duration.value;
        }

        if (lbl_budget)
        {
            lbl_budget.text = Helpers.ToMoney(kiosk.marketing.advBudgetDay, 0);

            // The label shows the daily budget, but its colour compares the total budget with
            // today's cash. A total of 500 against 400 cash turns it red.
            if (kiosk.marketing.advBudgetTotal <= company.finance.cash[game.gametime.day])
            {
                lbl_budget.color = Color.green;
            }
            else
            {
                lbl_budget.color = Color.red;
            }

        }
        if (lbl_budget_total_disount)
        {
            // The discount is shown as a number followed by a percent sign.
            lbl_budget_total_disount.text = kiosk.marketing.advBudgetDiscount.ToString() + "%";
        }

        if (lbl_budget_total)
        {
            lbl_budget_total.text = Helpers.ToMoney(kiosk.marketing.advBudgetTotal, 0);

            if (kiosk.marketing.advBudgetTotal <= company.finance.cash[game.gametime.day])
            {
                lbl_budget_total.color = Color.green;
            }
            else
            {
                lbl_budget_total.color = Color.red;
            }

        }

        if (lbl_duration)
        {
            lbl_duration.text = kiosk.marketing.advDuration.ToString() + " days";
        }


        

        // The start button uses the same test as the colours, so it is usable only while the total
        // budget fits in today's cash.
        if (btn_startAdv)
        {
            if (kiosk.marketing.advBudgetTotal <= company.finance.cash[game.gametime.day])
            {
                Helpers.Enable(btn_startAdv);
            }
            else
            {
                Helpers.Disable(btn_startAdv, null);

               
            }

        }







        //CUSTOMERS
        for (int i = 0; (i < lbl_CustomersPass.Count()); i++)
        {
            // AsKioskMarketing returns the Text it fills, and the result is stored back in the
            // same slot. Each label uses the value at the same index, so customersPass needs at
            // least as many entries as there are labels.
            if (lbl_CustomersPass[i])
            {
                lbl_CustomersPass[i] = Helpers.AsKioskMarketing(lbl_CustomersPass[i], kiosk.marketing.customersPass[i], i);
            }
        }
        if (lbl_CustomersPassWeek)
        {
            // The sum covers the whole array, whatever the number of labels. For example, {3,5,0}
            // shows "8".
            lbl_CustomersPassWeek.text = kiosk.marketing.customersPass.Sum().ToString();
        }






        for (int i = 0; (i < lbl_CustomersInterest.Count()); i++)
        {
            if (lbl_CustomersInterest[i])
            {
                lbl_CustomersInterest[i] = Helpers.AsKioskMarketing(lbl_CustomersInterest[i], kiosk.marketing.customersInterest[i], i);
            }
        }
        if (lbl_CustomersInterestWeek)
        {
            lbl_CustomersInterestWeek.text = kiosk.marketing.customersInterest.Sum().ToString();
        }

        for (int i = 0; (i < lbl_CustomersInLine.Count()); i++)
        {
            if (lbl_CustomersInLine[i])
            {
                lbl_CustomersInLine[i] = Helpers.AsKioskMarketing(lbl_CustomersInLine[i], kiosk.marketing.customersInLine[i], i);
            }
        }
        if (lbl_CustomersInLineWeek)
        {
            lbl_CustomersInLineWeek.text = kiosk.marketing.customersInLine.Sum().ToString();
        }

        for (int i = 0; (i < lbl_CustomersBuy.Count()); i++)
        {
            if (lbl_CustomersBuy[i])
            {
                lbl_CustomersBuy[i] = Helpers.AsKioskMarketing(lbl_CustomersBuy[i], kiosk.marketing.customersBuy[i], i);
            }
        }
        if (lbl_CustomersBuyWeek)
        {
            lbl_CustomersBuyWeek.text = kiosk.marketing.customersBuy.Sum().ToString();
        }





        // The LeaveX, LeaveDirt, LeaveTime, LeavePrice and LeaveLine label sets follow the same
        // pattern: one value per index, plus a sum of the whole array.
        for (int i = 0; (i < lbl_CustomersLeaveX.Count()); i++)
        {
            if (lbl_CustomersLeaveX[i])
            {
                lbl_CustomersLeaveX[i] = Helpers.AsKioskMarketing(lbl_CustomersLeaveX[i], kiosk.marketing.customersLeaveX[i], i);
            }
        }
        if (lbl_CustomersLeaveXWeek)
        {
            lbl_CustomersLeaveXWeek.text = kiosk.marketing.customersLeaveX.Sum().ToString();
        }





        for (int i = 0; (i < lbl_CustomersLeaveDirt.Count()); i++)
        {
            if (lbl_CustomersLeaveDirt[i])
            {
                lbl_CustomersLeaveDirt[i] = Helpers.AsKioskMarketing(lbl_CustomersLeaveDirt[i], kiosk.marketing.customersLeaveDirt[i], i);
            }
        }
        if (lbl_CustomersLeaveDirtWeek)
        {
            lbl_CustomersLeaveDirtWeek.text = kiosk.marketing.customersLeaveDirt.Sum().ToString();
        }





        for (int i = 0; (i < lbl_CustomersLeaveTime.Count()); i++)
        {
            if (lbl_CustomersLeaveTime[i])
            {
                lbl_CustomersLeaveTime[i] = Helpers.AsKioskMarketing(lbl_CustomersLeaveTime[i], kiosk.marketing.customersLeaveTime[i], i);
            }
        }
        if (lbl_CustomersLeaveTimeWeek)
        {
            lbl_CustomersLeaveTimeWeek.text = kiosk.marketing.customersLeaveTime.Sum().ToString();
        }




        for (int i = 0; (i < lbl_CustomersLeavePrice.Count()); i++)
        {
            if (lbl_CustomersLeavePrice[i])
            {
                lbl_CustomersLeavePrice[i] = Helpers.AsKioskMarketing(lbl_CustomersLeavePrice[i], kiosk.marketing.customersLeavePrice[i], i);
            }
        }
        if (lbl_CustomersLeavePriceWeek)
        {
            lbl_CustomersLeavePriceWeek.text = kiosk.marketing.customersLeavePrice.Sum().ToString();
        }





        for (int i = 0; (i < lbl_CustomersLeaveLine.Count()); i++)
        {
            if (lbl_CustomersLeaveLine[i])
            {
                lbl_CustomersLeaveLine[i] = Helpers.AsKioskMarketing(lbl_CustomersLeaveLine[i], kiosk.marketing.customersLeaveLine[i], i);
            }
        }
        if (lbl_CustomersLeaveLineWeek)
        {
            lbl_CustomersLeaveLineWeek.text = kiosk.marketing.customersLeaveLine.Sum().ToString();
        }






        // lastUpdateTick starts at -1, so any tick of 0 or more triggers the first build.
        if (kiosk.marketing.lastUpdateTick > lastUpdateTick)
        {
            if (rows_campaigns)
            {
                updateCampaigns();
            }

            if (rows_adverts)
            {
                updateAdverts();
            }


            // The tick is recorded even when a row container is absent, so those rows are not
            // retried until the marketing tick moves again.
            lastUpdateTick = kiosk.marketing.lastUpdateTick;
        }


        // Only campaigns still active get their text refreshed. Rows of campaigns that have ended
        // keep their last text until the next rebuild drops them.
        foreach (KioskMarketingCampaignPnl campaignPnl in marketingCampaigns)
        {
            if (campaignPnl.campaign.active)
            {
                campaignPnl.pnl.lbl_name.text = campaignPnl.campaign.channel.name;
                // Days are shown as active days over duration, e.g. "3/10". The effect is shown as
                // new contacts over total contacts.
                campaignPnl.pnl.lbl_daysLeft.text = campaignPnl.campaign.daysActive.ToString() + "/" + campaignPnl.campaign.duration.ToString();
                Helpers.ShowAsMoney(campaignPnl.pnl.lbl_budgetDay, campaignPnl.campaign.budgetDay);
                campaignPnl.pnl.lbl_effect.text = campaignPnl.campaign.newContacts.ToString() + "/" + campaignPnl.campaign.totalContacts.ToString();
            }
        }
    }
    /// <summary>
    /// Pairs a customer type with the row panel made for it.
    /// </summary>
    [Serializable]
    public class KioskMarketingCustomer
    {
        public KioskMarketing.KioskMarketingCustomerType customerType;
        public Pnl_baserow_kiosk_marketing pnl;
        public bool selected;
    }

    /// <summary>
    /// Holds the last marketing tick for which the rows were built. -1 means not built yet.
    /// </summary>
    public int lastUpdateTick = -1;




    /// <summary>
    /// Pairs an active campaign with the row that displays it.
    /// </summary>
    [Serializable]
    public class KioskMarketingCampaignPnl {
        public KioskMarketing.KioskMarketingCampaign campaign;
        public Pnl_baserow_kiosk_marketing_campaign pnl;

        public KioskMarketingCampaignPnl(KioskMarketing.KioskMarketingCampaign campaign, Pnl_baserow_kiosk_marketing_campaign pnl) { 
            this.campaign = campaign;
            this.pnl = pnl;
        }
    }

    /// <summary>
    /// Update refreshes these entries every frame. updateCampaigns rebuilds the list from scratch.
    /// </summary>
    public List<KioskMarketingCampaignPnl> marketingCampaigns;



    //CAMPAIGN
    public void updateCampaigns()
    {
        // The child count is taken before the loop. Unity's Destroy takes effect at the end of the
        // frame, so GetChild(i) still finds every old child during this loop.
        int count = rows_campaigns.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Destroy(rows_campaigns.transform.GetChild(i).gameObject);
        }
        // Clearing the pairings keeps Update from writing to rows that are being destroyed.
        marketingCampaigns.Clear();

        //CREATE
        foreach (KioskMarketing.KioskMarketingCampaign campaign in marketing.campaigns)
        {

            // Only active campaigns get a row.
            if (campaign.active)
            {
                GameObject Newobj = Instantiate(base_row_campaign, transform.position, transform.rotation, rows_campaigns.transform);
                // The clone copies the template that Start deactivated, so it must be switched on.
                Newobj.SetActive(true);
                Newobj.transform.name = campaign.channel.name;
                Pnl_baserow_kiosk_marketing_campaign pnl = Newobj.GetComponent<Pnl_baserow_kiosk_marketing_campaign>();

                KioskMarketingCampaignPnl campaignPnl = new KioskMarketingCampaignPnl(campaign, pnl);

                marketingCampaigns.Add(campaignPnl);
            }
        }
    }




  


    //ADVERT

    public void updateAdverts()
    {
        //delete advOut
        int count = rows_adverts.transform.childCount;
        // The old advert rows are removed the same deferred way as the campaign rows. No list is
        // kept for adverts.
        for (int i = 0; i < count; i++)
        {
            Destroy(rows_adverts.transform.GetChild(i).gameObject);
        }

        //CREATE
        foreach (KioskMarketing.KioskMarketingAdv advOut in marketing.AdvOutdoor)
        {
            // Each entry of AdvOutdoor gets a row, with no active filter. The row receives its
            // advert through Pnl_baserow_advOutdoor.
            GameObject Newobj = Instantiate(base_row_advert, transform.position, transform.rotation, rows_adverts.transform);
            Newobj.GetComponent<Pnl_baserow_advOutdoor>().advOutdoor = advOut.adv;
            Newobj.SetActive(true);
            Newobj.transform.name = advOut.adv.name;
        }

    }

    /// <summary>
    /// Flips the zone's visibility and kiosk.zoneToggle together. The button label names the next
    /// action: "Show zone" while the zone is hidden.
    /// </summary>
    public void zoneToggle()
    {
        if (kiosk.zoneToggle)
        {
            btn_zone_toggle.GetComponentInChildren<Text>().text = "Show zone";
            kiosk.zone.SetActive(false);
            kiosk.zoneToggle = false;
        }
        else
        {
            btn_zone_toggle.GetComponentInChildren<Text>().text = "Hide zone";
            kiosk.zone.SetActive(true);
            kiosk.zoneToggle = true;
        }

    }



}
