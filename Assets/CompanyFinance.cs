/*
 * Keeps a company's books over a seven-day week: per-day lists (cash, cashIn, cashOut, cashFlow
 * and each CashIn, CashOut, Expence and Profit value) are indexed by gametime.day, and per-week
 * lists (asset and liability values, weekly sums) by gametime.week. AddIncome, AddCashOut and the
 * loan methods book money into the current day, with outflows stored as negative numbers. Update
 * runs every frame, revaluing assets from coffee machines, kiosks, owned lots and kiosk stock,
 * pulling expenses and incomes from kiosks and the office, and rebuilding weekly and balance-sheet
 * totals. nextDay rolls the cash balance forward, and nextWeek opens new week slots and clears the
 * daily lists while keeping the closing cash.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CompanyFinance : MonoBehaviour
{
    private Game game;
    public Company company;

    /// <summary>
    /// Total borrowed; the loan methods change it in steps of 100000.
    /// </summary>
    public int currentLoan;
    public int maxLoan;
    public int percentLoan;
    public int paymentLoan;

    /// <summary>
    /// Indexed by day 0 to 6; cashOut entries are negative and cash is a running balance per day.
    /// </summary>
    public List<int> cashIn;
    public List<int> cashOut;
    public List<int> cashFlow;
    public List<int> cash;

    /// <summary>
    /// Indexed by week; addWeek and nextDay append slots.
    /// </summary>
    public List<int> cashInWeek;
    public List<int> cashOutWeek;
    public List<int> cashFlowWeek;

    public List<int> profitsWeek;
    public List<int> expencesWeek;
    public List<int> netWeek;

    /// <summary>
    /// Red rich-text lines written by AddCashOut, one per outflow.
    /// </summary>
    public List<string> operations;

    gametime gametime;


    /// <summary>
    /// In this class value is indexed by day for CashIn, CashOut, Expence and Profit, and by week
    /// for Asset and Liability.
    /// </summary>
    [System.Serializable]
    public class Element
    {
        public string name;

        public List<int> value;

        public int amountWeek;
    }

    [System.Serializable]
    public class CashIn : Element
    {
        public CashInTypes type;
    }

    [System.Serializable]
    public class CashOut : Element
    {

        public CashOutTypes type;
    }

    [System.Serializable]
    public class Asset : Element
    {

        public AssetsTypes type;
    }

    [System.Serializable]
    public class Liability : Element
    {

        public LiabilitiesTypes type;
    }

    [System.Serializable]
    public class Expence : Element
    {

        public ExpenceTypes type;
    }

    [System.Serializable]
    public class Profit : Element
    {

        public ProfitTypes type;
    }



    public CashIn[] cashIns;
    public CashOut[] cashOuts;
    public Asset[] assets;
    public List<int> assetsTotal;
    public Liability[] liabilities;
    public List<int> liabilitiesTotal;
    public Expence[] expences;
    public List<int> expencesTotal;
    public Profit[] profits;
    public List<int> profitsTotal;
    public List<int> netTotal;


    /// <summary>
    /// Running balance of the current day, which already includes earlier days' cash once nextDay
    /// has carried it forward.
    /// </summary>
    public int Cash
    {
        get
        {
            return cash[gametime.day];
        }
    }

    public int NetWeek
    {
        get
        {
            return netWeek[gametime.week];
        }
    }

    public int estTaxes;



    // Use this for initialization
    void Start()
    {
        game = Game.gameGlobal;
        gametime = game.gametime;

        if (!company)
        {
            company = game.company;
        }

        // The opening balance goes into day 6 because nextDay on day 0 adds cash[6] into cash[0],
        // carrying it into the first day.
        cash[6] = 80100;

        // Creates the week slots that Update indexes by gametime.week.
        addWeek();

        operations = new List<string>();
    }

    // Update is called once per frame
    void Update()
    {
        int coffeemachines = 0;
        foreach(Coffeemachine coffeemachine in company.coffeemachines.all)
        {
            coffeemachines += coffeemachine.marketValue;
        }
        // Array.Find takes the first asset of that type, and its list must already hold a slot for
        // the current week.
        Array.Find(assets, (f) => f.type == AssetsTypes.Coffeemachines).value[gametime.week] = coffeemachines;

        int kiosks = 0;
        foreach (Kiosk kiosk in company.kiosks.all)
        {
            kiosks += kiosk.marketValue;
        }
        Array.Find(assets, (f) => f.type == AssetsTypes.Kiosks).value[gametime.week] = kiosks;

        int lots = 0;
        foreach (Lot lot in company.lots.all)
        {
            if (lot.owned)
            {
                lots += lot.marketValue;
            }
        }
        Array.Find(assets, (f) => f.type == AssetsTypes.Lots).value[gametime.week] = lots;

        int inventory = 0;
        foreach (Kiosk kiosk in company.kiosks.all)
        {
            foreach (KioskIngredients.KioskIngredient KI in kiosk.ingredients.all)
            {
                // Stock is valued as units left today times the base ingredient's price1.
                inventory += KI.leftToday * KI.baseIngredient.price1;
            }
        }
        Array.Find(assets, (f) => f.type == AssetsTypes.Inventory).value[gametime.week] = inventory;

        // The rate is forced to 2 every frame, so the daily payment is 2% of the whole loan:
        // 300000 borrowed gives 6000.
        percentLoan = 2;
        paymentLoan = (int)(currentLoan * (percentLoan / 100f));

        // Integer division rounds down to whole 100000 steps: kiosks plus lots of 250000 give
        // 200000, and anything under 100000 gives 0.
        maxLoan = ((kiosks + lots)/100000)*100000;

        // cashOut holds negative amounts, so the sum is net flow: 5000 in and -3000 out give 2000.
        cashFlow[gametime.day] = cashIn[gametime.day] + cashOut[gametime.day];

        cashInWeek[gametime.week] = 0;
        // Sums all seven day slots of the current week, including days not reached yet.
        for (int i = 0; i <= 6; i++)
        {
            cashInWeek[gametime.week] += cashIn[i];
        }
        cashOutWeek[gametime.week] = 0;
        for (int i = 0; i <= 6; i++)
        {
            cashOutWeek[gametime.week] += cashOut[i];
        }

        cashFlowWeek[gametime.week] = 0;
        for (int i = 0; i <= 6; i++)
        {
            cashFlowWeek[gametime.week] += cashFlow[i];
        }

        // A negative balance is shown as an overdraft rather than negative cash: -1500 gives a
        // cash asset of 0 and an overdraft of 1500.
        if (cash[gametime.day] >= 0)
        {
            Array.Find(assets, (f) => f.type == AssetsTypes.Cash).value[gametime.week] = cash[gametime.day];
            Array.Find(liabilities, (f) => f.type == LiabilitiesTypes.Overdraft).value[gametime.week] = 0;
        }
        else
        {
            Array.Find(assets, (f) => f.type == AssetsTypes.Cash).value[gametime.week] = 0;
            Array.Find(liabilities, (f) => f.type == LiabilitiesTypes.Overdraft).value[gametime.week] = -cash[gametime.day];
        }

        liabilitiesTotal[gametime.week] = 0;
        foreach (Liability liability in liabilities)
        {
            liabilitiesTotal[gametime.week] += liability.value[gametime.week];
        }

        assetsTotal[gametime.week] = 0;
        foreach (Asset asset in assets)
        {
            assetsTotal[gametime.week] += asset.value[gametime.week];
        }

        // Each expense type's daily value is that day's history from every kiosk that tracks the
        // type plus the office's own value for it.
        foreach (Expence expence in expences)
        {
            int value = 0;
            foreach (Kiosk kiosk in company.kiosks.all)
            {
                if (Array.Find(kiosk.finance.expenses, (f) => f.type == expence.type) != null)
                {
                    value += Array.Find(kiosk.finance.expenses, (f) => f.type == expence.type).history[gametime.day];
                }
            }

            if (Array.Find(company.office.expences, (f) => f.type == expence.type) != null)
            {
                value += Array.Find(company.office.expences, (f) => f.type == expence.type).value[gametime.day];
            }

            Array.Find(expences, (f) => f.type == expence.type).value[gametime.day] = value;
        }

        expencesTotal[gametime.day] = 0;
        foreach (Expence expence in expences)
        {
            expencesTotal[gametime.day] += expence.value[gametime.day];
        }

        expencesWeek[gametime.week] = 0;
        for (int i = 0; i <= 6; i++)
        {
            expencesWeek[gametime.week] += expencesTotal[i];
        }

        // Profits come only from kiosk incomes; the office adds nothing here.
        foreach (Profit profit in profits)
        {
            int value = 0;
            foreach (Kiosk kiosk in company.kiosks.all)
            {
                if (Array.Find(kiosk.finance.incomes, (f) => f.type == profit.type) != null)
                {
                    value += Array.Find(kiosk.finance.incomes, (f) => f.type == profit.type).history[gametime.day];
                }
            }

            Array.Find(profits, (f) => f.type == profit.type).value[gametime.day] = value;
        }

        profitsTotal[gametime.day] = 0;
        foreach (Profit profit in profits)
        {
            profitsTotal[gametime.day] += profit.value[gametime.day];
        }

        profitsWeek[gametime.week] = 0;
        for (int i = 0; i <= 6; i++)
        {
            profitsWeek[gametime.week] += profitsTotal[i];
        }

        // Daily net is profit minus expense for every day of the week.
        for (int i = 0; i <= 6; i++)
        {
            netTotal[i] = profitsTotal[i] - expencesTotal[i];
        }

        netWeek[gametime.week] = 0;
        for (int i = 0; i <= 6; i++)
        {
            netWeek[gametime.week] += netTotal[i];
        }

        // netL repeats the weekly net sum for the ProfitLoss carry below.
        int netL = 0;
        for (int i = 0; i <= 6; i++)
        {
            netL += netTotal[i];
        }

        int netC = 0;
        // ProfitLoss accumulates this week's net onto last week's stored value, but only from week
        // 2 on; in weeks 0 and 1 it holds just the week's net.
        if (gametime.week > 1)
        {
            netC = Array.Find(liabilities, (f) => f.type == LiabilitiesTypes.ProfitLoss).value[gametime.week - 1];
        }
        Array.Find(liabilities, (f) => f.type == LiabilitiesTypes.ProfitLoss).value[gametime.week] = netL + netC;

        // 20% of this week's net, truncated toward zero; a losing week gives a negative estimate.
        estTaxes = (int)(netWeek[gametime.week] * 0.2f);
    }

    /// <summary>
    /// Sales of coffee, drinks and snacks go to the first cashIns entry by position, ActiveSell
    /// goes to SaleOfAsset, and any other type only raises the day totals and cash.
    /// </summary>
    public void AddIncome(int amount, ProfitTypes incType)
    {
        if (incType == ProfitTypes.CoffeeSale || incType == ProfitTypes.DrinkSale || incType == ProfitTypes.SnacksSale)
        {
            cashIns[0].value[gametime.day] += amount;
        }

        if (incType == ProfitTypes.ActiveSell)
        {
            Array.Find(cashIns, (f) => f.type == CashInTypes.SaleOfAsset).value[gametime.day] += amount;
        }

        cashIn[gametime.day] += amount;
        cash[gametime.day] += amount;
    }

    /// <summary>
    /// Takes a positive amount and books it as a negative value in the typed entry, the day total
    /// and the day's cash.
    /// </summary>
    public void AddCashOut(int amount, CashOutTypes cashOutType)
    {
        company.finance.operations.Add("<color=red>" + cashOutType.ToString() + ":"+amount+"</color>\r\n");

        Array.Find(cashOuts, (f) => f.type == cashOutType).value[gametime.day] -= amount;
        cashOut[gametime.day] -= amount;
        cash[gametime.day] -= amount;
    }

    /// <summary>
    /// Borrows a fixed 100000 and charges interest on that step at once, so at 2% the day's cash
    /// rises by 100000 and falls by 2000, a net gain of 98000. paymentLoan then covers only the new
    /// step until the next Update recomputes it from currentLoan.
    /// </summary>
    public void IncreaseLoan()
    {
        int amount = 100000;

        currentLoan += amount;

        Array.Find(cashIns, (f) => f.type == CashInTypes.Loan).value[gametime.day] += amount;
        Array.Find(liabilities, (f) => f.type == LiabilitiesTypes.Loan).value[gametime.week] += amount;
        paymentLoan = (int)(amount*(percentLoan/100f));
        AddCashOut(paymentLoan, CashOutTypes.Loans);
        company.office.AddExpence(paymentLoan, ExpenceTypes.Loans);

        cashIn[gametime.day] += amount;
        cash[gametime.day] += amount;
    }
    /// <summary>
    /// Repays 100000 from the current day's cash and lowers this week's Loan liability; the Loan
    /// cash-in entry is left as it was.
    /// </summary>
    public void DecreaseLoan()
    {
        int amount = 100000;

        currentLoan -= amount;

        AddCashOut(amount, CashOutTypes.Loans);

        Array.Find(liabilities, (f) => f.type == LiabilitiesTypes.Loan).value[gametime.week] -= amount; ;
    }


    public void nextDay()
    {
        // The daily loan payment is booked both as a cash outflow and as an office expense.
        AddCashOut(paymentLoan, CashOutTypes.Loans);
        company.office.AddExpence(paymentLoan, ExpenceTypes.Loans);
        
        // Adding the previous slot makes each day a running balance; day 0 takes its opening
        // balance from day 6.
        if(gametime.day == 0)
        {
            cash[0] += cash[6];
        }
        else
        {
            cash[gametime.day] += cash[gametime.day - 1];
        }


        // Weekly lists gain a slot every day as well as in addWeek.
        cashFlowWeek.Add(0);
        cashInWeek.Add(0);
        cashOutWeek.Add(0);
    }

    /// <summary>
    /// Appends a zero slot to the weekly lists and to each asset and liability for the new week.
    /// </summary>
    private void addWeek()
    {
        cashInWeek.Add(0);
        cashOutWeek.Add(0);
        cashFlowWeek.Add(0);

        assetsTotal.Add(0);

        liabilitiesTotal.Add(0);

        profitsWeek.Add(0);

        expencesWeek.Add(0);

        netWeek.Add(0);

        foreach (Asset asset in assets)
        {
            asset.value.Add(0);
            // Adds one more cashFlowWeek slot for each asset.
            cashFlowWeek.Add(0);
        }

        foreach (Liability liability in liabilities)
        {
            // Capital carries forward the current-week value of liabilities[1] and Loan that of
            // liabilities[2]; every other liability starts the week at zero.
            if (liability.type == LiabilitiesTypes.Capital)
            {
                liability.value.Add(liabilities[1].value[gametime.week]);
            }
            else if (liability.type == LiabilitiesTypes.Loan)
            {
                liability.value.Add(liabilities[2].value[gametime.week]);
            }
            else
            {
                liability.value.Add(0);
            }
        }
    }

    public void nextWeek()
    {
        addWeek();

        // The closing balance of day 6 is kept before all daily cash slots are zeroed.
        int cs = cash[6];

        for (int d = 0; d <= 6; d++)
        {
            foreach (CashIn cashIn in cashIns)
            {
                cashIn.value[d] = 0;
            }
            cashIn[d] = 0;

            foreach (CashOut cashOut in cashOuts)
            {
                cashOut.value[d] = 0;
            }
            cashOut[d] = 0;

            cashFlow[d] = 0;

            cash[d] = 0;

            expencesTotal[d] = 0;

            profitsTotal[d] = 0;
        }

        // Each kiosk's day-indexed totals are cleared so the next week's sums start from zero.
        foreach(Kiosk kiosk in company.kiosks.all)
        {
            for (int d = 0; d <= 6; d++)
            {
                kiosk.finance.totalIncome[d] = 0;
                kiosk.finance.totalExpence[d] = 0;
                kiosk.finance.totalNet[d] = 0;

                kiosk.finance.resultWeek[d] = 0;
                kiosk.finance.incomeWeek[d] = 0;
                kiosk.finance.expencesWeek[d] = 0;
            }
        }

        // The new week opens with the previous week's closing cash in day 0.
        cash[0] = cs;
    }


    /// <summary>
    /// Loads the saved data stored under "CompanyFinance" into this instance.
    /// </summary>
    public void LoadAll()
    {
        game.savegameFile.LoadInto<CompanyFinance>("CompanyFinance", this);
    }

    /// <summary>
    /// Saves the company's finance component under the same key that LoadAll reads.
    /// </summary>
    public void SaveAll()
    {
        game.savegameFile.Save<CompanyFinance>("CompanyFinance", company.finance);
    }
}
