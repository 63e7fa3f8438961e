/*
 * Builds the shop's kiosk list. updateData empties the rows container and adds one row per kiosk
 * offer, recording each row's script in pnls in the same order as shop.kiosksOffers.
 */
#region

using shop;
using UnityEngine;
using UnityEngine.UI;

#endregion

public class Pnl_shop_kiosk : MonoBehaviour
{
    public GameObject base_row;
    public GameObject rows;
    public shop.Kiosks shop;
    public pnl_baserow_kiosk[] pnls;

    // Start is called before the first frame update
    private void Start()
    {
        // The template is moved under this panel and hidden, which keeps it out of the rows
        // container that updateData empties.
        base_row.gameObject.transform.SetParent(gameObject.transform);
        base_row.SetActive(false);
    }

    public void updateData(shop.Kiosks shop, Company company)
    {
        for (var i = rows.transform.childCount - 1; i >= 0; --i)
        {
            Destroy(rows.transform.GetChild(i).gameObject);
        }

        // Reallocated on each call, so pnls[i] belongs to kiosksOffers[i]; an empty offers array
        // leaves it empty.
        pnls = new pnl_baserow_kiosk[shop.kiosksOffers.Length];
        var index = 0;
        foreach (Kiosk kiosk in shop.kiosksOffers)
        {
            var itemName = kiosk.name;
            var newObj = Instantiate(base_row, transform.position, transform.rotation);
            newObj.SetActive(true);
            newObj.transform.SetParent(rows.transform);
            // Scale is reset and anchoredPosition zeroed after reparenting, so rows don't keep the
            // scale or offset picked up from the world-space placement.
            newObj.transform.localScale = new Vector3(1, 1, 1);
            newObj.transform.name = itemName;
            newObj.GetComponent<pnl_baserow_kiosk>().kiosk = kiosk;
            var rect = newObj.GetComponent<RectTransform>();
            rect.anchoredPosition = new Vector2(0, 0);
            pnls[index] = newObj.GetComponent<pnl_baserow_kiosk>();
            index++;
        }
    }
}
