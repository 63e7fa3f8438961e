/*
 * Lists the global company's lots as rows cloned from a template, with a three-way filter and
 * totals for the lot count, used lots, owned value and daily rent. The lots collection is assigned
 * from outside. Update rebuilds all rows via updateData only when the collection's lastUpdateTick
 * has advanced. updateVisibility applies toShow to the rows in lotsPnls, and the filter buttons
 * change toShow and recolor themselves without rebuilding.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Panel with list of lots.
public class pnl_lots : MonoBehaviour
{
    public GameObject base_row;
    public GameObject rows;
    public displayTypes toShow = displayTypes.all;
    Company company; // Company we're operating.
    public Lots lots;
    public UIManagerScript UIManagerScript;
    public Image pnl_base_lot;
    public Button btn_shop;
    public GameObject shopPnl;
    public Button btn_help;
    public GameObject helpPnl;
    public Button btn_all;
    public Button btn_occupied;
    public Button btn_free;
    public Text lbl_total; // Display of lots total.
    public Text lbl_used; // Display of lots used.
    public Text lbl_value; // Display of owned lots value.
    public Text lbl_rent; // Display of rented lots rent.
    /// <summary>
    /// Row components from the latest rebuild; the filter walks only these.
    /// </summary>
    public List<pnl_baserow_lot> lotsPnls = new List<pnl_baserow_lot>();
    public Text lbl_name;
    /// <summary>
    /// Starts at -1 so the first Update with lots set rebuilds as soon as the lots tick is zero or
    /// more.
    /// </summary>
    public int lastUpdateTick = -1;

    public enum displayTypes {
        all,
        occupied,
        free
        }

    // Use this for initialization
    void Start ()
    {
        company = Company.companyGlobal;
        base_row.SetActive(false);

        if(helpPnl){helpPnl.SetActive(false);}
        if(btn_help){
            btn_help.onClick.AddListener(() => {
                helpPnl.SetActive(!helpPnl.activeSelf);
                });
        }

        // The selected button turns white and the other two green (148,219,126), then the current
        // rows are filtered again.
        if(btn_all){
            btn_all.onClick.AddListener(() => {
                toShow = displayTypes.all;
                btn_all.GetComponentInChildren<Image>().color = new Color32(255, 255, 255, 255);
                if(btn_occupied){
                    btn_occupied.GetComponentInChildren<Image>().color = new Color32(148,219,126,255);
                }
                if(btn_free){
                    btn_free.GetComponentInChildren<Image>().color = new Color32(148,219,126,255);
                }
                updateVisibility();

                });
        }
        if(btn_occupied){
            btn_occupied.onClick.AddListener(() => {
                toShow = displayTypes.occupied;
                btn_occupied.GetComponentInChildren<Image>().color = new Color32(255, 255, 255, 255);
                if(btn_all){
                    btn_all.GetComponentInChildren<Image>().color = new Color32(148,219,126,255);
                }
                if(btn_free){
                    btn_free.GetComponentInChildren<Image>().color = new Color32(148,219,126,255);
                }
                updateVisibility();

                });
        }
        if(btn_free){
            btn_free.onClick.AddListener(() => {
                toShow = displayTypes.free;
                btn_free.GetComponentInChildren<Image>().color = new Color32(255, 255, 255, 255);
                if(btn_occupied){
                    btn_occupied.GetComponentInChildren<Image>().color = new Color32(148,219,126,255);
                }            
                if(btn_all){
                    btn_all.GetComponentInChildren<Image>().color = new Color32(148,219,126,255);
                }
                updateVisibility();
                });
        }
    }

    // Update is called once per frame
    void Update ()
    {

        // Unity's bool conversion skips this while lots is unassigned or destroyed. The tick is
        // recorded here after the rebuild, so calling updateData on its own does not advance it.
        if(lots && lots.lastUpdateTick > lastUpdateTick){
            updateData ();
            lastUpdateTick = lots.lastUpdateTick;
        }
        if(lbl_name){
            lbl_name.text = "- " + toShow.ToString();
        }
       
    }


    public void updateVisibility(){
        foreach(pnl_baserow_lot lot_pnl in lotsPnls){
            // occupied means Locations.street and free means Locations.usable; lots at any other
            // location appear only under all.
            lot_pnl.gameObject.SetActive((toShow == displayTypes.free && lot_pnl.lot.location == ObjectBehaviour.Locations.usable)
            || (toShow == displayTypes.occupied && lot_pnl.lot.location == ObjectBehaviour.Locations.street) 
            || toShow == displayTypes.all);
        }
    }

    public void updateData(){
        int children = rows.transform.childCount;
        // Destroy takes effect at the end of the frame, so indexing up to the earlier count still
        // reaches every old child.
        for (int i = 0; i < children; ++i)
        {
            Destroy(rows.transform.GetChild(i).gameObject);
        }
        int totalValue = 0;
        int totalRent = 0;
        lotsPnls.Clear();
        foreach (Lot lot in lots.all)
        {
            string lotName = lot.name;
            Lot lotRef = lot;
            // Passing rows as the parent to Instantiate places the clone there directly, so no
            // separate SetParent or scale reset is needed.
            GameObject base_row_clone = Instantiate(base_row, transform.position, transform.rotation, rows.transform);
            base_row_clone.SetActive(true);
            base_row_clone.transform.name = lotName;
            base_row_clone.GetComponent<pnl_baserow_lot>().lot = lot;
            // Owned lots add to the total value and other lots add to the daily rent, e.g. an
            // owned lot worth 20000 and a rented one at 300 give 20000 and 300.
            if (lot.owned){
                totalValue += lot.marketValue;
            }else{
                totalRent += lot.rentPrice;
            }
            lotsPnls.Add(base_row_clone.GetComponent<pnl_baserow_lot>());
        }
        if (lbl_total) {
            lbl_total.text = (lots.all.Count).ToString();
        }
        if (lbl_used) {
            lbl_used.text = (lots.working.Count).ToString();
        }
        if (lbl_value) {
            // Helpers.AsMoney returns a Text, which is stored back into the label field.
            lbl_value = Helpers.AsMoney(lbl_value, totalValue, 0);
        }
        if (lbl_rent) {
            lbl_rent = Helpers.AsMoney(lbl_rent, totalRent, 0);
            // The "/day" suffix is appended after the money formatting.
            lbl_rent.text = lbl_rent.text + "/day";
        }
        // Every clone was activated during the rebuild, so the filter must be applied again.
        updateVisibility();
    }
}
