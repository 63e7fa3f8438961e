using UnityEngine;

/// <summary>
/// Base for one factor in how a customer rates a kiosk; Result returns a score change.
/// </summary>
public abstract class AttractionEffect : MonoBehaviour
{
    public string name;
    public string description;
    public string posName;
    public string negName;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public virtual int Result(Kiosk kiosk, KioskMarketing.KioskMarketingCustomerType customer)
    {
        return 0;
    }
}
