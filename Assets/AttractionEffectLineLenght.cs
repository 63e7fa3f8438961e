/*
 * Scores a kiosk by the length of its line. It returns negValue when the line is longer than
 * negCheck, posValue when it is shorter than posCheck, and 0 otherwise; the customer is not read.
 */
using UnityEngine;

public class AttractionEffectLineLenght : AttractionEffect
{
    public int posCheck;
    public int posValue;
    public int negCheck;
    public int negValue;
    // Use this for initialization
    void Start()
    {
        posName = "Short line";
        negName = "Long line";
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override int Result(Kiosk kiosk, KioskMarketing.KioskMarketingCustomerType customer = null)
    {
        int r = 0;
        if (kiosk.lineLenght > negCheck) r = negValue;
        // This check runs second, so posValue wins if both ranges match.
        if (kiosk.lineLenght < posCheck) r = posValue;
        return r;
    }
}
