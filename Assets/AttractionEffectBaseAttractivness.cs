using UnityEngine;

public class AttractionEffectBaseAttractivness : AttractionEffect
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Returns the kiosk type's baseBeauty as is; customer is not used and may be null.
    /// </summary>
    public override int Result(Kiosk kiosk, KioskMarketing.KioskMarketingCustomerType customer=null)
    {
        int effect = kiosk.BaseKiosk.baseBeauty;
        this.posName = "Kiosk attractivness";

        return effect;
    }
}
