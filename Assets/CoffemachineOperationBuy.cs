using UnityEngine;

public class CoffemachineOperationBuy : CoffeemachineOperation
{
	void Start()
	{
		action = delegate (Coffeemachine coffeemachine)
		{
			System.Action func = (delegate ()
			{
				// Bought as from the shop: a clone or the used machine itself, registered, with an id
				// of its own, paid at its market value.
				Game.gameGlobal.company.coffeemachines.buy(coffeemachine);
            });

			return func;
		};

		enabledRequirements.Add(new Requirement(delegate (Coffeemachine coffeemachine)
		{
			// Buying is enabled only while the machine is still in the shop.
			return coffeemachine.location == Coffeemachine.Locations.shop;
		}, "Can't buy owned coffeemachine."));
	}

	void Update()
	{
		
	}
}
