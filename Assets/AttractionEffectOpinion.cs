/*
 * Scores a customer's opinion against two positive and two negative thresholds. Unlike the other
 * effects, the customer is always dereferenced, so it must be passed in.
 */
using UnityEngine;

public class AttractionEffectOpinion : AttractionEffect
{
    public int posCheck;
    public int posValue;
    public int posCheck2;
    public int posValue2;
    public int negCheck;
    public int negValue;
    public int negCheck2;
    public int negValue2;
    // Use this for initialization
    void Start()
    {
        posName = "Good opinion";
        negName = "Bad opinion";
    }
    public override int Result(Kiosk kiosk, KioskMarketing.KioskMarketingCustomerType customer)
    {
        int r = 0;
        // Each later match overwrites r, so the last true check wins. For example, with posCheck
        // 10 and posCheck2 50, an opinion of 60 gives posValue2, and an opinion of 30 gives
        // posValue.
        if (customer.opinion > posCheck) r = posValue;
        if (customer.opinion > posCheck2) r = posValue2;
        if (customer.opinion < negCheck) r = negValue;
        if (customer.opinion < negCheck2) r = negValue2;
        return r;
    }
}
