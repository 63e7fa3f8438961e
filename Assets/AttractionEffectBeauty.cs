using UnityEngine;

public class AttractionEffectBeauty : AttractionEffect
{
    public int koeff;
    // Start is called before the first frame update
    void Start()
    {
        this.posName = "Beautiful kiosk";
        this.negName = "Ugly kiosk";
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override int Result(Kiosk kiosk, KioskMarketing.KioskMarketingCustomerType customer=null)
    {
        // koeff is a percentage and the cast truncates: beauty 79 with koeff 25 gives 19.
        return (int)(kiosk.beauty * (this.koeff / 100f));
    }
}
