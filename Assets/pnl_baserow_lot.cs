/*
 * Shows one lot as a row of UI labels and buttons, and turns the row's button clicks into lot
 * actions. Start caches the global company and UI manager, then wires the buttons: buy, rent, sell
 * and cancel-rent go to the company's lot actions, while info, locate, kiosk and place go to the
 * UI manager or the kiosk picker. Sell and cancel-rent first pass through a shared confirmation
 * panel. updateData rewrites labels, colours and button states from the lot, and Update calls it
 * only when the lot's lastUpdateTick has moved past the tick the row last saw. Update also
 * rechecks price colours and the buy and rent buttons against the company's cash for the current
 * game day on every frame. Most widgets are optional and are checked before use.
 */
using UnityEngine;
using UnityEngine.UI;

public class pnl_baserow_lot : MonoBehaviour
{
    /// <summary>
    /// Filled in Start from the global singletons, so handlers and Update rely on Start having run
    /// first.
    /// </summary>
    private Company company;
    private UIManagerScript UIManager;
    /// <summary>
    /// Everything in Start and Update is skipped while this is unassigned, so a row with no lot
    /// stays unwired and never refreshes.
    /// </summary>
    public Lot lot;
    public Image icon;

    [Space(5)]
    [Header("Labels")]
    public Text lbl_name;
    public Text lbl_location;
    public Text lbl_kiosk;
    public Text lbl_size;
    public Text lbl_popularity;
    public Text lbl_status;
    public Text lbl_value;
    public Text lbl_district;
    public Text lbl_value_rent;
    public Text lbl_value_rent_name;
    public Text lbl_ownership;
    public Text lbl_rentPrice;
    public Text lbl_rentPriceShop;
    public Text lbl_buyPrice;
    public Text lbl_visitsWorkday;
    public Text lbl_visitsWeekend;
    public Text lbl_rentPrice_btn;
    public Text lbl_buyPrice_btn;
    public Text lbl_typeName;
    public Text lbl_typePercent;
    public Text lbl_investigatePrice;
    public Text lbl_investigatePoints;
    public Image bg_status;

    [Space(5)]
    [Header("Buttons")]
    public Button btn_info;
    public Button btn_rent;
    public Button btn_details;
    public Button btn_buy;
    public Button btn_sell;
    public Button btn_cancel_rent;
    public Button btn_place;
    public Button btn_remove;
    public Button btn_kiosk;
    public Button btn_locate;
    public Button btn_investigate;

    public Image pnl_lot;
    public GameObject selected;
    public pnl_action action;
    public pnl_usable_kiosks pnlAvailableKiosks;
    public GameObject line;
    public Vector3 extra;
    public GameObject confirmation;
    public Button btn_confirm;
    public Button btn_unconfirm;
    public KioskOperationRemove operationRemove;
    public bool mounting = false;
    public bool removing = false;
    /// <summary>
    /// Starts at -1 so that the first comparison in Update passes for any lot tick of 0 or more.
    /// </summary>
    public int lastUpdateTick = -1;

    void Start()
    {
        if (selected)
        {
            selected.gameObject.SetActive(false);
        }
        company = Company.companyGlobal;
        UIManager = UIManagerScript.UIManagerGlobal;
        if (lot)
        {
            if (action)
            {
                action.gameObject.SetActive(true);
                action.obj = lot;
            }
            if (icon)
            {
                // The lot's size enum, cast to int, picks the sprite from the game's icon array by
                // index.
                icon.sprite = Game.gameGlobal.lotSpritesIcon[(int)this.lot.size];
            }
            if (btn_place)
            {
                // Opens the kiosk picker limited to kiosks of this lot's size and anchors it to
                // this row's transform.
                btn_place.onClick.AddListener(() =>
                {
                    this.pnlAvailableKiosks.sizeMatters = true;
                    this.pnlAvailableKiosks.size = lot.size;
                    this.pnlAvailableKiosks.updateData();
                    this.pnlAvailableKiosks.ShowPanel(transform);
                });
            }

            if (btn_info)
            {
                btn_info.onClick.AddListener(() =>
                {
                    UIManager.OpenBasePnl(this.lot);
                });
            }
            if (btn_locate)
            {
                btn_locate.onClick.AddListener(() =>
                {
                    UIManager.Locate(lot.transform);
                });
            }
            if (btn_buy)
            {
                // Existing handlers are cleared first so that one click runs exactly one buy call.
                btn_buy.onClick.RemoveAllListeners();
                btn_buy.onClick.AddListener(() =>
                {
                    company.lots.buy(this.lot);
                });
            }
            if (btn_rent)
            {
                btn_rent.onClick.RemoveAllListeners();
                btn_rent.onClick.AddListener(() =>
                {
                    company.lots.rent(this.lot);
                });
            }
            if (btn_sell)
            {
                btn_sell.onClick.RemoveAllListeners();
                btn_sell.onClick.AddListener(() =>
                {
                    // Sell and cancel-rent share one confirmation panel and one pair of confirm
                    // and cancel buttons. Each opening replaces their handlers, so Confirm runs
                    // the action of whichever button opened the panel.
                    confirmation.SetActive(true);

                    btn_unconfirm.onClick.RemoveAllListeners();
                    btn_unconfirm.onClick.AddListener(() =>
                    {
                        confirmation.SetActive(false);
                    });
                    btn_confirm.onClick.RemoveAllListeners();
                    btn_confirm.onClick.AddListener(() =>
                    {
                        confirmation.SetActive(false);
                        company.lots.sell(this.lot);
                    });
                });
            }
            if (btn_cancel_rent)
            {
                btn_cancel_rent.onClick.RemoveAllListeners();
                btn_cancel_rent.onClick.AddListener(() =>
                {
                    confirmation.SetActive(true);
                    btn_unconfirm.onClick.RemoveAllListeners();
                    btn_unconfirm.onClick.AddListener(() =>
                    {
                        confirmation.SetActive(false);
                    });
                    btn_confirm.onClick.RemoveAllListeners();
                    btn_confirm.onClick.AddListener(() =>
                    {
                        confirmation.SetActive(false);
                        company.lots.stopRent(this.lot);
                    });
                });
            }
            if (lbl_district)
            {
                lbl_district.text = lot.district.ToString();
            }

            // Calling Update here fills the row at once instead of waiting for the first frame,
            // provided the lot's tick is above -1.
            Update();
        }
    }

