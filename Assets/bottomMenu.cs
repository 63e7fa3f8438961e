/*
 * Refreshes the bottom bar every frame with the company's cash, today's and this week's net
 * totals, and the office's business points.
 */
using UnityEngine;
using UnityEngine.UI;

public class bottomMenu : MonoBehaviour
{
    public Text lbl_balance;
    public Text lbl_balanceName;
    public Text labelDay;
    public Text labelWeek;
    public Text labelManagement;
    private CompanyFinance companyFinance;
    public Company company;
    public Slider sld_operationPoints;
    public Text lbl_operationPoints;

    private gametime gametime;

    void Start()
    {
        // Cached in Start; the finance arrays are indexed by the current day and week from
        // gametime.
        gametime = Game.gameGlobal.gametime;
        companyFinance = company.finance;
    }

    void Update()
    {
        Helpers.ShowAsMoney(lbl_balance, companyFinance.cash[gametime.day], 0, false);
        // A negative balance is shown under the Overdraft label instead of Cash.
        if (companyFinance.cash[gametime.day] >= 0) lbl_balanceName.text = "Cash:";
        else lbl_balanceName.text = "Overdraft:";

        Helpers.ShowAsMoney(labelDay, companyFinance.netTotal[gametime.day], 0, false);
        Helpers.ShowAsMoney(labelWeek, companyFinance.netWeek[gametime.week], 0, false);

        sld_operationPoints.maxValue = company.office.maxBusinessPoints;
        sld_operationPoints.value = company.office.businessPoints;
        // Shown as current/max, for example 3/10.
        lbl_operationPoints.text = company.office.businessPoints.ToString() + "/" + company.office.maxBusinessPoints.ToString();

        // This label is optional; when it is assigned, it is emptied every frame.
        if (labelManagement)
        {
            labelManagement.text = string.Empty;
        }
    }
}
