/*
 * A Unity row that shows one kiosk in a list and keeps that row in step with the kiosk. Start
 * wires the row's buttons once, then calls Update so the fields are filled on the first frame.
 * Update refreshes cheap, cash-dependent parts every frame. It redraws the heavier labels only
 * when the kiosk's lastUpdateTick has moved past the tick this row last drew. Competitor kiosks
 * get a red row and hidden owner controls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Панельная строка в списке киосков
/// </summary>
public class pnl_baserow_kiosk : MonoBehaviour
{
    public Kiosk kiosk;
    public Text lbl_name;
    public Text lbl_nameLot;
    public Text lbl_status;
    public Text lbl_state;
    public Text lbl_open;
    public Text lbl_fin_day;
    public Text lbl_fin_week;
    public Text lbl_line;
    public Text lbl_brewed;
    public Text lbl_bestSell;
    public Text lbl_deliveryTime;
    public Text lbl_orderTime;
    public Text lbl_brewTime;
    public Text lbl_totalServiceTime;
    public Text lbl_shopPrice;
    public Text lbl_description;
    public Text lbl_ergonomy;
    public Text lbl_beauty;
    public Text lbl_visibility;
    public Text lbl_size;
    public Image img_openClose;
    public GameObject line;
    public Image header;
    public Image bg;
    public Slider sldr_attractivness;
    public Slider sldr_clearness;
    public Slider sldr_energy;

    public Button btn_info;
    public Button btn_locate;
    public Button btn_lot;
    public Button btn_remove;
    public Button btn_work_toggle;
    public Button btn_buy;
    public Button btn_sell;
    public Button btn_clear;
    public KioskOperationClear operation;

    public Image bg_status;
    public Image pnl_kiosk;
    public pnl_shop_lots pnl_shop_lots;
    public GameObject selected;

    public pnl_action action;
    public Slider sldr_progress;
    private Company company;
    private UIManagerScript UIManager;

    public List<Btn_operation> operationsBtns;
    public Pnl_operation operationsPnl;
    public GameObject operationsBtnsObj;

    public Image icon;
    public RawImage iconRealTime;

    public GameObject isUsed;
    public GameObject confirmation;
    public Button btn_confirm;
    public Button btn_unconfirm;
    public Text lbl_confirmationText;

    Game game;
    gametime gametime;
    public GameObject sizeDiff;
    public GameObject lotInfo;
    public GameObject bottom;

    /// <summary>
    /// Scale for the progress slider, set to one hundredth of the first nonzero timerTotal seen, so
    /// that first value maps to 100.
    /// </summary>
    private float koeff;
    /// <summary>
    /// Tick of the kiosk last drawn into the row; starting at -1 lets the first Update redraw
    /// whenever the kiosk tick is zero or more.
    /// </summary>
    public int lastUpdateTick = -1;

    void Start()
    {
        
        if (selected) selected.gameObject.SetActive(false);
        if (operationsPnl) operationsPnl.gameObject.SetActive(true);

        if (action) action.gameObject.SetActive(true);

        // The company, game and UI manager come from global singletons, so Start assumes they
        // already exist when this row is enabled.
        company = Company.companyGlobal;
        game = company.game;
        gametime = game.gametime;
        UIManager = UIManagerScript.UIManagerGlobal;

        if (kiosk)
        {
            if (icon) icon.sprite = kiosk.BaseKiosk.icon;
            if (iconRealTime) iconRealTime.texture = kiosk.renderTexture;

            if (action)
            {
                action.gameObject.SetActive(true);
                action.obj = kiosk;
            }

            // Each company kiosk operation takes the next button in order, so the list needs at
            // least as many buttons as there are operations.
            if (operationsBtns.Count > 0)
            {
                int i = 0;
                foreach (KioskOperation operation in company.kiosks.Operations)
                {

                    Btn_operation btn = operationsBtns[i];
                    btn.gameObject.SetActive(true);
                    btn.lbl_name.text = operation.name;
                    btn.operation = operation;
                    btn.tooltip.baseText = operation.description;
                    // Existing listeners are cleared so a reused button triggers only this
                    // operation; the foreach variable is fresh per pass, so each delegate keeps
                    // its own operation.
                    btn.Button.onClick.RemoveAllListeners();
                    btn.Button.onClick.AddListener(delegate
                    {
                        operationsPnl.Activate(kiosk, operation);
                    });
                    i += 1;
                }
            }

            if (lbl_size) lbl_size.text = kiosk.BaseKiosk.size.ToString();
            if (lbl_description) lbl_description.text = kiosk.BaseKiosk.description;

            if (btn_info) btn_info.onClick.AddListener(delegate { UIManager.OpenBasePnl(kiosk); });
            if (btn_locate) btn_locate.onClick.AddListener(delegate { UIManager.Locate(kiosk.transform); });

            if (btn_work_toggle)
            {
                btn_work_toggle.onClick.AddListener(delegate { kiosk.WorkToggle(); });
                btn_work_toggle.gameObject.SetActive(!kiosk.company.isCompetitor);
            }

            if (btn_buy) btn_buy.GetComponent<Button>().onClick.AddListener(delegate { company.kiosks.buy(kiosk); });
            if (btn_sell)
            {
                // Clicking Sell only opens the confirmation panel; the actual sale happens in the
                // confirm button's handler.
                btn_sell.onClick.AddListener(delegate {
                    confirmation.SetActive(true);
                    if (lbl_confirmationText) lbl_confirmationText.text = "Sell kiosk for " + Helpers.ToMoney(kiosk.GetSellPrice(), 2) + "? (" + Helpers.ToMoney(kiosk.GetSellDiscount(), 2) + " discount)";
                    // Confirm and cancel listeners are replaced on every Sell click, so opening
                    // the dialog twice cannot queue two sales.
                    btn_unconfirm.onClick.RemoveAllListeners();
                    btn_unconfirm.onClick.AddListener(delegate { confirmation.SetActive(false); });
                    btn_confirm.onClick.RemoveAllListeners();
                    btn_confirm.onClick.AddListener(delegate { confirmation.SetActive(false); company.kiosks.sell(kiosk); });

                });
                btn_sell.gameObject.SetActive(!kiosk.company.isCompetitor);
            }

            if (header && kiosk.company.isCompetitor) header.color = Color.red;
            if (bg && kiosk.company.isCompetitor) bg.color = Color.red;
            if (operationsBtnsObj) operationsBtnsObj.SetActive(!kiosk.company.isCompetitor);
            if (lotInfo) lotInfo.SetActive(!kiosk.company.isCompetitor);
            if (bottom) bottom.SetActive(!kiosk.company.isCompetitor);
            if (lbl_name) if (kiosk.company.isCompetitor) lbl_name.text = "Competitior"; else lbl_name.text = kiosk.BaseKiosk.title;

            // Runs the refresh once at once, so the row is filled before the first frame's own
            // Update.
            Update();
        }
    }

    /// <summary>
    /// Runs every frame: the used marker, barista energy, buy button and price colour are always
    /// refreshed. The block guarded by the tick check redraws only after the kiosk reports a newer
    /// tick.
    /// </summary>
    void Update()
    {
        if (kiosk)
        {
            if (isUsed)
            {
                if (kiosk.used) isUsed.SetActive(true);
                else isUsed.SetActive(false);
            }

            if (kiosk.barista)
            {
                if (sldr_energy) sldr_energy.value = kiosk.barista.energy;
            }

            if (btn_buy)
            {
                // Buy is shown only for kiosks still in the shop. It is enabled when marketValue
                // fits today's cash, for example market value 500 against cash 600.
                btn_buy.gameObject.SetActive(kiosk.location == ObjectBehaviour.Locations.shop);
                if (kiosk.marketValue <= company.finance.cash[game.gametime.day]) Helpers.Enable(btn_buy);
                else Helpers.Disable(btn_buy, null);
            }
            // The price colour tracks cash every frame, but its text is set only in the tick-gated
            // block below.
            if(lbl_shopPrice) if (kiosk.location == ObjectBehaviour.Locations.shop)
                {
                    if (kiosk.shopPrice <= company.finance.cash[game.gametime.day]) lbl_shopPrice.color = Color.green;
                    else lbl_shopPrice.color = Color.red;
                }

            // Everything in this block is skipped until kiosk.lastUpdateTick exceeds the stored
            // tick, which is copied at the block's end.
            if (lastUpdateTick < kiosk.lastUpdateTick)
            {
                if (lbl_ergonomy)
                {
                    lbl_ergonomy.text = kiosk.BaseKiosk.ergonomy.ToString();
                    if (kiosk.BaseKiosk.ergonomy == Ergonomy.low) lbl_ergonomy.color = Color.red;
                    if (kiosk.BaseKiosk.ergonomy == Ergonomy.normal) lbl_ergonomy.color = Color.yellow;
                    if (kiosk.BaseKiosk.ergonomy == Ergonomy.good) lbl_ergonomy.color = Color.green;
                    if (kiosk.BaseKiosk.ergonomy == Ergonomy.perfect) lbl_ergonomy.color = Color.blue;
                }
                if (lbl_beauty)
                {
                    lbl_beauty.text = kiosk.beauty.ToString();
                    // The colour follows the kiosk type's baseBeauty while the text shows the
                    // kiosk's current beauty, so the two can disagree.
                    if (kiosk.BaseKiosk.baseBeauty < 0) lbl_beauty.color = Color.red;
                    if (kiosk.BaseKiosk.baseBeauty >= 0) lbl_beauty.color = Color.green;
                }
                if (lbl_visibility) lbl_visibility.text = kiosk.range.ToString();
                if (lbl_shopPrice) lbl_shopPrice.text = Helpers.ToMoney(kiosk.shopPrice, 0);
                // Width comes from this row object's own name, not the kiosk title; a name of 10
                // characters gives a width of 60 and a height of 1.
                if (line) line.GetComponent<RectTransform>().sizeDelta = new Vector2((name.Length) * 6, 1);



                if (btn_locate) btn_locate.gameObject.SetActive(kiosk.location == ObjectBehaviour.Locations.street);
                if (sldr_attractivness) sldr_attractivness.value = kiosk.attractivness;
                if (sldr_clearness) sldr_clearness.value = kiosk.clearness;

                if (sldr_progress)
                {
                    // Worked example: a first timerTotal of 50 gives koeff 0.5, so the slider
                    // starts at 100. Later, 25 shows 50 and 5 shows 10.
                    if (koeff == 0 && kiosk.timerTotal != 0)
                    {
                        koeff = kiosk.timerTotal / 100f;
                     }
                    if (koeff != 0 && kiosk.timerTotal != 0)
                    {
                        float skal = kiosk.timerTotal / koeff;
                        sldr_progress.value = skal;
                    }
                    // A zero timer clears koeff, so the next nonzero timer sets a new 100 percent
                    // baseline.
                    if (kiosk.timerTotal == 0)
                    {
                        koeff = 0;
                        sldr_progress.value = 0;
                    }
                }


                if (lbl_nameLot) if (kiosk.Lot) lbl_nameLot.text = kiosk.Lot.title; else lbl_nameLot.text = string.Empty;
                if (lbl_line) lbl_line.text = kiosk.lineLenght.ToString();
                if (lbl_status) lbl_status.text = kiosk.location.ToString();
                if (lbl_state) lbl_state.text = kiosk.operation.ToString();
                // Brewed count and daily net are read by the current game day, so both per-day
                // arrays must cover that index.
                if (lbl_brewed) lbl_brewed.text = kiosk.coffeBrewed[gametime.day].ToString();
                // Delivery, order, brew and service times show a dash unless the kiosk has both a
                // coffee machine and a barista.
                if (lbl_deliveryTime) if (!kiosk.coffeemachine || !kiosk.barista) lbl_deliveryTime.text = "-"; else lbl_deliveryTime.text = kiosk.deliveryTime.ToString();
                if (lbl_orderTime) if (!kiosk.coffeemachine || !kiosk.barista) lbl_orderTime.text = "-"; else lbl_orderTime.text = kiosk.orderTime.ToString();

                // The sentinels are left as they are when recipes is empty, so min stays 99999 and
                // max stays 0.
                int min = 99999;
                int max = 0;

                // Worked example: recipes with brew times 3 and 5 give min 3 and max 5, so the
                // brew label reads 3-5.
                foreach (Kiosk.KioskRecipe recipe in kiosk.recipes)
                {
                    if (recipe.brewTime < min) min = recipe.brewTime;
                    if (recipe.brewTime > max) max = recipe.brewTime;
                }
                if (lbl_brewTime)
                {
                    if (!kiosk.coffeemachine || !kiosk.barista) lbl_brewTime.text = "-";
                    else lbl_brewTime.text = min.ToString() + "-" + max.ToString();
                }


                // This reuses min and max from the brew loop above.
                if (lbl_totalServiceTime)
                {
                    
                    // Service time adds delivery and order time to both ends of the brew range;
                    // with brew 3-5, delivery 2 and order 1 it reads 6-8.
                    if (!kiosk.coffeemachine || !kiosk.barista) lbl_totalServiceTime.text = "-";
                    else lbl_totalServiceTime.text = (min + kiosk.deliveryTime + kiosk.orderTime).ToString() + "-" + (max + kiosk.deliveryTime + kiosk.orderTime).ToString();
                }

                // The label keeps its previous text when there is no top-brewed coffee.
                if (lbl_bestSell) if (kiosk.coffeTopBrewed) lbl_bestSell.text = (kiosk.coffeTopBrewed).name.ToString();
                if (lbl_fin_day)
                {
                    lbl_fin_day.text = Helpers.ToMoney(kiosk.finance.totalNet[gametime.day], 0);
                    lbl_fin_day.color = Helpers.MoneyColor(kiosk.finance.totalNet[gametime.day]);
                }
                if (lbl_fin_week)
                {
                    // Weekly result is taken from index 0 of resultWeek.
                    lbl_fin_week.text = Helpers.ToMoney(kiosk.finance.resultWeek[0], 0);
                    lbl_fin_week.color = Helpers.MoneyColor(kiosk.finance.resultWeek[0]);
                }

                if (btn_remove)
                {
                    // Remove is usable only when the kiosk is closed and standing on the street.
                    if (kiosk.open || kiosk.location != ObjectBehaviour.Locations.street) btn_remove.interactable = false;
                    else btn_remove.interactable = true;
                }

                if (btn_work_toggle)
                {
                    if (kiosk.location != ObjectBehaviour.Locations.street) btn_work_toggle.interactable = false;
                    else btn_work_toggle.interactable = true;


                }
                if (btn_sell)
                {
                    if (!kiosk.company.isCompetitor)
                    {
                        // Own kiosks hide Sell while in the shop. Competitor rows keep Sell hidden
                        // from Start.
                        btn_sell.gameObject.SetActive(!(kiosk.location == ObjectBehaviour.Locations.shop));
                    }
                    // Sell stays visible while the kiosk is open but is disabled, with a reason
                    // telling the player to close it first.
                    if (kiosk.open == false) Helpers.Enable(btn_sell);
                    else Helpers.Disable(btn_sell, "Can't sell working kiosk. Close it first.");
                }

                if (btn_lot) if (kiosk.Lot)
                    {
                        // Listeners are replaced on each redraw, so the lot button always opens
                        // the kiosk's current lot and never piles up handlers.
                        btn_lot.onClick.RemoveAllListeners();
                        btn_lot.GetComponentInChildren<Text>().text = kiosk.Lot.title;
                        btn_lot.onClick.AddListener(delegate { UIManager.OpenBasePnl(kiosk.Lot); });
                    }


                if (bg_status)
                {
                }

                // The text lookup includes inactive children, so the caption is found even while
                // its object is hidden.
                if (btn_work_toggle) if (kiosk.open == false) btn_work_toggle.GetComponentInChildren<Text>(true).text = "Open";
                    else btn_work_toggle.GetComponentInChildren<Text>(true).text = "Close";
                if (lbl_open) if (kiosk.open) lbl_open.text = "Working";
                    else lbl_open.text = "Closed";
                if (img_openClose)
                {
                    if (kiosk.open) img_openClose.color = Color.green;
                    else img_openClose.color = Color.red;
                }

                // Records the drawn tick so the block above stays skipped until the kiosk moves to
                // a newer tick.
                lastUpdateTick = kiosk.lastUpdateTick;
            }

            // Operation buttons are checked every frame, outside the tick gate, so their
            // availability follows location and requirements at once.
            foreach (Btn_operation op in operationsBtns)
            {
                if (op.operation)
                {
                    // A button shows when the operation's shopOnly flag matches where the kiosk
                    // is. Shop-only operations appear only in the shop; all others appear only
                    // outside it.
                    if ((op.operation.shopOnly && (kiosk.location == ObjectBehaviour.Locations.shop)) || (!op.operation.shopOnly && (kiosk.location != ObjectBehaviour.Locations.shop)))
                    {
                        op.gameObject.SetActive(true);

                        KioskOperation operation = (KioskOperation)op.operation;
                        bool enabled = true;

                        string reqs = string.Empty;
                        // Every failing requirement disables the button and appends its
                        // description to the reason text, with no separator between descriptions.
                        if (operation.enabledRequirements != null)
                            foreach (KioskOperation.Requirement req in operation.enabledRequirements)
                            {
                                if (!req.check(this.kiosk))
                                {
                                    enabled = false;
                                    reqs += req.description;
                                }
                            }

                        if (enabled) Helpers.Enable(op.Button);
                        else Helpers.Disable(op.Button, reqs);
                    }
                    else op.gameObject.SetActive(false);
                }



            }
        }
    }
}
