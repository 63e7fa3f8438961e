/*
 * Builds and refreshes a company finance screen with a cash-flow table, a profit-and-loss table,
 * an assets and liabilities table, and up to three graphs. Start reads the global company's
 * finance object and clones one template row for each asset, liability, cash-in, cash-out, profit
 * and expense entry. It stores each row's Pnl_baserow_company_finance together with the entry's
 * type in the matching holder list, and moves each section's total row below the new rows. Update
 * runs every frame and writes this week's daily values, weekly sums, week-over-week changes and
 * today's graph points from that same finance object. Holder lists are read by position, so row j
 * always shows entry j of the collection it was built from.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class pnl_finance : MonoBehaviour
{
    public CompanyFinance companyFinance;
    public Company company;
    /// <summary>
    /// Template cloned for cash-flow and profit/loss entries; Start hides it only after all clones
    /// exist, so the clones keep the template's active state.
    /// </summary>
    public GameObject base_row;
    /// <summary>
    /// Template for asset and liability rows, also hidden at the end of Start.
    /// </summary>
    public GameObject base_row2;
    /// <summary>
    /// Blank spacer row, appended after the cash-in, cash-out, profit and expense blocks; Start
    /// never hides it.
    /// </summary>
    public GameObject base_row_empty;
    /// <summary>
    /// Cash-flow table; the cash-flow button activates it and hides table_profitloss, and the
    /// profit/loss button does the reverse.
    /// </summary>
    public GameObject table;
    public GameObject table_profitloss;
    public GameObject table_assets;
    public GameObject table_liabilities;

    public recipes recipes;

    public Graph graphBalance;
    public Graph graphProfitLoss;
    public Graph graphIncome;

    
    /// <summary>
    /// Pairs a spawned row with the profit type it shows; the five holder classes below have the
    /// same shape for their own type enums.
    /// </summary>
    [System.Serializable]
    public class CompanyFinanceProfit
    {
        public Pnl_baserow_company_finance pnl;
        public ProfitTypes type;

        public CompanyFinanceProfit(Pnl_baserow_company_finance npnl, ProfitTypes ntype)
        {
            pnl = npnl;
            type = ntype;
        }
    }

    [System.Serializable]
    public class CompanyFinanceExpence
    {
        public Pnl_baserow_company_finance pnl;
        public ExpenceTypes type;
        public CompanyFinanceExpence(Pnl_baserow_company_finance npnl, ExpenceTypes ntype)
        {
            pnl = npnl;
            type = ntype;
        }
    }

    [System.Serializable]
    public class CompanyFinanceCashIn
    {
        public Pnl_baserow_company_finance pnl;
        public CashInTypes type;
        public CompanyFinanceCashIn(Pnl_baserow_company_finance npnl, CashInTypes ntype)
        {
            pnl = npnl;
            type = ntype;
        }
    }

    [System.Serializable]
    public class CompanyFinanceCashOut
    {
        public Pnl_baserow_company_finance pnl;
        public CashOutTypes type;
        public CompanyFinanceCashOut(Pnl_baserow_company_finance npnl, CashOutTypes ntype)
        {
            pnl = npnl;
            type = ntype;
        }
    }

    [System.Serializable]
    public class CompanyFinanceAssets
    {
        public Pnl_baserow_company_finance pnl;
        public AssetsTypes type;
        public CompanyFinanceAssets(Pnl_baserow_company_finance npnl, AssetsTypes ntype)
        {
            pnl = npnl;
            type = ntype;
        }
    }

    [System.Serializable]
    public class CompanyFinanceLiabilities
    {
        public Pnl_baserow_company_finance pnl;
        public LiabilitiesTypes type;
        public CompanyFinanceLiabilities(Pnl_baserow_company_finance npnl, LiabilitiesTypes ntype)
        {
            pnl = npnl;
            type = ntype;
        }
    }

    private const int maxNumbers = 50;
    private List<float> numbers;

    /// <summary>
    /// Filled in Start in the same order as the matching finance collection; Update pairs entry j
    /// of a holder with entry j of that collection, so any entries already present when Start runs
    /// would shift every row by that many.
    /// </summary>
    public List<CompanyFinanceProfit> profitHolder;
    public List<CompanyFinanceExpence> expenceHolder;
    public List<CompanyFinanceCashIn> cashInHolder;
    public List<CompanyFinanceCashOut> cashOutHolder;
    public List<CompanyFinanceAssets> assetsHolder;
    public List<CompanyFinanceLiabilities> liabilitiesHolder;

    /// <summary>
    /// Update reads these arrays at indices 0 to 6, one per day of the current week, so they need
    /// seven slots; an empty slot is skipped by its null check, and the parent of element 0 is the
    /// section's total row that Start repositions.
    /// </summary>
    public Text[] lbl_Cash;                       //cash
    public Text[] lbl_CashIn;                     //cashIn
    public Text[] lbl_CashOut;                    //cashOut
    public Text[] lbl_CashFlow;                   //cashFlow

    /// <summary>
    /// Single labels for the current week's sums, read from arrays indexed by gametime.week rather
    /// than by day.
    /// </summary>
    public Text lbl_CashInWeek;                   //cashInWeek
    public Text lbl_CashOutWeek;                  //cashOutWeek
    public Text lbl_CashFlowWeek;                 //cashFlowWeek



    /// <summary>
    /// For liabilities and assets only slots 0 and 1 are read: the current week's total and its
    /// change since the previous week.
    /// </summary>
    public Text[] lbl_Liabilities;                //liabilities
    public Text[] lbl_Assets;                     //assets
    /// <summary>
    /// Like the cash arrays, these and lbl_NET are filled at indices 0 to 6.
    /// </summary>
    public Text[] lbl_Profits;                    //profits
    public Text[] lbl_Expences;                   //Expences

    
    public Text[] lbl_NET;                        //NET

    public Text lbl_ProfitsWeek;                  //Profits
    public Text lbl_ExpencesWeek;                 //Expences
    public Text lbl_NETWeek;                      //NET


    /// <summary>
    /// Starts below any week number from zero up, so the first Update counts as a new week and
    /// clears the graphs' first seven points.
    /// </summary>
    private int lastUpdateWeek = -1;

    /// <summary>
    /// Cached in Start; Unity runs Start before the first Update, which reads both every frame.
    /// </summary>
    gametime gametime;
    CompanyFinance finance;

    public Button btn_showcashflow;
    public Button btn_showprofitloss;

    /// <summary>
    /// Clones a template under the given parent and names it, then sets its local scale to one so
    /// the row's size follows the table rather than the template's own scale.
    /// </summary>
    GameObject createRow(GameObject base_row, GameObject parent, string name, Vector2 pos)
    {
        GameObject temp = Instantiate(base_row, this.transform.position, this.transform.rotation, parent.transform);
        temp.name = name;
        temp.transform.localScale = new Vector3(1, 1, 1);

        return temp;
    }

    // Use this for initialization
    void Start()
    {
        // The finance object cached here is the one every Update reads.
        gametime = Game.gameGlobal.gametime;
        Company c = Company.companyGlobal;

        finance = c.finance;

        // Sibling index of the last row created in the latest loop; after each loop the section's
        // total row is moved to it, and if a collection is empty the value from the previous
        // section is kept.
        int lastIndex = 0;

       





        // Both buttons are optional; each click leaves exactly one of the two tables active.
        if (btn_showcashflow)
        {
            btn_showcashflow.GetComponent<Button>().onClick.AddListener(() =>
            {
                table.gameObject.SetActive(true);
                table_profitloss.gameObject.SetActive(false);
            });

        }

        if (btn_showprofitloss)
        {
            btn_showprofitloss.GetComponent<Button>().onClick.AddListener(() =>
            {
                table.gameObject.SetActive(false);
                table_profitloss.gameObject.SetActive(true);
            });

        }


        // One row per asset under table_assets; its type is stored with the row, though Update
        // only relies on the holder's order.
        foreach (var kvp in finance.assets)
        {
            CompanyFinance.Asset o = kvp;

            GameObject temp = createRow(base_row2, table_assets, o.name, new Vector2(0, 0));
            Pnl_baserow_company_finance s = temp.GetComponent<Pnl_baserow_company_finance>();
            CompanyFinanceAssets a = new CompanyFinanceAssets(s, o.type);
            assetsHolder.Add(a);
            s.lbl_name.text = o.name;
            // Example: with a total row at index 0 and two asset rows added at 1 and 2, lastIndex
            // ends at 2 and moving the total row there shifts the rows to 0 and 1, so the total
            // follows them.
            lastIndex = temp.transform.GetSiblingIndex();
        }

        //reset index for headers and totals. We are adding cash rows so those need to be after indecies
        lbl_Assets[0].transform.parent.transform.SetSiblingIndex(lastIndex);






        // Same pattern as the assets, under table_liabilities.
        foreach (var kvp in finance.liabilities)
        {
            CompanyFinance.Liability o = kvp;

            GameObject temp = createRow(base_row2, table_liabilities, o.name, new Vector2(0, 0));
            Pnl_baserow_company_finance s = temp.GetComponent<Pnl_baserow_company_finance>();
            CompanyFinanceLiabilities a = new CompanyFinanceLiabilities(s, o.type);
            liabilitiesHolder.Add(a);
            s.lbl_name.text = o.name;
            lastIndex = temp.transform.GetSiblingIndex();
        }

        //reset index for headers and totals. We are adding cash rows so those need to be after indecies
        lbl_Liabilities[0].transform.parent.transform.SetSiblingIndex(lastIndex);




        // Cash-in rows go into the cash-flow table ahead of the first spacer.
        foreach (var kvp in finance.cashIns)
        {
            CompanyFinance.CashIn o = kvp;

            GameObject temp = createRow(base_row, table, o.name, new Vector2(0, 0));
            Pnl_baserow_company_finance s = temp.GetComponent<Pnl_baserow_company_finance>();
            CompanyFinanceCashIn p = new CompanyFinanceCashIn(s, o.type);
            cashInHolder.Add(p);
            s.lbl_name.text = o.name;
            lastIndex = temp.transform.GetSiblingIndex();
        }

        //reset index for headers and totals. We are adding cash rows so those need to be after indecies
        lbl_CashIn[0].transform.parent.transform.SetSiblingIndex(lastIndex);

        // Spacer appended as the last child of the cash-flow table, between the cash-in block and
        // the cash-out rows that follow.
        GameObject empty = Instantiate(base_row_empty, this.transform.position, this.transform.rotation, table.transform);



        foreach (var kvp in finance.cashOuts)
        {
            CompanyFinance.CashOut o = kvp;

            GameObject temp = createRow(base_row, table, o.name, new Vector2(0, 0));
            Pnl_baserow_company_finance s = temp.GetComponent<Pnl_baserow_company_finance>();
            CompanyFinanceCashOut p = new CompanyFinanceCashOut(s, o.type);
            cashOutHolder.Add(p);
            s.lbl_name.text = o.name;
            lastIndex = temp.transform.GetSiblingIndex();
        }

        //reset index for headers and totals. We are adding cash rows so those need to be after indecies
        lbl_CashOut[0].transform.parent.transform.SetSiblingIndex(lastIndex);


        empty = Instantiate(base_row_empty, this.transform.position, this.transform.rotation, table.transform);


        // Both rows are moved to the last cash-out row's index; the cash row is moved second, so
        // it ends exactly at that index.
        lbl_CashFlow[0].transform.parent.transform.SetSiblingIndex(lastIndex);
        lbl_Cash[0].transform.parent.transform.SetSiblingIndex(lastIndex);




        // Profit rows go into the profit/loss table, with their total row moved after them as
        // above.
        foreach (var kvp in finance.profits)
        {
            CompanyFinance.Profit o = kvp;

            GameObject temp = createRow(base_row, table_profitloss, o.name, new Vector2(0, 0));
            Pnl_baserow_company_finance s = temp.GetComponent<Pnl_baserow_company_finance>();
            CompanyFinanceProfit p = new CompanyFinanceProfit(s, o.type);
            profitHolder.Add(p);
            s.lbl_name.text = o.name;
            lastIndex = temp.transform.GetSiblingIndex();
        }

        //reset index for headers and totals. We are adding cash rows so those need to be after indecies
        lbl_Profits[0].transform.parent.transform.SetSiblingIndex(lastIndex);

        // Spacer between the profit block and the expense rows.
        empty = Instantiate(base_row_empty, this.transform.position, this.transform.rotation, table_profitloss.transform);


        foreach (var kvp in finance.expences)
        {
            CompanyFinance.Expence o = kvp;

            GameObject temp = createRow(base_row, table_profitloss, o.name, new Vector2(0, 0));
            Pnl_baserow_company_finance s = temp.GetComponent<Pnl_baserow_company_finance>();
            CompanyFinanceExpence p = new CompanyFinanceExpence(s, o.type);
            expenceHolder.Add(p);
            s.lbl_name.text = o.name;
            lastIndex = temp.transform.GetSiblingIndex();
        }

        //reset index for headers and totals. We are adding cash rows so those need to be after indecies
        lbl_Expences[0].transform.parent.transform.SetSiblingIndex(lastIndex);

        empty = Instantiate(base_row_empty, this.transform.position, this.transform.rotation, table_profitloss.transform);


        // The net row goes one past the last expense row, unlike the other totals, which take
        // lastIndex itself; e.g. a last expense at 9 puts the net row at 10.
        lbl_NET[0].transform.parent.transform.SetSiblingIndex(lastIndex+ 1);


        // Both templates are hidden only after every clone exists.
        base_row.SetActive(false);
        base_row2.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        //fill graph for today
        if (graphBalance)
            graphBalance.values[gametime.day] = finance.cash[gametime.day];

        // Like the balance graph above, today's point is overwritten every frame at index
        // gametime.day, so it follows the live value.
        if (graphProfitLoss)
            graphProfitLoss.values[gametime.day] = finance.netTotal[gametime.day];

        if (graphIncome)
            graphIncome.values[gametime.day] = finance.profitsTotal[gametime.day];

        //clean week totals
        if (lastUpdateWeek < Game.gameGlobal.gametime.week)
        {
            // When a new week starts, the first seven points of each present graph are zeroed;
            // today's point, written just above, is refilled on the next frame.
            lastUpdateWeek = Game.gameGlobal.gametime.week;
            for (int i = 0; i <= 6; i++)
            {
                if (graphBalance)
                    graphBalance.values[i] = 0;
                if (graphProfitLoss)
                    graphProfitLoss.values[i] = 0;
                if (graphIncome)
                    graphIncome.values[i] = 0;

            }
        }


        //show total cash for every day of this week
        for (int i = 0; i <= 6; i++)
        {

            //show cash
            if (lbl_Cash[i])
                Helpers.ShowAsMoney(lbl_Cash[i], finance.cash, i);

            //show cashIn
            if (lbl_CashIn[i])
                Helpers.ShowAsMoney(lbl_CashIn[i], finance.cashIn, i);

            //show cashOut
            if (lbl_CashOut[i])
                Helpers.ShowAsMoney(lbl_CashOut[i], finance.cashOut, i);

            //show cashFlow
            if (lbl_CashFlow[i])
                Helpers.ShowAsMoney(lbl_CashFlow[i], finance.cashFlow, i);


            //show profits
            if (lbl_Profits[i])
                Helpers.ShowAsMoney(lbl_Profits[i], finance.profitsTotal, i);

            //show expences
            if (lbl_Expences[i])
                Helpers.ShowAsMoney(lbl_Expences[i], finance.expencesTotal, i);

            //show NET
            if (lbl_NET[i])
                Helpers.ShowAsMoney(lbl_NET[i], finance.netTotal, i);
        }






        // j walks each finance collection in step with its holder list, so the order in Start
        // decides which entry each row shows.
        int j = 0;//counter

        //show daily cash in rows
        foreach (var kvp in cashInHolder)
        {
            CompanyFinanceCashIn o = kvp;
            Pnl_baserow_company_finance s = o.pnl;
            CashInTypes t = o.type;
            //for this week
            for (int i = 0; i <= 6; i++)
            {
                // Each of the row's seven day labels gets the entry's value series at day index i;
                // missing labels are skipped.
                if (s.lbl_days[i])
                    Helpers.ShowAsMoney(s.lbl_days[i], finance.cashIns[j].value, i, false);
            }
            j++;
        }

        j = 0;//counter

        //show daily cash out rows
        foreach (var kvp in cashOutHolder)
        {
            CompanyFinanceCashOut o = kvp;
            Pnl_baserow_company_finance s = o.pnl;
            CashOutTypes t = o.type;
            //for this week
            for (int i = 0; i <= 6 ; i++)
            {
                if (s.lbl_days[i])
                    Helpers.ShowAsMoney(s.lbl_days[i], finance.cashOuts[j].value, i, false);
            }
            j++;
        }


        // Weekly cash sums for the current week, indexed by gametime.week.
        Helpers.ShowAsMoney(lbl_CashInWeek, finance.cashInWeek[gametime.week], 0, false);
        Helpers.ShowAsMoney(lbl_CashOutWeek, finance.cashOutWeek[gametime.week], 0, false);
        Helpers.ShowAsMoney(lbl_CashFlowWeek, finance.cashFlowWeek[gametime.week], 0, false);

        j = 0;//counter

        //show daily profit rows
        foreach (var kvp in profitHolder)
        {
            CompanyFinanceProfit o = kvp;
            Pnl_baserow_company_finance s = o.pnl;
            ProfitTypes t = o.type;
            //for this week
            for (int i = 0; i <= 6; i++)
            {
                if (s.lbl_days[i])
                    Helpers.ShowAsMoney(s.lbl_days[i], finance.profits[j].value, i, false);
            }
            j++;
        }

        j = 0;//counter

        //show daily expence rows
        foreach (var kvp in expenceHolder)
        {
            CompanyFinanceExpence o = kvp;
            Pnl_baserow_company_finance s = o.pnl;
            ExpenceTypes t = o.type;
            //for this week
            for (int i = 0; i <= 6; i++)
            {
                if (s.lbl_days[i])
                    Helpers.ShowAsMoney(s.lbl_days[i], finance.expences[j].value, i, false);
            }
            j++;
        }


        // Weekly profit, expense and net sums, also indexed by gametime.week.
        Helpers.ShowAsMoney(lbl_ProfitsWeek, finance.profitsWeek[gametime.week], 0, false);
        Helpers.ShowAsMoney(lbl_ExpencesWeek, finance.expencesWeek[gametime.week], 0, false);
        Helpers.ShowAsMoney(lbl_NETWeek, finance.netWeek[gametime.week], 0, false);


        #region second_table
        // This section compares the current week with the previous one, so it runs only from week
        // 1 on, which keeps week - 1 a valid index.
        if (gametime.week >= 1)
        {
            j = 0;//counter

            //show asset rows
            foreach (var kvp in assetsHolder)
            {
                CompanyFinanceAssets o = kvp;
                Pnl_baserow_company_finance s = o.pnl;
                AssetsTypes t = o.type;

                // Slot 0 holds the value for the current week and slot 1 its change.
                if (s.lbl_days[0]) // now week
                    Helpers.ShowAsMoney(s.lbl_days[0], finance.assets[j].value[gametime.week], 0, false);

                // Example: 1200 this week and 1000 last week shows 200; a drop to 800 would show
                // -200.
                if (s.lbl_days[1]) // changes
                    Helpers.ShowAsMoney(s.lbl_days[1], finance.assets[j].value[gametime.week] - finance.assets[j].value[gametime.week -1], 0, false);

                j++;
            }

            j = 0;//counter

            //show liability rows
            foreach (var kvp in liabilitiesHolder)
            {
                CompanyFinanceLiabilities o = kvp;
                Pnl_baserow_company_finance s = o.pnl;
                LiabilitiesTypes t = o.type;

                // Liabilities use the same two slots: this week's value and its change from last
                // week.
                if (s.lbl_days[0]) // now week
                    Helpers.ShowAsMoney(s.lbl_days[0], finance.liabilities[j].value[gametime.week], 0, false);

                if (s.lbl_days[1]) // changes
                    Helpers.ShowAsMoney(s.lbl_days[1], finance.liabilities[j].value[gametime.week] - finance.liabilities[j].value[gametime.week - 1], 0, false);

                j++;
            }


            // Section totals follow the same now-and-change pattern using the total arrays.
            if (lbl_Assets[0])
                Helpers.ShowAsMoney(lbl_Assets[0], finance.assetsTotal[gametime.week], 0, false);
            if (lbl_Assets[1])
                Helpers.ShowAsMoney(lbl_Assets[1], finance.assetsTotal[gametime.week] - finance.assetsTotal[gametime.week - 1], 0, false);
            if (lbl_Liabilities[0])
                Helpers.ShowAsMoney(lbl_Liabilities[0], finance.liabilitiesTotal[gametime.week], 0, false);
            if (lbl_Liabilities[1])
                Helpers.ShowAsMoney(lbl_Liabilities[1], finance.liabilitiesTotal[gametime.week] - finance.liabilitiesTotal[gametime.week - 1], 0, false);
        }
        #endregion


    }

}