    void updateData()
    {
        if (this.line)
        {
            this.line.GetComponent<RectTransform>().sizeDelta = new Vector2(this.name.Length * 6, 1);
        }
        if (lbl_value_rent)
        {
            if (lot.owned)
            {
                // An owned lot shows its market value with no suffix, and a rented one shows its
                // rent with "/day". The Text that Helpers.AsMoney returns is stored back into the
                // field.
                lbl_value_rent = Helpers.AsMoney(lbl_value_rent, lot.marketValue, 0, string.Empty);
            }
            else
            {
                lbl_value_rent = Helpers.AsMoney(lbl_value_rent, lot.rentPrice, 0, "/day");
            }
        }
        if (lbl_value_rent_name)
        {
            if (lot.owned)
            {
                lbl_value_rent_name.text = "Value:";
            }
            else
            {
                lbl_value_rent_name.text = "Rent:";
            }
        }
        if (lbl_ownership)
        {
            if (lot.owned)
            {
                lbl_ownership.text = "Owned";
            }
            else
            {
                lbl_ownership.text = "Rented";
            }
        }
        if (lbl_kiosk)
        {
            if (lot.Kiosk)
            {
                lbl_kiosk.text = "Details";
            }
            else
            {
                lbl_kiosk.text = "-";
            }
        }
        if (lbl_popularity)
        {
            lbl_popularity.text = lot.popularity.ToString();
            // A very low popularity is also drawn red. Any value matching none of these checks keeps
            // its previous colour.
            if (lot.popularity == Lot.popularities.low || lot.popularity == Lot.popularities.veryLow)
            {
                lbl_popularity.color = Color.red;
            }
            if (lot.popularity == Lot.popularities.moderate)
            {
                lbl_popularity.color = Color.yellow;
            }
            if (lot.popularity == Lot.popularities.high || lot.popularity == Lot.popularities.veryHigh)
            {
                lbl_popularity.color = Color.green;
            }
        }
        if (lbl_size)
        {
            lbl_size.text = lot.size.ToString();
        }
        if (lbl_rentPrice)
        {
            if (lot.forRent)
            {
                lbl_rentPrice.text = Helpers.ToMoney(lot.rentPrice, 0) + "/day ";
            }
            else
            {
                lbl_rentPrice.text = "-";
            }
        }
        if (lbl_value)
        {
            // value is divided by 100 and formatted as currency with no decimals in the current
            // culture. For example, 123456 becomes 1234.56 and shows as 1,235 with the culture's
            // symbol.
            lbl_value.text = string.Format("{0:C0}", lot.value / 100f);
        }
        if (lbl_rentPrice_btn)
        {
            lbl_rentPrice_btn.text = Helpers.ToMoney(lot.rentPrice, 0) + "/day";
        }
        if (lbl_buyPrice_btn)
        {
            lbl_buyPrice_btn.text = Helpers.ToMoney(lot.marketValue, 0);
        }
        if (lbl_name)
        {
            lbl_name.text = lot.title;
        }
        if (lbl_status)
        {
            // Only street and usable locations set a status. Any other location leaves the
            // previous text and background colour as they were.
            if (lot.location == ObjectBehaviour.Locations.street)
            {
                lbl_status.text = "Occupied";
            }
            if (lot.location == ObjectBehaviour.Locations.usable)
            {
                lbl_status.text = "Free";
            }
        }
        if (bg_status)
        {
            if (lot.location == ObjectBehaviour.Locations.street)
            {
                bg_status.color = new Color(0.8f, 0.2f, 0.2f);
            }
            if (lot.location == ObjectBehaviour.Locations.usable)
            {
                bg_status.color = new Color(0.2f, 0.8f, 0.2f);
            }
        }
        if (btn_kiosk)
        {
            // Handlers are rebuilt on every refresh. A handler is attached only while a kiosk is
            // present, so without one the button does nothing.
            btn_kiosk.onClick.RemoveAllListeners();
            if (lot.Kiosk)
            {
                btn_kiosk.onClick.AddListener(() =>
                {
                    UIManager.OpenBasePnl(lot.Kiosk);
                });
            }
        }
        if (btn_buy)
        {
            // Buy and rent are offered only while the lot is in the shop, and only if the lot is for
            // sale or for rent.
            btn_buy.gameObject.SetActive(lot.location == ObjectBehaviour.Locations.shop && lot.forSale);
        }
        if (btn_rent)
        {
            btn_rent.gameObject.SetActive(lot.location == ObjectBehaviour.Locations.shop && lot.forRent);
        }
        if (btn_sell)
        {
            // This is the first pass at visibility: both buttons show outside the shop. The
            // ownership check further down narrows this to one of them.
            btn_sell.gameObject.SetActive(lot.location != ObjectBehaviour.Locations.shop);
        }
        if (btn_cancel_rent)
        {
            btn_cancel_rent.gameObject.SetActive(lot.location != ObjectBehaviour.Locations.shop);
        }
        // Outside the shop, exactly one of remove and place is shown: remove when a kiosk sits on
        // the lot, place when it is empty. In the shop, both are hidden.
        if (btn_place)
        {
            if (lot.location != ObjectBehaviour.Locations.shop)
            {
                if (lot.Kiosk)
                {
                    btn_remove.gameObject.SetActive(true);
                    btn_place.gameObject.SetActive(false);
                    btn_remove.onClick.RemoveAllListeners();
                    btn_remove.onClick.AddListener(() =>
                    {
                        // Starts the removal operation on this lot's kiosk, using Doer.nullDuer
                        // and the operation assigned to this row.
                        company.StartOperation(lot.Kiosk, Doer.nullDuer, operationRemove);
                    });
                }
                else
                {
                    btn_remove.gameObject.SetActive(false);
                    btn_place.gameObject.SetActive(true);
                }
            }
            else
            {
                btn_place.gameObject.SetActive(false);
                btn_remove.gameObject.SetActive(false);
            }
        }
        if (btn_sell)
        {
            // A lot with a kiosk cannot be sold or released. The button stays visible but is
            // disabled with a tooltip until the kiosk is removed.
            if (lot.Kiosk)
            {
                Helpers.Disable(btn_sell, "Can't sell occupied lot. Remove kiosk first");
            }
            else
            {
                Helpers.Enable(btn_sell);
            }
        }
        if (btn_cancel_rent)
        {
            if (lot.Kiosk)
            {
                Helpers.Disable(btn_cancel_rent, "Can't cancel rent of occupied lot. Remove kiosk first");
            }
            else
            {
                Helpers.Enable(btn_cancel_rent);
            }
        }
        if (btn_investigate)
        {
            btn_investigate.onClick.RemoveAllListeners();
            // The investigate handler is rebuilt on every refresh, whatever state the button ends
            // up in.
            btn_investigate.onClick.AddListener(() =>
            {
                company.lots.StartInvestigate(lot);
            });
            if (lot.investigated)
            {
                // An investigated lot is disabled with no tooltip. Low points then override this
                // with their own message.
                Helpers.Disable(btn_investigate, null);
            }
            // 10 business points is the threshold. With 12 points, an investigated lot stays
            // disabled because the else-if skips Enable. With 8 points, any lot is disabled with
            // the points message.
            if (company.office.businessPoints < 10)
            {
                Helpers.Disable(btn_investigate, "Not enough operation points");
            }
            else if (!lot.investigated)
            {
                Helpers.Enable(btn_investigate);
            }
        }
        if (lbl_investigatePoints)
        {
            if (company.office.businessPoints < 10)
            {
                // The points label uses the same threshold of 10 as the investigate button, so its
                // colour matches whether that button can be used.
                lbl_investigatePoints.color = Color.red;
            }
            else
            {
                lbl_investigatePoints.color = Color.green;
            }
        }
        // Runs after the location-based visibility above and overrides it. On a lot that isn't in
        // the shop, only sell shows when owned, and only cancel-rent shows when rented.
        if (lot.location != ObjectBehaviour.Locations.shop)
        {
            if (btn_sell)
            {
                btn_sell.gameObject.SetActive(lot.owned);
            }
            if (btn_cancel_rent)
            {
                btn_cancel_rent.gameObject.SetActive(!lot.owned);
            }
        }

        //visits
        if (lbl_visitsWorkday)
        {
            // Visit ranges stay hidden as "?" until the lot is investigated. After that they show
            // as "min-max", for example "40-60".
            if (!lot.investigated)
            {
                lbl_visitsWorkday.text = "?";
            }
            else
            {
                lbl_visitsWorkday.text = lot.visitsWorkday.min + "-" + lot.visitsWorkday.max;
            }
        }
        if (lbl_visitsWeekend)
        {
            if (!lot.investigated)
            {
                lbl_visitsWeekend.text = "?";
            }
            else
            {
                lbl_visitsWeekend.text = lot.visitsWeekend.min + "-" + lot.visitsWeekend.max;
            }
        }
        if (lbl_typeName)
        {
            lbl_typeName.text = string.Empty;
            // Lists the names of base customer types with ids 1 to 4, one per line, in id order.
            // Ids outside that range are skipped, and each duplicate of an id adds another line.
            for (int j = 1; j <= 4; j++)
            {
                foreach (var item in Game.gameGlobal.baseCustomers)
                {
                    if (item.id == j)
                    {
                        lbl_typeName.text += (item.name + "\r\n");
                    }
                }
            }
        }
        if (lbl_typePercent)
        {
            lbl_typePercent.text = string.Empty;
            for (int j = 1; j <= 4; j++)
            {
                foreach (var item in Game.gameGlobal.baseCustomers)
                {
                    if (item.id == j)
                    {
                        // For id j this reads visitsType[j - 1], so id 2 uses the second entry.
                        // Lines are added only for ids that have a base customer, which keeps them
                        // aligned with the names above. On a lot that is not investigated, each
                        // match replaces the text, so the result is a single "?".
                        lbl_typePercent.text = !lot.investigated ? "?" : lbl_typePercent.text + lot.visitsType[j - 1] + "% \r\n";
                    }
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The full refresh is gated by the lot's tick. The cash checks below run every frame, so
        // they follow changes in the company's cash even when the lot itself hasn't changed.
        if (lot)
        {
            if (lot.lastUpdateTick > lastUpdateTick)
            {
                updateData();
                lastUpdateTick = lot.lastUpdateTick;
            }

            if (lbl_rentPriceShop)
            {
                if (lot.forRent)
                {
                    // Renting is shown as three days' rent paid once plus the daily rent. For
                    // example, a rent of 200 shows as 600 once and 200 a day, in Helpers.ToMoney's
                    // format.
                    lbl_rentPriceShop.text = Helpers.ToMoney(lot.rentPrice * 3, 0) + " once, " + Helpers.ToMoney(lot.rentPrice, 0) + "/day ";
                    // Cash is read for the current game day. An amount equal to the upfront cost
                    // counts as unaffordable: with rent 200 and cash 600, the label turns red.
                    if (lot.rentPrice * 3 >= company.finance.cash[Game.gameGlobal.gametime.day])
                    {
                        lbl_rentPriceShop.color = Color.red;
                    }
                    else
                    {
                        lbl_rentPriceShop.color = Color.green;
                    }
                }
                else
                {
                    lbl_rentPriceShop.text = string.Empty;
                }
            }

            if (btn_rent)
            {
                // Uses the same upfront cost of three days' rent as the label above, so the rent
                // button is disabled exactly when that label is red.
                if (lot.rentPrice * 3 >= company.finance.cash[Game.gameGlobal.gametime.day])
                {
                    Helpers.Disable(btn_rent, "Not enough money");
                }
                else
                {
                    Helpers.Enable(btn_rent);
                }
            }
            if (lbl_buyPrice)
            {
                if (lot.forSale)
                {
                    lbl_buyPrice.text = Helpers.ToMoney(lot.marketValue, 0);
                    // Buying needs cash strictly above the market value. A value equal to today's
                    // cash is shown red.
                    if (lot.marketValue >= company.finance.cash[Game.gameGlobal.gametime.day])
                    {
                        lbl_buyPrice.color = Color.red;
                    }
                    else
                    {
                        lbl_buyPrice.color = Color.green;
                    }
                }
                else
                {
                    lbl_buyPrice.text = string.Empty;
                }
            }
            if (btn_buy)
            {
                // This can re-enable buy on every frame, but buy is only visible in the shop and
                // for sale, as updateData sets.
                if (lot.marketValue >= company.finance.cash[Game.gameGlobal.gametime.day])
                {
                    Helpers.Disable(btn_buy, "Not enough money");
                }
                else
                {
                    Helpers.Enable(btn_buy);
                }
            }
        }
    }
}
