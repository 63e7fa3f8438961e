using UnityEngine;

public class KioskOperationBuyUrgent : KioskOperation
{
    // Start is called before the first frame update
    void Start()
    {
        action = delegate (Kiosk kiosk) {
            return delegate () {
                // Urgent buying is delegated to the kiosk's ingredients.
                kiosk.ingredients.buyUrgent();
            };
        };
        // Allowed only while the kiosk is closed.
        enabledRequirements.Add(new Requirement(delegate (Kiosk kiosk) { return kiosk.open==false; }, "Can't clear kiosk while its working. Close kiosk first."));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
