/*
 * Describes one customer type as a UI row. Start copies the type's clearness, service and taste
 * thresholds into sliders and its effect percentages into labels. Update redraws the graph from
 * the type's brew log whenever the type's lastUpdateTick advances. drawRand instead fills the
 * graph with 5000 random samples scored by Customer.Opinion.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pnl_baserow_customerType : MonoBehaviour
{
	public Graph graph;
	public baseCustomer baseCustomer;
	public Text lbl_name;
	public Text lbl_maxLineLenght;
	public Slider sldr_clearness_refuse;
	public Slider sldr_clearness_bad;
	public Slider sldr_clearness_normal;
	public Text lbl_clearnessEffect;
	public Slider sldr_sevice_bad;
	public Slider sldr_sevice_normal;
	public Text lbl_serviceEffect;
	public Text lbl_service_norm;
	public Text lbl_service_bad;
	public Text lbl_service_good;

	public Slider sldr_taste_bad;
	public Slider sldr_taste_normal;
	public Text lbl_tasteEffect;

	/// <summary>
	/// Starts at -1 so the first Update draws for any tick of 0 or more.
	/// </summary>
	public int lastUpdateTick = -1;
	
	void Start()
	{
		if (lbl_name)
		{
			lbl_name.text = baseCustomer.name;
		}
		if (lbl_maxLineLenght)
		{
			lbl_maxLineLenght.text = baseCustomer.lineLeght.max.ToString();
		}
		if (sldr_clearness_refuse)
		{
			// The three clearness sliders hold the bad, normal and good thresholds, in that order.
			sldr_clearness_refuse.value = baseCustomer.clearness.bad;
		}
		if (sldr_clearness_bad)
		{
			sldr_clearness_bad.value = baseCustomer.clearness.normal;
		}
		if (sldr_clearness_normal)
		{
			sldr_clearness_normal.value = baseCustomer.clearness.good;

		}
		if (sldr_sevice_bad)
		{
			sldr_sevice_bad.value = baseCustomer.service.normal;
		}
		if (sldr_sevice_normal)
		{
			sldr_sevice_normal.value = baseCustomer.service.good;
		}
		if (sldr_taste_bad)
		{
			sldr_taste_bad.value = baseCustomer.taste.normal;
		}
		if (sldr_taste_normal)
		{
			sldr_taste_normal.value = baseCustomer.taste.good;
		}
		if (lbl_clearnessEffect)
		{
			// Rich text joins the three effects with grey slashes, e.g. -10, 0 and 15 give
			// "-10%/0%/15%".
			lbl_clearnessEffect.text = baseCustomer.clearness.badEffect.ToString() + "%<color=grey>/</color>" +
				baseCustomer.clearness.normalEffect.ToString() + "%<color=grey>/</color>" +
				baseCustomer.clearness.goodEffect.ToString() + "%";
		}
		if (lbl_serviceEffect)
		{
			lbl_serviceEffect.text = baseCustomer.service.badEffect.ToString() + "%<color=grey>/</color>" +
				baseCustomer.service.normalEffect.ToString() + "%<color=grey>/</color>" +
				baseCustomer.service.goodEffect.ToString() + "%";
		}
		if (lbl_service_norm)
		{
			// A "+" is put in front of the normal and good values only; the bad value shows its
			// own sign.
			lbl_service_norm.text = "+" + baseCustomer.service.normalEffect.ToString();
		}
		if (lbl_service_bad)
		{
			lbl_service_bad.text = baseCustomer.service.badEffect.ToString();
		}
		if (lbl_service_good)
		{
			lbl_service_good.text = "+" + baseCustomer.service.goodEffect.ToString();
		}
		if (lbl_tasteEffect)
		{
			lbl_tasteEffect.text = baseCustomer.taste.badEffect.ToString() + "%<color=grey>/</color>" +
				baseCustomer.taste.normalEffect.ToString() + "%<color=grey>/</color>" +
				baseCustomer.taste.goodEffect.ToString() + "%";
		}
	}

	void Update()
	{
		if (this.baseCustomer != null)
		{
			if (this.baseCustomer.lastUpdateTick > lastUpdateTick)
			{
				draw();
				lastUpdateTick = this.baseCustomer.lastUpdateTick;
			}
		}
	}

	/// <summary>
	/// Random.Range with ints excludes the maximum, so priceDiff is 1–99 and sat is -100–99. For
	/// priceDiff 30 and sat -20, Opinion gets 80 and the dot lands at x 60, y 40.
	/// </summary>
	public void drawRand()
	{
		graph.dots.Clear();
		for (int i = 1; i <= 5000; i++)
		{
			int priceDiff = UnityEngine.Random.Range(1, 100);
			int sat = UnityEngine.Random.Range(-100, 100);
			int opinion = Customer.Opinion(this.baseCustomer, priceDiff, sat + 100);
			Graph.Dot nDot = new Graph.Dot();
			nDot.x = priceDiff * 2;
			nDot.y = (sat + 100) / 2;
			nDot.weight = opinion;
			graph.dots.Add(nDot);
		}
	}

	void draw()
	{
		// The graph is cleared first, so each redraw draws the log once.
		graph.dots.Clear();
		// Only entries flagged marketingLogged become dots, and each dot is weighted by its logged
		// opinion.
		foreach (BrewLogEntry br in baseCustomer.brewLog)
		{
			if (br.marketingLogged)
			{
				Graph.Dot nDot = new Graph.Dot();
				nDot.x = br.satisfaction * 2;
				nDot.y = br.priceDiff / 2;
				nDot.weight = br.opinion;
				graph.dots.Add(nDot);
			}
		}
	}
}
