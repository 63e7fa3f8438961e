using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The scene: the books panel with its tables, graphs and loans, the bottom bar and the balance hover.</summary>
public static partial class GameScene
{
    static partial void BuildFinance()
    {
        foreach (Company c in new[] { company, competitor })
        {
            c.finance.company = c;
            Books(c.finance);
        }

        Transform bottom = AddUi<bottomMenu>("bottomMenu", hud).transform;
        bottom.GetComponent<bottomMenu>().company = company;

        // The books: pnl_finance copies the row templates into the tables and moves each total row after its group.
        Image panel = Panel("pnl_finance", hud);
        ui.openPnlGameObjects.Add(panel);
        Handler("btn_finance", bottom, () => ui.OpenPnl(panel));
        Handler("btn_close", panel.transform, () => ui.ClosePanel(panel));
        pnl_finance p = panel.gameObject.AddComponent<pnl_finance>();
        p.base_row = FinanceRow("base_row", panel.transform, 7).gameObject;
        p.base_row2 = FinanceRow("base_row2", panel.transform, 2).gameObject;
        p.base_row_empty = Ui("base_row_empty", panel.transform);
        p.table = Ui("table", panel.transform);
        p.table_profitloss = Ui("table_profitloss", panel.transform);
        p.table_assets = Ui("table_assets", panel.transform);
        p.table_liabilities = Ui("table_liabilities", panel.transform);

        Pnl_baserow_company_finance row = FinanceRow("cashIn", p.table.transform, 7);
        p.lbl_CashIn = row.lbl_days;
        p.lbl_CashInWeek = row.lbl_week;
        row = FinanceRow("cashOut", p.table.transform, 7);
        p.lbl_CashOut = row.lbl_days;
        p.lbl_CashOutWeek = row.lbl_week;
        row = FinanceRow("cashFlow", p.table.transform, 7);
        p.lbl_CashFlow = row.lbl_days;
        p.lbl_CashFlowWeek = row.lbl_week;
        p.lbl_Cash = FinanceRow("cash", p.table.transform, 7).lbl_days;
        row = FinanceRow("profits", p.table_profitloss.transform, 7);
        p.lbl_Profits = row.lbl_days;
        p.lbl_ProfitsWeek = row.lbl_week;
        row = FinanceRow("expences", p.table_profitloss.transform, 7);
        p.lbl_Expences = row.lbl_days;
        p.lbl_ExpencesWeek = row.lbl_week;
        row = FinanceRow("net", p.table_profitloss.transform, 7);
        p.lbl_NET = row.lbl_days;
        p.lbl_NETWeek = row.lbl_week;
        p.lbl_Assets = FinanceRow("assets", p.table_assets.transform, 2).lbl_days;
        p.lbl_Liabilities = FinanceRow("liabilities", p.table_liabilities.transform, 2).lbl_days;

        p.graphBalance = FinanceGraph("graphBalance", panel.transform);
        p.graphProfitLoss = FinanceGraph("graphProfitLoss", panel.transform);
        p.graphIncome = FinanceGraph("graphIncome", panel.transform);

        // The loans, wired to the player's books.
        Pnl_finance_creadits credits = AddUi<Pnl_finance_creadits>("credits", panel.transform);
        credits.btn_increase = Handler("btn_increase", credits.transform, company.finance.IncreaseLoan);
        credits.btn_decrease = Handler("btn_decrease", credits.transform, company.finance.DecreaseLoan);

        // The last operations, shown over the balance; a click on the balance stands for the pointer
        // entering it, as the engine stand-in has no EventTrigger.
        hover_balance hover = AddUi<Image>("hover_balance", bottom).gameObject.AddComponent<hover_balance>();
        hover.companyFinance = company.finance;
        Handler("btn_balance", bottom, () => ui.OpenHover(hover.gameObject));
        Handler("btn_close", hover.transform, () => ui.CloseHover(hover.gameObject));
    }

    /// <summary>
    /// The books until a game is loaded (the competitor's stay so): seven day slots, one element per
    /// type (liabilities in the order Overdraft, Capital, Loan, P/L), a slot for week 0; Start adds
    /// week 1's, where a new game begins, and each new week adds its own.
    /// </summary>
    static void Books(CompanyFinance f)
    {
        foreach (List<int> days in new[] { f.cash, f.cashIn, f.cashOut, f.cashFlow, f.expencesTotal, f.profitsTotal, f.netTotal }) days.AddRange(new int[7]);
        foreach (List<int> weeks in new[] { f.cashInWeek, f.cashOutWeek, f.cashFlowWeek, f.profitsWeek, f.expencesWeek, f.netWeek, f.assetsTotal, f.liabilitiesTotal }) weeks.Add(0);
        f.cashIns = Types<CashInTypes>().Select(t => new CompanyFinance.CashIn { type = t, name = t.ToString(), value = new List<int>(new int[7]) }).ToArray();
        f.cashOuts = Types<CashOutTypes>().Select(t => new CompanyFinance.CashOut { type = t, name = t.ToString(), value = new List<int>(new int[7]) }).ToArray();
        f.expences = Types<ExpenceTypes>().Select(t => new CompanyFinance.Expence { type = t, name = t.ToString(), value = new List<int>(new int[7]) }).ToArray();
        f.profits = Types<ProfitTypes>().Select(t => new CompanyFinance.Profit { type = t, name = t.ToString(), value = new List<int>(new int[7]) }).ToArray();
        f.assets = Types<AssetsTypes>().Select(t => new CompanyFinance.Asset { type = t, name = t.ToString(), value = new List<int> { 0 } }).ToArray();
        f.liabilities = Types<LiabilitiesTypes>().Select(t => new CompanyFinance.Liability { type = t, name = t.ToString(), value = new List<int> { 0 } }).ToArray();
    }

    static IEnumerable<T> Types<T>() where T : Enum { return Enum.GetValues(typeof(T)).Cast<T>(); }

    /// <summary>A books row: its name, one label per column and the week total.</summary>
    static Pnl_baserow_company_finance FinanceRow(string name, Transform parent, int columns)
    {
        Pnl_baserow_company_finance row = AddUi<Pnl_baserow_company_finance>(name, parent);
        row.lbl_name = Widget<Text>("lbl_name", row.transform);
        row.lbl_name.text = name;
        row.lbl_days = Widgets<Text>("lbl_day", row.transform, columns);
        row.lbl_week = Widget<Text>("lbl_week", row.transform);
        return row;
    }

    /// <summary>A week of bars drawn into the texture of its Image.</summary>
    static Graph FinanceGraph(string name, Transform parent)
    {
        Graph g = AddUi<Image>(name, parent).gameObject.AddComponent<Graph>();
        g.shader = Shader.Find("UI/Default");
        g.type = Graph.types.cols;
        g.values = new List<int>(new int[7]);
        g.yAxisMaxPrefix = "$";
        return g;
    }
}
