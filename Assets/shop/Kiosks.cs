/*
 * Keeps kiosksOffers equal to the Kiosk components of this object's direct children, in child
 * order, and passes them to the shop panel. update rebuilds the list and stamps the tick without
 * refreshing the panel. removeOffer destroys an offer that belongs to this shop, then rebuilds the
 * list and refreshes the panel.
 */
using UnityEngine;

namespace shop {
    public class Kiosks : MonoBehaviour
    {
        public Kiosk[] kiosksOffers;
        public Pnl_shop_kiosk pnl_shop;
        public Company company;
        public GameObject usableHolder; // when buy, move kiosk under this


        public int lastUpdateTick;

        // Start is called before the first frame update
        void Start()
        {
            updateArray();
            pnl_shop.updateData(this, company);
        }
        public void update() {
            lastUpdateTick = company.game.tick;
            updateArray();
        }
        public void removeOffer(Kiosk kiosk) {
            if(kiosk.gameObject.transform.parent == transform) {
                // DestroyImmediate detaches the child at once, so the childCount read in
                // updateArray no longer counts it.
                DestroyImmediate(kiosk.gameObject);
            }
            updateArray();
            updatePanels();
        }

        // update kiosks list
        private void updateArray() {
            // clear null list
            for(var i = 0; i < kiosksOffers.Length; i++) {
                kiosksOffers[i] = null;
            }

            // update kiosks list
            var count = transform.childCount;
            kiosksOffers = new Kiosk[count];
            for (var i = 0; i < count; i++) {
                // A child without a Kiosk component gives a null entry.
                kiosksOffers[i] = transform.GetChild(i).GetComponent<Kiosk>();
            }
        }

        private void updatePanels() {
            pnl_shop.updateData(this, company);
        }
    }
}
