/*
 * Shows the live state of one customer as a UI row. Update rewrites the type, the coffee desire,
 * the chosen, known and visible kiosks, the ordered recipe and the decision text every frame. It
 * also colours four stage strips: walk, compare, order and leave. The rows of kiosks being
 * compared are rebuilt from the hidden base_row template only when customer.lastKiosksUpdateTick
 * passes this row's copy.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pnl_baserow_customer : MonoBehaviour
{
	public Customer customer;
	public Text lbl_type;
	public Text lbl_name;
	public Text lbl_kioskChosen;
	public Text lbl_KiosksKnown;
	public Text lbl_KiosksVisible;
	public Text lbl_coffeeOrdered;
	public Text lbl_decisionResult;
	public Slider coffeeDesire;
	public GameObject rows;
	public GameObject base_row;

	public Image walk;
	public Image walk1;
	public Image walk2;
	public Image compare;
	public Image compare1;
	public Image compare2;
	public Image order;
	public Image order1;
	public Image order2;
	public Image leave;


	/// <summary>
	/// Starts at 0, so a customer tick of 0 never triggers a rebuild; the first rebuild needs a
	/// tick of at least 1.
	/// </summary>
	public int lastKiosksUpdateTick = 0;

	void Start()
	{
		// base_row is only a template; each clone is activated on its own in UpdateKioskRows.
		base_row.SetActive(false);
	}

	void Update()
	{
		if (customer != null)
		{
			lbl_type.text = customer.type.name;
			// The slider shows base desire plus bonus, e.g. 40 + 15 gives 55.
			coffeeDesire.value = customer.coffee.coffeeDesire + customer.coffee.coffeeDesireBonus;

			// When there is no chosen kiosk or lot, the label keeps its previous text.
			if (lbl_kioskChosen && customer.kioskChosen && customer.kioskChosen.Lot)
			{
				lbl_kioskChosen.text = customer.kioskChosen.Lot.title;
			}
			if (lbl_KiosksKnown)
			{
				// Cleared every frame and rebuilt, so the list doesn't grow; each kiosk with a lot
				// adds one "title: attraction" line for this customer's type.
				lbl_KiosksKnown.text = string.Empty;
                if (customer.kiosksKnown.Count > 0)
				{
					foreach (Kiosk k in customer.kiosksKnown)
					{
						if (k.Lot)
						{
							lbl_KiosksKnown.text += k.Lot.title + ": " + k.marketing.customerTypes.Find(x => x.baseCustomer == customer.type).Attraction.ToString() + "\r\n";
						}
					}
				}
			}
			if (lbl_KiosksVisible)
			{
				lbl_KiosksVisible.text = string.Empty;
				if (customer.kiosksVisible.Count > 0)
				{
					foreach (Kiosk k in customer.kiosksVisible)
					{
						if (k.Lot)
						{
							lbl_KiosksVisible.text += k.Lot.title + ": " + k.marketing.customerTypes.Find(x => x.baseCustomer == customer.type).Attraction.ToString() + "\r\n";
						}
					}
				}
			}

			if (customer.lastKiosksUpdateTick > lastKiosksUpdateTick)
			{
				lastKiosksUpdateTick = customer.lastKiosksUpdateTick;
				UpdateKioskRows();
			}

			if (lbl_coffeeOrdered)
			{
				if ((customer.coffee.wantedRecipe))
				{
					lbl_coffeeOrdered.text = (customer.coffee.wantedRecipe).name;
				}
				else
				{
					lbl_coffeeOrdered.text = "-";
				}
			}
			if (lbl_decisionResult)
			{
				lbl_decisionResult.text = customer.decisionResult;
			}

			// All strips are reset to grey every frame, and the later stages use darker shades;
			// then only the strips for the current state are coloured teal.
			walk.color = Color.grey;
			walk1.color = Color.grey;
			walk2.color = Color.grey;

			compare.color = new Color32(110, 110, 110, 255);
			compare1.color = new Color32(110, 110, 110, 255);
			compare2.color = new Color32(110, 110, 110, 255);

			order.color = new Color32(100, 100, 100, 255);
			order1.color = new Color32(100, 100, 100, 255);
			order2.color = new Color32(100, 100, 100, 255);

			leave.color = new Color32(90, 90, 90, 255);

			// The walk state is split by wantCoffee: without it the walk strip lights, and with it
			// the compare strip lights.
			if (customer.state == Customer.states.walk && !customer.wantCoffee) //первичное перемещение
			{
				walk.color = new Color32(97, 169, 157, 255);
				walk1.color = new Color32(97, 169, 157, 255);
				walk2.color = new Color32(97, 169, 157, 255);
			}

			if (customer.state == Customer.states.walk && customer.wantCoffee) //не первичное перемещение
			{
				compare.color = new Color32(97, 169, 157, 255);
				compare1.color = new Color32(97, 169, 157, 255);
				compare2.color = new Color32(97, 169, 157, 255);
			}

			// The stages from interest through queueing and brewing to satisfaction all light the
			// order strip.
			if (customer.state == Customer.states.interested ||
				customer.state == Customer.states.decision ||
				customer.state == Customer.states.moving_in_line ||
				customer.state == Customer.states.moving_to_line ||
				customer.state == Customer.states.wait_in_line ||
				customer.state == Customer.states.waiting_for_brew ||
				customer.state == Customer.states.satisfied)
			{
				order.color = new Color32(97, 169, 157, 255);
				order1.color = new Color32(97, 169, 157, 255);
				order2.color = new Color32(97, 169, 157, 255);
			}

			if (customer.state == Customer.states.go_away ||
				customer.state == Customer.states.go_away2)
			{
				leave.color = new Color32(97, 169, 157, 255);
			}
		}
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so childCount stays fixed during the loop and
	/// every old row is removed.
	/// </summary>
	void UpdateKioskRows()
	{

		for (int i = 0; i < rows.transform.childCount; i++)
		{
			Destroy(rows.transform.GetChild(i).gameObject);
		}

		foreach (Kiosk k in customer.kiosksToCompare)
		{
			string gName = k.name;
			GameObject newObj = Instantiate(base_row, this.transform.position, this.transform.rotation);
			newObj.SetActive(true);
			newObj.transform.SetParent(rows.transform);
			newObj.transform.name = gName;
			// SetParent keeps world scale by default, so local scale is reset to 1 to stop the
			// parent's scale from distorting the clone.
			newObj.transform.localScale = new Vector3(1, 1, 1);

			newObj.GetComponent<pnl_baserow_customerKiosk>().kiosk = k;
			newObj.GetComponent<pnl_baserow_customerKiosk>().baseCustomer = customer.type;
			// Called directly so the new row shows the kiosk data at once, not one frame later.
			newObj.GetComponent<pnl_baserow_customerKiosk>().Update();
		}
	}
}
