/*
 * Fills a recipe's name label and its ingredient list once, in Start. Each ingredient takes one
 * line made of the amount, "x" and the ingredient name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Facepunch.Steamworks;

public class Pnl_recipe : MonoBehaviour
{
    public baseRecipe baseRecipe;

    public Text lbl_name;
    public Text lbl_ingredients;
    
    void Start()
    {
        if (baseRecipe)
        {

            

            if (lbl_name)
            {
                lbl_name.text = baseRecipe.name;
            }

            if (lbl_ingredients)
            {
                string ingredients = string.Empty;
                foreach (baseRecipe.recipeIngredient x in baseRecipe.recipeIngredients)
                {
                    // An amount of 2 of an ingredient named Milk gives the line "2xMilk".
                    ingredients += x.amount + "x" + x.baseIngredient.name + "\r\n";
                }

                lbl_ingredients.text = ingredients;
            }
        }
    }
    
    void Update()
    {
        
    }
}
