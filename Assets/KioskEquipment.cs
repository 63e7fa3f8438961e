/*
 * Tracks equipment placed in the parent kiosk as a list of entries, each holding a BaseEquipment
 * and its id. Start finds the Kiosk and sets capacity from its size. Add and Remove change the
 * list, stamp lastUpdateTick with the game tick and keep placed equal to the list count.
 */
using System.Collections.Generic;
using UnityEngine;

public class KioskEquipment : ObjectBehaviour
{
    public int maxAmount;
    public List<Equipment> all;
    public int lastUpdateTick;
    public int placed;

    Kiosk kiosk;

    [System.Serializable]
    public class Equipment
    {
        public BaseEquipment baseEquipment;
        public int baseEquipmentID;

        public Equipment(BaseEquipment baseEquipment) {
            this.baseEquipment = baseEquipment;
            this.baseEquipmentID = baseEquipment.id;
        }
        public Equipment() {

        }
    }
    // Start is called before the first frame update
    void Start()
    {
        kiosk = GetComponentInParent<Kiosk>();
        // Size S gives 4 and size M gives 6. For any other size, maxAmount keeps its assigned
        // value.
        if (kiosk.BaseKiosk.size == Sizes.S) maxAmount = 4;
        if (kiosk.BaseKiosk.size == Sizes.M) maxAmount = 6;
        placed = all.Count;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Add(BaseEquipment equipment) {
        lastUpdateTick = Game.gameGlobal.tick;
        all.Add(new Equipment(equipment));
        placed = all.Count;
    }
    public void Remove(BaseEquipment equipment) {
        lastUpdateTick = Game.gameGlobal.tick;
        int i = -1;
        // Matches by reference and takes only the first equal entry. The removal waits until after
        // the loop, because changing a list inside foreach throws. With no match, the list is
        // unchanged but the tick is still stamped.
        foreach(Equipment e in all) {
            if(e.baseEquipment==equipment) {
                i = all.IndexOf(e);
                break;
            }
        }
        if(i!=-1)
            all.RemoveAt(i);
        placed = all.Count;
    }
}
