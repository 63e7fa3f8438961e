using UnityEngine;

public class AttractionEffectNewKiosk : AttractionEffect
{
    public int daysKioskIsNew; // days to the kiosk is new
    public int posValue; // positive effect for newness

    // Start is called before the first frame update
    void Start()
    {
        this.posName = "New kiosk in area";
    }
    public override int Result(Kiosk kiosk, KioskMarketing.KioskMarketingCustomerType customer=null)
    {
        int effect = 0;

        // The window is inclusive: at daysFromStart 10 with daysKioskIsNew 3, any dayPlaced of 7
        // or later counts as new.
        if (kiosk.dayPlaced >= Game.gameGlobal.gametime.daysFromStart - this.daysKioskIsNew)
        {
            effect = this.posValue;
        }

        return effect;
    }
}
