using UnityEngine;

public class AttractionEffectRecognition : AttractionEffect
{
    public int posCheck; // check for more than posCheck% recognition - positive effect
    public int posValue; // value

    public int posCheck2; // same as posCheck, for more effect.
    public int posValue2; // value for 2st dimension

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override int Result(Kiosk kiosk, KioskMarketing.KioskMarketingCustomerType customer=null)
    {
        int effect = 0;

        // customer must not be null here. The share is in percent: 30 recognised out of 200 gives
        // 15.
        if (((float)customer.recognitionAmount / customer.baseCustomer.amount) * 100 > this.posCheck) {
            effect = this.posValue;
            posName = "Popular";
        }

        // Checked after the first test, so when both pass, the second value and name win.
        if (((float)customer.recognitionAmount / customer.baseCustomer.amount) * 100 > this.posCheck2)
        {
            effect = this.posValue2;
            posName = "Extra popular";
        }

        return effect;
    }
}
