using UnityEngine;

public class KioskOperationClear : KioskOperation
{
    // Start is called before the first frame update
    void Start()
    {
        action = delegate (Kiosk kiosk) {
            return delegate () {
                // 100 is full clearness.
                kiosk.clearness = 100;
                // The tick marks that the kiosk's state changed.
                kiosk.lastUpdateTick = Game.gameGlobal.company.game.tick;
            };
        };
        // Allowed only while the kiosk is closed.
        enabledRequirements.Add(new Requirement(delegate (Kiosk kiosk) { return kiosk.open == false; }, "Can't clear kiosk while its working. Close kiosk first."));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
