/*
 * Builds a recipe's cost breakdown once, in Start. It sums the ingredient costs, and when the
 * kiosk has a coffee machine it adds the machine's per-cup wear and a combined total. Names and
 * money values go into two multi-line labels, and each name line lines up with its value line.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Facepunch.Steamworks;

public class Pnl_kiosk_recipes_details : MonoBehaviour
{
    public baseRecipe recipe;
    public Kiosk kiosk;

    public Text lbl_names;
    public Text lbl_amount;
    public Text lbl_value;
    public Text lbl_brewTime;
    public Text lbl_standardPrice;

    void Start()
    {

        if (recipe)
        {
            if (lbl_brewTime)
            {
                lbl_brewTime.text = recipe.brewTime.ToString();
            }
            
 



            string ingredientNew = string.Empty;
            string amountNew = string.Empty;
            string valueNew = string.Empty;

            int ingredientValue = 0;


            foreach (baseRecipe.recipeIngredient recipeIngridient in recipe.recipeIngredients)
            {
                // The cost is each ingredient's price1 times its amount. For example, 2 units at
                // 30 plus 1 unit at 50 gives 110.
                ingredientValue += recipeIngridient.baseIngredient.price1 * recipeIngridient.amount;
                
            }

            ingredientNew += "Ingredients: " + "\r\n";
            valueNew += Helpers.ToMoney(ingredientValue, 2) + "\r\n";

            // Without a coffee machine, only the ingredients line is shown.
            if (kiosk.coffeemachine)
            {
                ingredientNew += "Coffemachine wear:" + "\r\n";
                valueNew += Helpers.ToMoney(kiosk.coffeemachine.oneCupCost, 2) + "\r\n";

                ingredientNew += "Total costs:" + "\r\n";
                // The total is ingredient cost plus wear: 110 + 15 gives 125.
                valueNew += Helpers.ToMoney(ingredientValue + kiosk.coffeemachine.oneCupCost, 2) + "\r\n";

            }

            lbl_names.text = ingredientNew;
            lbl_amount.text = amountNew;
            lbl_value.text = valueNew;

            if (lbl_standardPrice)
            {
                // AsMoney returns the label it fills, which is stored back. The standard price is
                // shown with no decimals.
                lbl_standardPrice = Helpers.AsMoney(lbl_standardPrice, recipe.standartPrice, 0, string.Empty);
            }


        }
    }


    void Update()
    {

    }
}
