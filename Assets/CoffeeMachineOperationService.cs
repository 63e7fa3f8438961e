/*
 * Registers a service action that returns a deferred call, which resets the machine's lastService
 * and stamps the current game tick.
 */
using UnityEngine;

public class CoffeemachineOperationService : CoffeemachineOperation
{
	void Start()
	{
		action = delegate (Coffeemachine coffeemachine)
		{
			System.Action func = (delegate ()
			{
				coffeemachine.lastService = 0;
				coffeemachine.lastUpdateTick = Game.gameGlobal.tick;
			});

			return func;
		};

		enabledRequirements.Add(new Requirement(delegate (Coffeemachine coffeemachine)
		{
			// Allowed only when the machine has no kiosk or its kiosk is closed.
			return !coffeemachine.kiosk || !coffeemachine.kiosk.open;
		}, "Can't service coffeemachine while kiosk working. Close kiosk or remove coffeemachine."));
	}

	void Update()
	{
		
	}
}
