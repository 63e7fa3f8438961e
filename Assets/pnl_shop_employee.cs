/*
 * Shows a shop's worker offers, one row per offer, and lets the player pay for a fresh set of
 * résumés. updateData matches the rows against the current offers. Rows whose worker is no longer
 * offered are removed, rows for offers still present are kept and repositioned, and new offers get
 * new rows that link back to this panel. Update enables the résumé button only while cash is at
 * least 10000.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI; // need to include this

public class pnl_shop_employee : MonoBehaviour {


    public GameObject base_row;
    public GameObject rows; //parent object

    public shop.employees shop;

    private Company company;

    public Button btn_moreResume;

    public List<pnl_baserow_worker> pnls = new List<pnl_baserow_worker>();


    public Text lbl_moreResumeCost;

    // Use this for initialization
    void Start()
    {

        base_row.SetActive(false);
        company = Company.companyGlobal;

        if (btn_moreResume)
        {

            // Each purchase regenerates the offers and books 10000 both as a salary cash-out and
            // as a salary expense, the same amount Update checks against cash.
            btn_moreResume.onClick.AddListener(() =>
            {
                shop.GenerateNewRandom();
                company.finance.AddCashOut(10000, CashOutTypes.Salary);
                company.office.AddExpence(10000, ExpenceTypes.Salary);
            });
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (btn_moreResume)
        {
            if (company.finance.Cash >= 10000)
            {
                Helpers.Enable(btn_moreResume);
                lbl_moreResumeCost.color = Color.white;
            }
            else
            {
                Helpers.Disable(btn_moreResume, "Not enough money");
                lbl_moreResumeCost.color = Color.red;
            }

        }

    }

    public void updateData()
    {


        // The child count is taken before any row is added, so both loops below look only at rows
        // that existed when the call began.
        int rowCount = rows.transform.childCount;

        // Rows, kept and new, are laid out in offer order from y = -80, 110 apart.
        int c = -80;

        //delete irrelevant rows
        for (int i = 0; i < rowCount; i++)
        {
            bool shouldDelete = true;
            foreach (Worker employeeRow in shop.employeeOffers)
            {

                if (rows.transform.GetChild(i).GetComponent<pnl_baserow_worker>().worker == employeeRow)
                {
                    shouldDelete = false;
                }
            }
    
            if (shouldDelete)
            {
                Destroy(rows.transform.GetChild(i).gameObject);
                pnls.Remove(rows.transform.GetChild(i).GetComponent<pnl_baserow_worker>());
            }
        }

        // For each offer, an existing row with the same worker is kept and moved to the current
        // position; otherwise a new row is made.
        foreach (Worker employeeRow in shop.employeeOffers)
        {

            bool shouldCreate = true;
            for (int i = 0; i < rowCount; i++)
            {

                if (rows.transform.GetChild(i).GetComponent<pnl_baserow_worker>().worker == employeeRow)
                {
                    shouldCreate = false;
                    rows.transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, c);
                }

            }


            if (shouldCreate)
            {


                string name = employeeRow.name;

                Worker availableWorkerTmp = employeeRow;

                GameObject rowInstance = Instantiate(base_row, transform.position, transform.rotation);
                rowInstance.SetActive(true);
                rowInstance.transform.SetParent(rows.transform);
                rowInstance.transform.localScale = new Vector3(1, 1, 1);

                rowInstance.transform.name = name;

                //change button bindings
                rowInstance.GetComponent<pnl_baserow_worker>().worker = employeeRow;
                // The row gets a reference back to this panel.
                rowInstance.GetComponent<pnl_baserow_worker>().pnl_shop_employee = this;

                rowInstance.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, c);

                pnls.Add(rowInstance.GetComponent<pnl_baserow_worker>());
            }
            // With three offers, the rows land at y = -80, -190 and -300.
            c = c - 110;




        }

    }
}
