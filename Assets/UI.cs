/*
 * Builds an on-screen table of a kiosk's brew log for the current game day, one row per logged
 * sale. The hidden template row is cloned for each new entry, filled from the entry's fields, and
 * kept in rowsPnls, whose count is used as the number of entries already shown. Each frame only
 * entries beyond that count are added, and once today's log is empty while rows remain, all rows
 * are destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BrewLog : MonoBehaviour
{
    public GameObject base_row;
    public GameObject rows;
    public List<BrewLogRow> rowsPnls;
    private Company company;
    private Game game;
    public Kiosk kiosk;
    // Start is called before the first frame update
    void Start()
    {
        // game must be set before the Update calls below, since Update indexes the log by
        // game.gametime.day.
        game = Game.gameGlobal;
        company = Company.companyGlobal;

        base_row.SetActive(false);
        // Each Update call appends every entry not yet shown, so later passes of this loop add
        // nothing new.
        for (int l = rowsPnls.Count; l < kiosk.brewLog.Length; l++)
        {
            this.Update();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (kiosk)
        {
            // Starts at the number of rows already shown, so only newer entries are read, in log
            // order.
            int index = rowsPnls.Count;


            while (rowsPnls.Count < kiosk.brewLog[game.gametime.day].logEntry.Count)
            {
                BrewLogEntry entry = kiosk.brewLog[game.gametime.day].logEntry[index];
                index = index + 1;

                GameObject row;
                BrewLogRow brewLogRow;
                row = Instantiate(base_row, this.transform.position, this.transform.rotation);
                row.SetActive(true);
                row.transform.SetParent(rows.transform);
                // index was just incremented, so the row is placed at position count+1 among the
                // children of rows.
                row.transform.SetSiblingIndex(index);
                row.transform.localScale = new Vector3(1f, 1f, 1f);

                brewLogRow = row.GetComponent<BrewLogRow>();

                brewLogRow.lbl_time.text = Helpers.ToHourMin(entry.time);
                brewLogRow.lbl_recipeName.text = entry.recipe.name;
                brewLogRow.lbl_price = Helpers.AsMoney(row.GetComponent<BrewLogRow>().lbl_price, entry.price, 2, "");
                // The customer type label is filled only for entries with marketingLogged set;
                // otherwise it keeps the template's text.
                if (entry.marketingLogged)
                {
                    brewLogRow.lbl_customerType.text = entry.customer.name;
                }
                brewLogRow.lbl_taste.text = entry.taste.ToString();
                // Positive values get a "+" sign; e.g. 3 shows "+3" in green, -2 shows "-2" in
                // red, and 0 shows "0" in green.
                brewLogRow.lbl_service.text = (entry.serviceEffect > 0 ? "+" : "") + entry.serviceEffect.ToString();
                brewLogRow.lbl_service.color = entry.serviceEffect < 0 ? Color.red : Color.green;
                brewLogRow.lbl_clearness.text = (entry.clearnessEffect > 0 ? "+" : "") + entry.clearnessEffect.ToString();
                brewLogRow.lbl_clearness.color = entry.clearnessEffect < 0 ? Color.red : Color.green;
                brewLogRow.lbl_satisfaction.text = entry.satisfaction.ToString();
                // Opinion values -1, 0, 1 and 2 map to faces; any other value leaves the
                // template's text and color.
                if (entry.opinion == -1)
                {
                    brewLogRow.lbl_opinion.text = ":(";
                    brewLogRow.lbl_opinion.color = Color.red;
                }
                if (entry.opinion == 0)
                {
                    brewLogRow.lbl_opinion.text = ":|";
                    brewLogRow.lbl_opinion.color = Color.yellow;
                }
                if (entry.opinion == 1)
                {
                    brewLogRow.lbl_opinion.text = ":)";
                    brewLogRow.lbl_opinion.color = Color.green;
                }
                if (entry.opinion == 2)
                {
                    brewLogRow.lbl_opinion.text = ":))";
                    brewLogRow.lbl_opinion.color = Color.green;
                }
                // A zero or negative drink or snack price is shown as "-".
                if (entry.drinkPrice > 0)
                {
                    brewLogRow.lbl_drink = Helpers.AsMoney(brewLogRow.lbl_drink, entry.drinkPrice, 2, "");
                }
                else
                {
                    brewLogRow.lbl_drink.text = "-";
                }
                if (entry.snackPrice > 0)
                {
                    brewLogRow.lbl_snack = Helpers.AsMoney(brewLogRow.lbl_snack, entry.snackPrice, 2, "");
                }
                else
                {
                    brewLogRow.lbl_snack.text = "-";
                }
                brewLogRow.lbl_income = Helpers.AsMoney(brewLogRow.lbl_income, entry.total, 2, "");

                rowsPnls.Add(brewLogRow);
            };
            // An empty log alongside existing rows means the day's log has been cleared, so the
            // old rows are destroyed and rowsPnls reset.
            if (rowsPnls.Count > 0 && kiosk.brewLog[game.gametime.day].logEntry.Count == 0)
            {
                foreach (BrewLogRow row in rowsPnls)
                {
                    Destroy(row.gameObject);
                }
                rowsPnls.Clear();
            }
        }
    }
}

/// <summary>
/// Holds the Text labels of one brew log row, which BrewLog fills for each entry.
/// </summary>
public class BrewLogRow : MonoBehaviour
{
    public Text lbl_time;
    public Text lbl_recipeName;
    public Text lbl_taste;
    public Text lbl_service;
    public Text lbl_clearness;
    public Text lbl_price;
    public Text lbl_drink;
    public Text lbl_snack;
    public Text lbl_income;
    public Text lbl_satisfaction;
    public Text lbl_customerType;
    public Text lbl_opinion;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
