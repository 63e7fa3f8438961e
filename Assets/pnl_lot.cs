/*
 * Shows a lot's place button and a progress slider while the lot's kiosk is being placed or
 * removed. The place button opens the usable-kiosks panel beside this one. Update watches the
 * kiosk's operation and timer each frame. The mounting and removing flags make the slider range
 * get set only once per operation, and they hide the slider again when the operation ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class pnl_lot : MonoBehaviour
{
    public Lot lot;
    public Button btn_place;
    public pnl_usable_kiosks pnlAvailableKiosks;
    UIManagerScript UIManager;
    Company company;
    public Slider action; // Display action.
    public bool mounting = false;
    public bool removing = false;


    // Start is called before the first frame update
    void Start()
    {
        company = Company.companyGlobal;
        UIManager = UIManagerScript.UIManagerGlobal;
        if(action){action.gameObject.SetActive(false);}

        btn_place.onClick.AddListener (() => {
            pnlAvailableKiosks.ShowPanel(transform);
        });
    }

    // Update is called once per frame
    void Update()
    {


        if(lot){
            if(lot.Kiosk != null){
                Kiosk kiosk = lot.Kiosk;
                if(kiosk.operation == Kiosk.Operations.placing){
                    if(!mounting){
                        mounting = true;
                        action.gameObject.SetActive(true);
                        // The range is fixed from the timer on the first frame of the operation:
                        // timerTotal 50 gives -50..0, and a later timerTotal of 20 puts the value
                        // at -20.
                        action.minValue = -1 * kiosk.timerTotal;
                        action.maxValue = 0;
                    }
                    action.value = -1 * kiosk.timerTotal;
                }
                if(kiosk.operation == Kiosk.Operations.removing){
                    if(!removing){
                        removing = true;
                        action.gameObject.SetActive(true);
                        action.minValue = -1 * kiosk.timerTotal;
                        action.maxValue = 0;
                    }
                    action.value = -1 * kiosk.timerTotal;
                }

                // Placing counts as finished once the kiosk is open, which hides the slider.
                if(kiosk.open && mounting){
                    mounting = false;
                    action.gameObject.SetActive(false);
                }
            }else if(lot.Kiosk == null && removing){
                removing = false;
                action.gameObject.SetActive(false);
            }
        }
    }
}
