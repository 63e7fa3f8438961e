/*
 * Keeps the list of lots offered for sale or rent, rebuilt from the Lot components on this
 * object's children, and passes it with the company to the shop panel. Saving writes a count plus
 * each offer's Lot and Transform under indexed keys. Loading clears the children and rebuilds one
 * prefab per saved index from those same keys.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class ShopLots : MonoBehaviour
{
    public List<Lot> lotsOffers;
    public pnl_shop_lots pnl_shop;
    public Lots usable_lots;
    private Game game;
    private Company company;

    public GameObject prefab;

    private void Start()
    {
        game = Game.gameGlobal;
        company = game.company;
        updateArray();
        pnl_shop.updateData(this, company);
    }

    public void removeOffer(Lot lot)
    {
        if (lot.gameObject.transform.parent == transform)
        {
            // DestroyImmediate, unlike Destroy, removes the child now, so the rebuild below no
            // longer counts it.
            DestroyImmediate(lot.gameObject);
        }
        else
        {
            usable_lots.update();
        }

        updateArray();
        updatePanels();
    }

    public void updateArray()
    {
        lotsOffers.Clear();
        int childs = transform.childCount;
        for (int i = 0; i < childs; i++)
        {
            Lot st = transform.GetChild(i).GetComponent<Lot>();
            if (st.forSale || st.forRent)
            {
                lotsOffers.Add(st);
            }
        }
    }

    public void updatePanels()
    {
        pnl_shop.updateData(this, company);
    }

    public void SaveAll()
    {
        game.savegameFile.Save<int>("ShopLotsCount", lotsOffers.Count);
        for (int i = 0; i < lotsOffers.Count; i++)
        {
            SaveLot(lotsOffers[i].GetComponent<Lot>(), i);
        }
    }

    private void SaveLot(Lot lot, int id)
    {
        game.savegameFile.Save<Lot>("ShopLot" + id, lot);
        game.savegameFile.Save<Transform>("ShopLotTransform" + id, lot.transform);
    }

    public void LoadAll()
    {
        // Destroy waits until the frame ends, so the child indices stay valid during this loop.
        // The old children still exist afterwards, which is why loaded lots are added to the list
        // directly rather than through updateArray.
        for (int i = transform.childCount, n = 0; n < i; n++)
        {
            Destroy(transform.GetChild(n).gameObject);
        }

        lotsOffers.Clear();
        int count = game.savegameFile.Load<int>("ShopLotsCount");
        for (int i = 0; i < count; i++)
        {
            LoadPrefab(i);
        }

        updatePanels();
    }

    private void LoadPrefab(int id)
    {
        GameObject thisPrefab = Instantiate(prefab);
        game.savegameFile.LoadInto<Lot>("ShopLot" + id, thisPrefab.GetComponent<Lot>());
        game.savegameFile.LoadInto<Transform>("ShopLotTransform" + id, thisPrefab.transform);
        // Before parenting, localPosition holds the saved value. Restoring it after SetParent
        // keeps it relative to this shop instead of preserving the world position.
        Vector3 tempPosition = thisPrefab.transform.localPosition;
        thisPrefab.transform.SetParent(transform);
        thisPrefab.transform.localPosition = tempPosition;
        thisPrefab.GetComponent<Lot>().Start();
        lotsOffers.Add(thisPrefab.GetComponent<Lot>());
    }
}
