/*
 * Lists a recipe's ingredients in three columns: names, amounts and costs. Rows are joined with
 * "\r\n", so line n of each label belongs to the same ingredient, and a final line gives the total
 * cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pnl_baserow_recipe : MonoBehaviour
{
	public baseRecipe recipe;
	public Text lbl_name;
	public Text lbl_names;
	public Text lbl_amount;
	public Text lbl_value;
	public Text lbl_brewTime;
	public Text lbl_standardPrice;
	// Use this for initialization
	void Start()
	{
		if (recipe)
		{
			// lbl_name, lbl_names, lbl_amount and lbl_value are used without checks, so they must
			// be assigned whenever recipe is set.
			lbl_name.text = recipe.name;
			if (lbl_brewTime)
			{
				lbl_brewTime.text = (recipe.brewTime).ToString();
			}
			string names = string.Empty;
			string amounts = string.Empty;
			string vals = string.Empty;
			int total = 0;
			foreach (baseRecipe.recipeIngredient r in recipe.recipeIngredients)
			{
				names += r.baseIngredient.name + "\r\n";
				amounts += "x" + r.amount + "\r\n";
				vals += Helpers.ToMoney(r.baseIngredient.price1 * r.amount, 2) + "\r\n";
				// The total is the sum of price1 × amount, e.g. 2 × 15 + 1 × 40 = 70. Only the
				// names and values columns get a total line.
				total += r.baseIngredient.price1 * r.amount;
			}
			names += "Total ingredients: \r\n";
			vals += Helpers.ToMoney(total, 2);

			lbl_names.text = names;
			lbl_amount.text = amounts;
			lbl_value.text = vals;

			if (lbl_standardPrice)
			{
				lbl_standardPrice = Helpers.AsMoney(lbl_standardPrice, recipe.standartPrice, 0);
			}
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
}
