/*
 * Lists every kiosk of the global company as rows cloned from a template, with a three-way filter
 * and summary labels. Start wires the shop and help toggles and the three filter buttons. Update
 * rebuilds all rows through updateData whenever the Kiosks collection reports a newer tick than
 * the one last seen. updateVisibility then shows or hides those rows according to toShow.
 * kiosksPnls holds the row components from the latest rebuild, and it is the list the filter
 * walks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Panel with kiosks information and controls.
public class pnl_kiosks : MonoBehaviour
{
    /// <summary>
    /// Template row, hidden in Start and cloned once per kiosk.
    /// </summary>
    public GameObject base_row;
    public GameObject rows;
    public displayTypes toShow = displayTypes.all;
    public Vector3 basePos = new Vector3(-3000,0,0);
    Company company; // Company we're operating.
    Kiosks kiosks;
    public UIManagerScript UIManagerScript; // Reference to UIManager.
    public Image pnl_kiosk;
    public Button btn_shop;
    public GameObject shopPnl;
    public Button btn_help;
    public GameObject helpPnl;
    public Button btn_all;
    public Button btn_placed;
    public Button btn_free;
    public Text lbl_total; // Display of kiosks total.
    public Text lbl_used; // Display of kiosks used.
    public Text lbl_value; // Display of kiosks value.
    public Text lbl_rent; // Display of kiosks rent.
    /// <summary>
    /// Cleared and refilled by updateData; updateVisibility touches only the rows listed here.
    /// </summary>
    public List<pnl_baserow_kiosk> kiosksPnls = new List<pnl_baserow_kiosk>();
    public Text lbl_name;
    /// <summary>
    /// Starts at -1 so the first Update rebuilds as soon as the kiosks tick is zero or more.
    /// </summary>
    public int lastUpdateTick = -1;

    public enum displayTypes {
        all,
        placed,
        free
        }
// Use this for initialization
    void Start()
    {
        company = Company.companyGlobal;
        // Hidden so that only its clones, each activated in updateData, take part in the list.
        base_row.SetActive(false);
        kiosks = company.kiosks;

        if(shopPnl){shopPnl.SetActive(false);}
        if(helpPnl){helpPnl.SetActive(false);}

        if(btn_shop){
            btn_shop.onClick.AddListener(() => {
                shopPnl.SetActive(!shopPnl.activeSelf);
                });
        }
        if(btn_help){
            btn_help.onClick.AddListener(() => {
                helpPnl.SetActive(!helpPnl.activeSelf);
                });
        }

        // Each filter button sets toShow, paints itself white and the other two green
        // (148,219,126) to mark the current choice. It then reapplies the filter to the existing
        // rows without rebuilding them.
        if(btn_all){
            btn_all.onClick.AddListener(() => {
                toShow = displayTypes.all;
                btn_all.GetComponentInChildren<Image>().color = new Color32(255, 255, 255, 255);
                if(btn_placed){
                    btn_placed.GetComponentInChildren<Image>().color = new Color32(148,219,126,255);
                }
                if(btn_free){
                    btn_free.GetComponentInChildren<Image>().color = new Color32(148,219,126,255);
                }
                updateVisibility();

                });
        }
        if(btn_placed){
            btn_placed.onClick.AddListener(() => {
                toShow = displayTypes.placed;
                btn_placed.GetComponentInChildren<Image>().color = new Color32(255, 255, 255, 255);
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
                if(btn_placed){
                    btn_placed.GetComponentInChildren<Image>().color = new Color32(148,219,126,255);
                }            
                if(btn_all){
                    btn_all.GetComponentInChildren<Image>().color = new Color32(148,219,126,255);
                }
                updateVisibility();
                });
        }
    }

// Update is called once per frame.
        void Update()
        {
        // Comparing ticks avoids a rebuild every frame. Unity's bool conversion on kiosks also
        // skips the check while it is null or destroyed.
        if(kiosks && kiosks.lastUpdateTick > lastUpdateTick){
            updateData();
            }
        if(lbl_name){
            lbl_name.text = "- " + toShow.ToString();
        }
             
    }

    public void updateVisibility(){
        foreach(pnl_baserow_kiosk kiosk_pnl in kiosksPnls){
            // free shows kiosks at Locations.usable, placed shows those at Locations.street, and
            // all shows every row; a kiosk at any other location appears only under all.
            kiosk_pnl.gameObject.SetActive((toShow == displayTypes.free && kiosk_pnl.kiosk.location == ObjectBehaviour.Locations.usable)
            || (toShow == displayTypes.placed && kiosk_pnl.kiosk.location == ObjectBehaviour.Locations.street) 
             || toShow == displayTypes.all);
        }
    }

    public void updateData(){
        // The tick is stored before rebuilding, so the next Update does not trigger a second
        // rebuild for the same tick.
        lastUpdateTick = kiosks.lastUpdateTick;
        int children = rows.transform.childCount;
        // Destroy takes effect at the end of the frame, so indexing up to the count taken
        // beforehand still reaches every old child.
        for (int i = 0; i < children; ++i)
        {
            Destroy(rows.transform.GetChild(i).gameObject);
        }
        kiosksPnls.Clear();
        int totalValue = 0;
        foreach (Kiosk kiosk in kiosks.all)
        {
            string kioskName = kiosk.name;
            Kiosk kioskRef = kiosk;
            GameObject base_row_clone = Instantiate(base_row, transform.position, transform.rotation);
            base_row_clone.SetActive(true);
            base_row_clone.transform.SetParent(rows.transform);
            // SetParent keeps the world scale, which can leave the clone scaled by the parent, so
            // the local scale is reset to 1.
            base_row_clone.transform.localScale = new Vector3(1,1,1);
            base_row_clone.transform.name = kioskName;
            base_row_clone.GetComponent<pnl_baserow_kiosk>().kiosk = kiosk;
            kiosksPnls.Add(base_row_clone.GetComponent<pnl_baserow_kiosk>());
            // Market values are summed as ints, e.g. kiosks worth 5000 and 7500 give 12500 for
            // lbl_value.
            totalValue += kiosk.marketValue;
        }
        if (lbl_total) {
            // Total counts every kiosk, while used counts only kiosks.working.
            lbl_total.text = (kiosks.all.Count).ToString();
        }
        if (lbl_used) {
            lbl_used.text = (kiosks.working.Count).ToString();
        }
        if (lbl_value) {
        lbl_value = Helpers.AsMoney(lbl_value, totalValue, 0);
        }
        // updateData activated every clone, so the current filter has to be applied again.
        updateVisibility();
    }

}
