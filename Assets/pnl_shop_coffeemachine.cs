/*
 * Lists the coffee machines a shop offers, one row per machine cloned from a hidden template, and
 * keeps the row components in pnls in offer order. Each updateData call discards the existing rows
 * and builds them again from the given shop.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI; // need to include this
using UnityEngine.EventSystems;

public class pnl_shop_coffeemachine : MonoBehaviour  {
    public GameObject base_row;
    public GameObject rows; //parent object


    public shop.Coffemachines shop;

    public pnl_baserow_coffeemachine[] pnls;

    // Use this for initialization
    void Start()
    {
        // Moves the template out of rows, whose children updateData destroys, so the template
        // survives every rebuild.
        base_row.gameObject.transform.SetParent(gameObject.transform);
        base_row.SetActive(false);
    }

    public void updateData(shop.Coffemachines shop, Company company)
    {
        //destroy old rows
        int rowCount = rows.transform.childCount;
        for (int i = 0; i < rowCount; i++)
        {
            Destroy(rows.transform.GetChild(i).gameObject);
        }

        // pnls is recreated on each call, sized to the offer count, and index rowNum matches the
        // machine's position in the offers.
        pnls = new pnl_baserow_coffeemachine[shop.coffeemachineOffers.GetLength(0)];

        int rowNum=0;
        foreach (Coffeemachine coffeemachineRow in shop.coffeemachineOffers)
        {
            string name = coffeemachineRow.name;

            GameObject rowInstance = Instantiate(base_row, transform.position, transform.rotation);
            rowInstance.SetActive(true);
            rowInstance.transform.SetParent(rows.transform);
            rowInstance.transform.localScale = new Vector3(1, 1, 1);

            rowInstance.transform.name = name;
            

            rowInstance.GetComponent<pnl_baserow_coffeemachine>().coffeemachine = coffeemachineRow;

            rowInstance.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            
            pnls[rowNum] = rowInstance.GetComponent<pnl_baserow_coffeemachine>();
            rowNum++;


        }
    }
}
