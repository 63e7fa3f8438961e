/*
 * Plots a customer type's opinions as weighted dots on a Graph, with taste on the x axis and price
 * on the y axis. Update redraws from the customer's brew log whenever the customer's tick moves
 * past the last one drawn, and lastUpdateTick starts at -1 so the first tick always draws.
 * drawRand instead fills the graph with 5000 random samples scored by Customer.Opinion.
 */
using UnityEngine;
using UnityEngine.UI;

#region

#endregion

public class Pnl_marketing_customer_details : MonoBehaviour
{
    public Graph graph;

    public baseCustomer baseCustomer;
    public float koeff;
    public int koeffP;
    public int koeffQ;
    private float oldKoeff;
    private int oldKoeffP;
    private int oldKoeffQ;

    public int lastUpdateTick = -1;

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        if (baseCustomer.lastUpdateTick > lastUpdateTick)
        {
            draw();
            lastUpdateTick = baseCustomer.lastUpdateTick;
        }
    }

    public void drawRand()
    {
        graph.dots.Clear();
        for (var i = 1; i <= 5000; i++)
        {
            // Unity's integer Random.Range excludes its upper bound, so taste is 1–99 and priceDif
            // is −100–99, giving a price argument of 0–199. Example: taste 40 and priceDif −20
            // call Opinion(…, 40, 80) and plot a dot at (80, 40).
            var taste = Random.Range(1, 100);
            var priceDif = Random.Range(-100, 100);

            var koeffPr = Customer.Opinion(baseCustomer, taste, priceDif + 100);

            Graph.Dot dot = new Graph.Dot();
            dot.x = taste * 2;
            dot.y = (priceDif + 100) / 2;
            dot.weight = koeffPr;
            graph.dots.Add(dot);
        }
    }

    private void draw()
    {
        // The graph is cleared first, so each new tick draws the logged history once.
        graph.dots.Clear();
        foreach (BrewLogEntry brewlogitem in baseCustomer.brewLog)
        {
            // Only entries flagged as marketing-logged are plotted; x uses the same doubling of
            // taste as drawRand.
            if (brewlogitem.marketingLogged)
            {
                Graph.Dot dot = new Graph.Dot();
                dot.x = brewlogitem.taste * 2;
                dot.y = brewlogitem.priceDiff / 2;
                dot.weight = brewlogitem.opinion;
                graph.dots.Add(dot);
            }
        }
    }
}
