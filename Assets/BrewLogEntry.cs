/*
 * A serializable record of a single sale, holding its kiosk, customer, barista, recipe, the price
 * figures, the clearness, service and taste scores with their effects, and the resulting
 * satisfaction and opinion. It is plain data with no logic of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class BrewLogEntry
{
    public Kiosk kiosk;
    public baseCustomer customer;
    public Worker barista;

    public baseRecipe recipe;

    public int price;
    public int priceDiff;
    public int drinkPrice;
    public int snackPrice;

    public int total;

    public int clearness;
    public int service;
    public int taste;

    public int clearnessEffect;
    public int serviceEffect;
    public int tasteEffect;

    public int satisfaction;
    public int opinion;
    public int time;

    public bool marketingLogged;

    /// <summary>
    /// Leaves every field at its default: null references, zero integers and false.
    /// </summary>
    public BrewLogEntry() { }

    /// <summary>
    /// Copies each argument into the field of the same name, with nothing checked or derived. The
    /// parameter order differs from the field order, since time comes first, so callers must pass
    /// arguments positionally in this order.
    /// </summary>
    public BrewLogEntry(int time, Kiosk kiosk, baseCustomer customer, Worker barista, baseRecipe recipe, int price, int priceDiff, int drinkPrice, int snackPrice, int total, int clearness, int service, int taste,
        int clearnessEffect, int serviceEffect, int tasteEffect, int satisfaction, int opinion, bool marketingLogged)
    {
        this.time = time;
        this.kiosk = kiosk;
        this.customer = customer;
        this.barista = barista;
        this.recipe = recipe;
        this.price = price;
        this.priceDiff = priceDiff;
        this.drinkPrice = drinkPrice;
        this.snackPrice = snackPrice;
        this.total = total;
        this.clearness = clearness;
        this.service = service;
        this.taste = taste;
        this.clearnessEffect = clearnessEffect;
        this.serviceEffect = serviceEffect;
        this.tasteEffect = tasteEffect;
        this.satisfaction = satisfaction;
        this.opinion = opinion;
        this.marketingLogged = marketingLogged;
    }

    void Start()
    {
        
    }

    void Update()
    {
       
    }
}
