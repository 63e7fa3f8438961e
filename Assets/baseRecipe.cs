/*
 * Defines one recipe as data: the ingredients and amounts it uses, the equipment it needs, its
 * brew time, standard price and minimum barista level.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class baseRecipe : MonoBehaviour
{
    [Serializable]
    public class recipeIngredient
    {
        public baseIngredient baseIngredient;
        public int amount;
    }

    public int brewTime;
    public int id;
    public recipeIngredient[] recipeIngredients;

    public BaseEquipment[] equipment;
    public int standartPrice;

    /// <summary>
    /// Created inline so entries can be added without a null check.
    /// </summary>
    public List<BrewLogEntry> brewLog = new List<BrewLogEntry>();
    public int minBaristaLvl;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
