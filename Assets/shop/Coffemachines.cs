/*
 * Mirrors the coffee machine offers from this object's children into an array and passes it with
 * the company to the shop panel. Removing an offer destroys it if it is a child here, then
 * rebuilds both the array and the panel.
 */
using UnityEngine;

namespace shop
{
    public class Coffemachines : MonoBehaviour
    {
        public Coffeemachine[] coffeemachineOffers;
        public pnl_shop_coffeemachine pnl_shop;
        public Company company;

        private void Start()
        {
            updateArray();
            pnl_shop.updateData(this, company);
        }

        public void removeOffer(Coffeemachine coffeemachine)
        {
            if (coffeemachine.gameObject.transform.parent == transform)
            {
                // DestroyImmediate drops the child at once, so the rebuilt array no longer
                // includes it.
                DestroyImmediate(coffeemachine.gameObject);
            }

            updateArray();
            updatePanels();
        }

        private void updateArray()
        {
            int i;
            for (i = 0; i < coffeemachineOffers.Length; i++)
            {
                coffeemachineOffers[i] = null;
            }

            int childs = transform.childCount;
            // The array is reallocated to the current child count; a child without a Coffeemachine
            // leaves a null entry.
            coffeemachineOffers = new Coffeemachine[childs];
            for (i = 0; i < childs; i++)
            {
                coffeemachineOffers[i] = transform.GetChild(i).GetComponent<Coffeemachine>();
            }
        }

        private void updatePanels()
        {
            pnl_shop.updateData(this, company);
        }
    }
}
