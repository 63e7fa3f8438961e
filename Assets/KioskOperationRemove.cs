/*
 * Sets up an operation that detaches a kiosk from its lot. The lot becomes visible and clickable
 * again, goes back under the company lots holder and is marked usable. The kiosk is unlinked,
 * moved off screen, cleared of marketing opinion and dropped from the global kiosk list. It is
 * enabled only for a closed kiosk that has a lot.
 */
using System.Collections.Generic;
using UnityEngine;

public class KioskOperationRemove : KioskOperation
{
    // Start is called before the first frame update
    void Start()
    {
        action = delegate (Kiosk kiosk) {

            // Act returns this closure, and nothing changes until it is invoked. The lot is
            // fetched first, before both id links are reset to -1, and is used for every lot-side
            // step.
            return delegate () {
                Lot lot = kiosk.Lot;
                lot.gameObject.transform.GetComponent<SpriteRenderer>().enabled = true;
                lot.gameObject.transform.GetComponentInChildren<BoxCollider2D>().enabled = true;
                lot.gameObject.transform.SetParent(Game.gameGlobal.company.lots.holder.gameObject.transform);
                lot.location = ObjectBehaviour.Locations.usable;
                lot.kioskID = -1;
                kiosk.lotID = -1;
                kiosk.transform.position = new Vector3(-300,-1000,0);
                kiosk.location = ObjectBehaviour.Locations.usable;
                kiosk.marketing.ClearOpinion();
                lot.UpdateData();
                kiosk.UpdateData();
                Game.gameGlobal.allKiosks.Remove(kiosk);
                kiosk.task = null;
                Game.gameGlobal.company.kiosks.update();
                Game.gameGlobal.company.lots.update();
            };
        };
        enabledRequirements.Add(new Requirement(delegate (Kiosk kiosk) { return kiosk.open == false; }, "Can't remove kiosk while its working. Close kiosk first."));
        // kiosk.Lot is tested with Unity's object truth check, which is false for a null or
        // destroyed object.
        enabledRequirements.Add(new Requirement(delegate (Kiosk kiosk) { if (kiosk.Lot) return true; else return false; }, "Can't remove kiosk not placed on lot"));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
