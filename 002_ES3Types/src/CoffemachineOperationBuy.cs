using UnityEngine;

public class CoffemachineOperationBuy : CoffeemachineOperation
{
	void Start()
	{
		action = delegate (Coffeemachine coffeemachine)
		{
			System.Action func = (delegate ()
			{
				// A new shop machine is cloned so the offer stays listed; a used one moves itself
				// and its offer is removed.
				if (!coffeemachine.used)
				{
                    GameObject newMachine = Object.Instantiate(coffeemachine.gameObject);
                    
					newMachine.gameObject.transform.SetParent(Game.gameGlobal.company.coffeemachines.usableHolder.gameObject.transform);
					newMachine.GetComponent<Coffeemachine>().location = Coffeemachine.Locations.usable;
					newMachine.GetComponent<Coffeemachine>().lastUpdateTick = Game.gameGlobal.tick;
				}
				else
				{
					coffeemachine.gameObject.transform.SetParent(Game.gameGlobal.company.coffeemachines.usableHolder.gameObject.transform);
					coffeemachine.location = Coffeemachine.Locations.usable;
					coffeemachine.investigated = true;
					coffeemachine.lastUpdateTick = Game.gameGlobal.tick;
                    Game.gameGlobal.coffemachineShop.removeOffer(coffeemachine);
                }

                // The shop price is charged in both branches, and the machine list is refreshed
                // last, after the move.
                Game.gameGlobal.company.finance.AddCashOut(coffeemachine.shopPrice, CashOutTypes.PurchaseAssets);
                Game.gameGlobal.company.coffeemachines.update();
            });

			return func;
		};

		enabledRequirements.Add(new Requirement(delegate (Coffeemachine coffeemachine)
		{
			// Buying is enabled only while the machine is still in the shop.
			return coffeemachine.location != Coffeemachine.Locations.shop;
		}, "Can't buy owned coffeemachine."));
	}

	void Update()
	{
		
	}
}
