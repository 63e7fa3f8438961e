using UnityEngine;

public class KioskOperationBuy : KioskOperation
{
    // Start is called before the first frame update
    void Start()
    {
        action = delegate (Kiosk kiosk) {

            return delegate () {
                // Reparenting out of the shop must happen before removeOffer, which only destroys
                // kiosks still under the shop.
                kiosk.gameObject.transform.SetParent(Game.gameGlobal.company.kiosks.holder.gameObject.transform);
                kiosk.location = ObjectBehaviour.Locations.usable;
                kiosk.lastUpdateTick = Game.gameGlobal.tick;
                Game.gameGlobal.kiosksShop.removeOffer(kiosk);
                // The shop price is recorded as a purchase-assets outflow.
                Game.gameGlobal.company.finance.AddCashOut(kiosk.shopPrice, CashOutTypes.PurchaseAssets);
                Game.gameGlobal.company.kiosks.all.Add(kiosk);
                Game.gameGlobal.company.kiosks.update();
            };
        };
        // Requirement passes only while the kiosk is in the shop.
        enabledRequirements.Add(new Requirement(delegate (Kiosk kiosk) { return kiosk.location == ObjectBehaviour.Locations.shop; }, "Can't buy kiosk you."));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
