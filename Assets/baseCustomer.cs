/*
 * Holds the settings of one customer group: its favorite recipes, routes, thresholds for
 * clearness, service and taste, min/max ranges for line length, service time and price, and the
 * attraction effects that apply to it. It also keeps a log of brews and the tick of the last
 * entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class baseCustomer : MonoBehaviour
{
    public string name;
    public int id;
    public int amount;
    public int kioskForgetTicks;
    public int forgetInDay;
    public baseRecipe[] favoriteRecipes;
    public int[] recognition;
    public int[] estimation;
    public int[] sold;
    public GameObject[] routes;
    public float koeff;
    public int koeffP;
    public int koeffQ;
    public int badRes;
    public int goodRes;
    public int excellentRes;
    public float x;
    public float y;
    public int amountK;
    public int coffeeConsumption;
    public Texture2D tex;
    public Color32[] pix;
    public int weekendBonus;
    public bool serviceMoreImportant;

    /// <summary>
    /// Serializable so its thresholds can be set in the Inspector as part of the customer.
    /// </summary>
    [System.Serializable]
    public class Factor
    {
        public int refuse;
        public int bad;
        public int normal;
        public int good;

        public int badEffect;
        public int normalEffect;
        public int goodEffect;
    }
    [System.Serializable]
    public class MinMax
    {
        public int min;
        public int max;
        public Imoprtance imoprtance;
    }

    public Factor clearness;
    public Factor service;
    public Factor taste;

    public MinMax lineLeght;
    public MinMax serviceTime;
    public MinMax price;

    public List<BrewLogEntry> brewLog;

    public int lastUpdateTick;

    

    public List<AttractionEffect> effects;

    // Use this for initialization
    void Start()
    {
        // GetPixels32 needs a readable texture; the pixels are copied once here so later code can
        // index pix instead of going back to the texture.
        pix = tex.GetPixels32();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void AddLogEntry(BrewLogEntry logEntry)
    {
        brewLog.Add(logEntry);
        // Each new entry stamps the current tick, so readers can tell when the log last changed.
        lastUpdateTick = Game.gameGlobal.tick;
    }
}
