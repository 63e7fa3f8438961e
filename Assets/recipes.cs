/*
 * Holds the kiosk's recipes, each with a sales count, income and price. At start each entry's name
 * is copied from its base recipe, and change_price adds a signed amount to the price.
 */
using UnityEngine;
using UnityEngine.UI;

public class recipes : MonoBehaviour
{
    [System.Serializable]
    public class kioskRecipe
    {
        public string name;
        public baseRecipe baseRecipe;
        public int sold;
        public float income;
        public float price;
        public void change_price(float change)
        {
            price += change;
        }
    }

    public kioskRecipe[] kioskRecipes;

    void Start()
    {
        foreach (kioskRecipe kioksRecipe in kioskRecipes)
        {
            kioksRecipe.name = kioksRecipe.baseRecipe.name;
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
