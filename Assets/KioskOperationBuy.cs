using UnityEngine;

public class KioskOperationBuy : KioskOperation
{
    // Start is called before the first frame update
    void Start()
    {
        action = delegate (Kiosk kiosk) {

            return delegate () {
                // Bought as from the shop: a clone of the offer with an id of its own, the standard
                // recipes and stock, paid at the shop price.
                Game.gameGlobal.company.kiosks.buy(kiosk);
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
