/*
 * Keeps the company's lots in two lists: all, holding every lot parented under holder, and
 * working, rebuilt by update() to contain only lots whose location is street. Start fills all from
 * the holder's children before filtering, and LoadAll replaces them with lots saved under
 * index-numbered keys by SaveAll. Buying and renting reparent a lot under holder, mark it usable,
 * book its cost and drop it from the shop's offers. Selling and ending a rent move it back under
 * the shop object and out of all.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Lots : MonoBehaviour
{
    public List<Lot> all;
    public List<Lot> working;

    public int maxId;
    public GameObject holder;

    public int lastUpdateTick;
    public ShopLots shop;

    private Company company;
    private Game game;
    public GameObject prefab;

    // Start is called before the first frame update
    void Start()
    {
        game = Game.gameGlobal;
        company = Company.companyGlobal;
        foreach (Kiosk k in company.kiosks.all)
        {

        }
        updateFromHolder();
        update();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Rebuilds working from scratch, so it must run again after any change to all or to a lot's
    /// location.
    /// </summary>
    public void update()
    {
        working.Clear();
        foreach (Lot l in all)
        {
            if (l.location == ObjectBehaviour.Locations.street)
            {
                working.Add(l);
            }
        }
        lastUpdateTick = game.tick;
    }

    public void LoadAll()
    {
        var childs = holder.transform.childCount;
        for (var i = childs - 1; i >= 0; i--)
        {
            Destroy(holder.transform.GetChild(i).gameObject);
        }
        all.Clear();
        int l = game.savegameFile.Load<int>("lotsCount");
        for (int i = 0; i < l; i++)
        {
            LoadPrefab(i);
        }
        update();
    }

    private void LoadPrefab(int id)
    {
        GameObject prev = Instantiate(prefab);
        game.savegameFile.LoadInto<Lot>("Lot" + id, prev.GetComponent<Lot>());
        game.savegameFile.LoadInto<Transform>("LotTransform" + id, prev.transform);
        // SetParent keeps the world position by default, so the loaded local position is read
        // first and restored afterwards to make it relative to holder.
        Vector3 pos = prev.transform.localPosition;
        prev.transform.SetParent(holder.transform);
        prev.transform.localPosition = pos;
        // Start is called directly so the lot is set up right away rather than on Unity's next
        // frame.
        prev.GetComponent<Lot>().Start();
        all.Add(prev.GetComponent<Lot>());
    }
    public void SaveAll()
    {
        game.savegameFile.Save<int>("lotsCount", all.Count);
        // Keys use contiguous indices 0 to Count-1, matching the range LoadAll reads back from
        // lotsCount.
        for (int i = 0; i < all.Count; i++)
        {
            SaveLot(all[i].GetComponent<Lot>(), i);
        }
    }

    private void SaveLot(Lot lot, int id)
    {
        game.savegameFile.Save<Lot>("Lot" + id, lot);
        game.savegameFile.Save<Transform>("LotTransform" + id, lot.transform);
    }

    private void updateFromHolder()
    {
        all.Clear();
        foreach (Lot l in holder.transform.GetComponentsInChildren<Lot>())
        {
            all.Add(l);
        }
    }

    public void buy(Lot lot)
    {
        lot.gameObject.transform.SetParent(holder.transform);
        lot.owned = true;
        lot.location = ObjectBehaviour.Locations.usable;
        lot.lastUpdateTick = Game.gameGlobal.tick;
        lot.updateSprite();
        lastUpdateTick = Game.gameGlobal.tick;
        company.finance.AddCashOut(lot.marketValue, CashOutTypes.PurchaseAssets);
        all.Add(lot);
        update();
        shop.removeOffer(lot);
    }

    public void rent(Lot lot)
    {
        lot.gameObject.transform.SetParent(holder.transform);
        lot.owned = false;
        lot.location = ObjectBehaviour.Locations.usable;
        lot.lastUpdateTick = Game.gameGlobal.tick;
        lot.updateSprite();
        // Three times the rent price is charged up front, booked both as an expense and as cash
        // out; a rent price of 50 books 150 in each.
        company.office.AddExpence(lot.rentPrice * 3, ExpenceTypes.Other);
        company.finance.AddCashOut(lot.rentPrice * 3, CashOutTypes.Operations);
        all.Add(lot);
        update();
        shop.removeOffer(lot);
    }

    public void stopRent(Lot lot)
    {
        lot.gameObject.transform.SetParent(shop.gameObject.transform);
        lot.location = ObjectBehaviour.Locations.shop;
        lastUpdateTick = Game.gameGlobal.tick;
        update();
        lot.lastUpdateTick = Game.gameGlobal.tick;
        lot.updateSprite();
        all.Remove(lot);
        shop.updateArray();
        shop.updatePanels();
    }

    public void sell(Lot lot)
    {
        lot.gameObject.transform.SetParent(shop.gameObject.transform);
        // Tax is 20% truncated to an int: a market value of 1000 gives 200 tax and 800 booked as
        // income.
        int tax = (int)(lot.marketValue * 0.20f);
        lot.location = ObjectBehaviour.Locations.shop;
        int profit = lot.marketValue - tax;
        company.finance.AddIncome(profit, ProfitTypes.ActiveSell);
        company.office.AddExpence(tax, ExpenceTypes.Other);
        lastUpdateTick = Game.gameGlobal.tick;
        update();
        lot.lastUpdateTick = Game.gameGlobal.tick;
        lot.updateSprite();
        all.Remove(lot);
        shop.updateArray();
        shop.updatePanels();
    }

    public void StartInvestigate(Lot lot)
    {
        Task newTask = new GameObject("Task").AddComponent<Task>();
        // Investigate is handed to the task as a callback rather than called here, so the flag is
        // not set when the task starts.
        newTask.InintiateTask(lot, () => Investigate(lot), 600, "Investigate lot");
        lot.task = newTask;
        company.office.SpendBusiness(10);
        company.office.StartTask(newTask);
    }

    public void Investigate(Lot lot)
    {
        lot.investigated = true;
        lot.lastUpdateTick = Game.gameGlobal.tick;
    }
}
