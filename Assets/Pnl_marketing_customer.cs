/*
 * Shows one customer type's marketing panel: a row for each working kiosk that targets this
 * customer, plus labels for its size, daily consumption and line-length tolerance. Start caches
 * the game, company and kiosks. Update compares the kiosks' tick with the last one handled and
 * rebuilds everything only when that tick has advanced, so the panel redraws once per simulation
 * tick rather than every frame.
 */
#region

using UnityEngine;
using UnityEngine.UI;

#endregion

public class Pnl_marketing_customer : MonoBehaviour
{
    public baseCustomer customer;

    public Text lbl_name;

    //******Details
    public Text lbl_btn_name;
    public Text lbl_amount;
    public Text lbl_consumption;
    public Text lbl_lineLenght;
    public Text lbl_time;
    public Text lbl_clearness;
    public Text lbl_service;
    public Text lbl_taste;
    public Text lbl_price;
    public Pnl_marketing_customer_details pnl_details;
    public Button btn_details;

    public GameObject base_row;
    public GameObject rows;
    private Game game;
    private Company company;
    public Kiosks kiosks;
    /// <summary>
    /// Starts at -1 so the first kiosk tick, even tick 0, triggers a rebuild.
    /// </summary>
    public int lastUpdateTick = -1;

    // Start is called before the first frame update
    private void Start()
    {
        game = Game.gameGlobal;
        company = game.company;
        kiosks = company.kiosks;

        // The template is hidden so only its clones show; each clone is switched on explicitly
        // after Instantiate.
        base_row.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {
        // kiosks is set only in Start, so nothing is drawn before Start has run.
        if (kiosks && kiosks.lastUpdateTick > lastUpdateTick)
        {
            update();
            lastUpdateTick = kiosks.lastUpdateTick;
        }
    }

    private void update()
    {
        if (customer)
        {
            // All existing rows are removed before rebuilding so repeated ticks don't stack
            // duplicate rows.
            for (var i = rows.transform.childCount - 1; i >= 0; --i)
            {
                Destroy(rows.transform.GetChild(i).gameObject);
            }

            // Adds one row for every customer-type entry, in every working kiosk, whose base
            // customer is this panel's customer; a kiosk with no such entry adds nothing.
            foreach (Kiosk kiosk in company.kiosks.working)
            {
                foreach (KioskMarketing.KioskMarketingCustomerType KMCT in kiosk.marketing.customerTypes)
                {
                    if (KMCT.baseCustomer == customer)
                    {
                        var itemName = KMCT.baseCustomer.name;
                        var newObj = Instantiate(base_row, transform.position, transform.rotation, rows.transform);
                        newObj.SetActive(true);
                        var script = newObj.transform.GetComponent<Pnl_baserow_kiosk_marketing>();
                        script.kioskMarketingCustomer = KMCT;
                        newObj.transform.name = itemName;
                    }
                }
            }
        }

        if (lbl_btn_name)
        {
            lbl_btn_name.text = customer.name;
        }

        if (lbl_amount)
        {
            // For example, amountK 12 shows as "~12k".
            lbl_amount.text = "~" + customer.amountK + "k";
        }

        if (lbl_consumption)
        {
            // Consumption is stored in hundredths, so 250 shows as "2.5/day".
            lbl_consumption.text = (customer.coffeeConsumption / 100f) + "/day";
        }

        if (lbl_lineLenght)
        {
            lbl_lineLenght.text = customer.lineLeght.max.ToString();
            // Rich-text markers flag importance: mid appends one red "!", hi appends two, and any
            // other level adds none.
            if (customer.lineLeght.imoprtance == Imoprtance.mid)
            {
                lbl_lineLenght.text = lbl_lineLenght.text + "<color=red>!</color>";
            }

            if (customer.lineLeght.imoprtance == Imoprtance.hi)
            {
                lbl_lineLenght.text = lbl_lineLenght.text + "<color=red>!!</color>";
            }
        }
    }
}
