/*
 * Shows one kiosk's income and expense breakdown for the current week inside its kiosk panel, with
 * daily totals, week totals and optional revenue and profit graphs. Start takes the kiosk from the
 * parent pnl_baserow_kiosk, clones base_row once per expense and income entry at fixed anchored
 * positions, and stores each row with its type in the holder lists. Update fills each row's seven
 * day labels from that entry's history, shows a dash for days after today and highlights today. It
 * reaches each row's week label by the name Start gave the row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class pnl_kiosk_finance : MonoBehaviour
{
    /// <summary>
    /// Update casts this type to int and uses it as the index into finance.incomes, so the enum
    /// value must equal the entry's position there.
    /// </summary>
    [Serializable]
    public class KioskFinanceIncome
    {
        public Pnl_baserow_kiosk_finance pnl;
        public ProfitTypes type;
    }

    /// <summary>
    /// Likewise, the expense type is the index into finance.expenses.
    /// </summary>
    [Serializable]
    public class KioskFinanceExpense
    {
        public Pnl_baserow_kiosk_finance pnl;
        public ExpenceTypes type;
    }


    /// <summary>
    /// Read at indices 0 to 6 by Update; empty slots are skipped.
    /// </summary>
    public Text[] lbl_TotalIncome;
    public Text[] lbl_TotalExpence;
    public Text[] lbl_TotalNet;
    /// <summary>
    /// Week summary labels, filled from index 0 of the finance week arrays.
    /// </summary>
    public Text incomeWeek;
    public Text expenceWeek;
    public Text resultWeek;

    public Kiosk kiosk;
    public KioskFinance finance;

    public recipes recipes;

    public GameObject base_row;
    public Image column;
    public Image column2;

    public Graph graph_revenue;
    public Graph graph_profit;

    Game game;
    gametime gametime;

    public List<KioskFinanceIncome> kioskFinanceIncomeHolder;
    public List<KioskFinanceExpense> kioskFinanceExpenseHolder;

    // Use this for initialization
    void Start()
    {
        // Rows are built only when the parent panel's kiosk is set.
        kiosk = GetComponentInParent<pnl_baserow_kiosk>().kiosk;
        if (kiosk)
        {
            finance = kiosk.finance;
            game = Game.gameGlobal;
            gametime = game.gametime;

            // Rows are placed by hand: the first expense row sits at y = 30 (70 - 40) and the
            // first income row at y = 130 (70 + 60), and each next row is 16 lower, so the second
            // expense row sits at y = 14.
            int initialPosY = 70;


            foreach (var kvp in finance.expenses)
            {
                KioskFinance.KioskExpense o = kvp;

                string name = o.name;
                GameObject temp = Instantiate(base_row, this.transform.position, this.transform.rotation);
                // The parent is set after cloning, so scale and anchored position are assigned
                // afterwards relative to this panel.
                temp.transform.SetParent(this.gameObject.transform);
                // The prefix keeps an expense and an income with the same name apart, and Update
                // looks up "exp" + name + "/week", so this name must not change.
                temp.name = "exp" + name;
                temp.transform.localScale = new Vector3(1, 1, 1);
                temp.GetComponent<RectTransform>().anchoredPosition = new Vector2(-165, initialPosY - 40);
                initialPosY -= 16;
                Pnl_baserow_kiosk_finance s = temp.GetComponent<Pnl_baserow_kiosk_finance>();
                KioskFinanceExpense kioskFinanceExpense = new KioskFinanceExpense();
                {
                    kioskFinanceExpense.type = o.type;
                    kioskFinanceExpense.pnl = s;
                }

                kioskFinanceExpenseHolder.Add(kioskFinanceExpense);
                s.lbl_name.text = name;
            }

            // Income rows restart from the same base value, offset by +60 instead of -40.
            initialPosY = 70;

            foreach (var kvp in finance.incomes)
            {
                KioskFinance.KioskIncome o = kvp;

                string name = o.name;
                GameObject temp = Instantiate(base_row, this.transform.position, this.transform.rotation);
                temp.transform.SetParent(this.gameObject.transform);
                temp.name = "inc" + name;
                temp.transform.localScale = new Vector3(1, 1, 1);
                temp.GetComponent<RectTransform>().anchoredPosition = new Vector2(-165, initialPosY + 60);
                initialPosY -= 16;

                Pnl_baserow_kiosk_finance s = temp.GetComponent<Pnl_baserow_kiosk_finance>();

                KioskFinanceIncome kioskFinanceIncome = new KioskFinanceIncome();
                {
                    kioskFinanceIncome.type = o.type;
                    kioskFinanceIncome.pnl = s;
                }

                kioskFinanceIncomeHolder.Add(kioskFinanceIncome);

                s.lbl_name.text = name;
            }


            // Hidden only after both loops have cloned it.
            base_row.SetActive(false);

            // Runs Update once so the labels are filled right away.
            Update();
        }
    }

    // Update is called once per frame
    void Update()
    {
        foreach (var kvp in kioskFinanceIncomeHolder)
        {
            KioskFinanceIncome o = kvp;
            Pnl_baserow_kiosk_finance s = o.pnl;
            ProfitTypes t = o.type;

            for (int i = 0; i <= 6; i++)
            {
                if (s.lbl_days[i])
                {
                    // Example: on day 2, labels 0 to 2 show history values, 3 to 6 show a dash,
                    // and only label 2 is white.
                    if (Game.gameGlobal.gametime.day < i)
                    {
                        s.lbl_days[i].text = "-";
                    }
                    else
                    {
                        // History is read at day index i from the entry chosen by the row's type.
                        s.lbl_days[i].text = Helpers.ToMoney(finance.incomes[(int)t].history[i]);
                    }

                    if (Game.gameGlobal.gametime.day == i)
                        s.lbl_days[i].GetComponent<Text>().color = Color.white;
                    else
                        s.lbl_days[i].GetComponent<Text>().color = Color.grey;


                }
            }
        }

        foreach (var kvp in kioskFinanceExpenseHolder)
            {
            KioskFinanceExpense o = kvp;
            Pnl_baserow_kiosk_finance s = o.pnl;
            ExpenceTypes  t = o.type;

            for (int i = 0; i <= 6; i++)
            {
                if (s.lbl_days[i])
                {
                    if (Game.gameGlobal.gametime.day < i)
                    {
                        s.lbl_days[i].text = "-";
                    }
                    else
                    {
                        s.lbl_days[i].text = Helpers.ToMoney(finance.expenses[(int)t].history[i]);
                    }

                    if (Game.gameGlobal.gametime.day == i)
                        s.lbl_days[i].GetComponent<Text>().color = Color.white;
                    else
                        s.lbl_days[i].GetComponent<Text>().color = Color.grey;


                }
            }
        }

        // Week labels are found by child path rather than through the holders, so each row must
        // keep the name Start gave it.
        foreach (var kvp in finance.expenses)
        {

            KioskFinance.KioskExpense o = kvp;
            string name = o.name;
            transform.Find("exp" + name + "/week").GetComponent<Text>().text = Helpers.ToMoney(o.amountWeek, 0);
        }

        foreach (var kvp in finance.incomes)
        {
            KioskFinance.KioskIncome o = kvp;
            string name = o.name;

            transform.Find("inc" + name + "/week").GetComponent<Text>().text = Helpers.ToMoney(o.amountWeek, 0);
        }

        //show total cash for every day of this week
        for (int i = 0; i <= 6; i++)
        {
            //show total income
            if (lbl_TotalIncome[i])
                Helpers.ShowAsMoney(lbl_TotalIncome[i], finance.totalIncome, i, false);
        }


        //show total cash for every day of this week
        for (int i = 0; i <= 6; i++)
        {
            //show total expence
            if (lbl_TotalExpence[i])
                Helpers.ShowAsMoney(lbl_TotalExpence[i], finance.totalExpence, i, false);
        }


        //show total cash for every day of this week
        for (int i = 0; i <= 6; i++)
        {
            if (lbl_TotalNet[i])
            {
                Helpers.ShowAsMoney(lbl_TotalNet[i], finance.totalNet, i);
            }
        }

        // Graph points are the day totals divided by 100, e.g. 2500 becomes 25.
        for (int i = 0; i < 7; i++)
        {
            if (graph_revenue)
                graph_revenue.values[i] = finance.totalIncome[i] / 100;
        }


        for (int i = 0; i < 7; i++)
        {
            if (graph_profit)
                graph_profit.values[i] = finance.totalNet[i] / 100;
        }




        // Week figures are read from index 0 of each finance week array.
        incomeWeek.GetComponent<Text>().text = Helpers.ToMoney(finance.incomeWeek[0]);
        expenceWeek.GetComponent<Text>().text = Helpers.ToMoney(finance.expencesWeek[0]);
        resultWeek.GetComponent<Text>().text = Helpers.ToMoney(finance.resultWeek[0]);




    }
}
