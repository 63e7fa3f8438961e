/*
 * Scores a kiosk by its clearness. It returns negValue when clearness is below negCheck, posValue
 * when it is above posCheck, and 0 otherwise; the customer argument is not read.
 */
using UnityEngine;

public class AttractionEffectClearness : AttractionEffect
{
    public int posCheck;
    public int posValue;
    public int negCheck;
    public int negValue;
    // Use this for initialization
    void Start()
    {
        posName = "Shining clear";
        negName = "Dirty";
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override int Result(Kiosk kiosk, KioskMarketing.KioskMarketingCustomerType customer = null)
    {
        int r = 0;
        if (kiosk.clearness < negCheck) r = negValue;
        // This check runs second, so posValue wins if both ranges match.
        if (kiosk.clearness > posCheck) r = posValue;
        return r;
    }
}
