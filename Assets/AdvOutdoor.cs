using UnityEngine;

/// <summary>
/// An outdoor advert spot on the street. Once a kiosk is placed on it, customers within Visibility
/// of its attraction zone see that kiosk and may learn about it; the kiosk pays DayPrice every day
/// (KioskMarketing.NextDay). The pass and learn counters are kept per weekday and cleared each week.
/// </summary>
public class AdvOutdoor : ObjectBehaviour
{
    [SerializeField] private Kiosk kiosk;
    public Kiosk Kiosk { get { return kiosk; } }
    public int DayPrice;
    public int PlacePrice;
    public int visibility;
    public int Visibility { get { return visibility; } }
    public int[] customersPass = new int[7];
    public int[] customersLearn = new int[7];
    public bool zoneToggle;
    public GameObject attractionZone;
    public int lastUpdateTick;

    /// <summary>
    /// Links the kiosk without any charge; used when a saved advert is linked again on load.
    /// </summary>
    public void SetKiosk(Kiosk kiosk)
    {
        this.kiosk = kiosk;
        lastUpdateTick = Game.gameGlobal.tick;
    }

    /// <summary>
    /// Places the player's kiosk with this id on the spot and pays PlacePrice once.
    /// </summary>
    public void SetKiosk(int kioskID)
    {
        SetKiosk(Company.companyGlobal.kiosks.all.Find(x => x.id == kioskID));
        if (kiosk)
        {
            kiosk.finance.Expence(PlacePrice, ExpenceTypes.Marketing);
            Company.companyGlobal.finance.AddCashOut(PlacePrice, CashOutTypes.Marketing);
        }
    }

    public void RemoveKiosk()
    {
        if (kiosk)
        {
            kiosk.marketing.RemoveAdv(kiosk.marketing.AdvOutdoor.Find(x => x.adv == this));
        }
        kiosk = null;
        lastUpdateTick = Game.gameGlobal.tick;
    }

    public void nextWeek()
    {
        customersPass = new int[7];
        customersLearn = new int[7];
    }
}
