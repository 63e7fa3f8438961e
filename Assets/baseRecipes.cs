using UnityEngine;

/// <summary>
/// Holds the list of all recipes.
/// </summary>
public class baseRecipes : MonoBehaviour
{
    public baseRecipe[] recipes;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
