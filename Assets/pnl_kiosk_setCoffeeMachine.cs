using UnityEngine;
using UnityEngine.UI;

public class pnl_kiosk_setCoffeeMachine : MonoBehaviour
{
    public Image pnlAvailableCoffeemachines;
    public pnl_baserow_kiosk pnl_kiosk;
    

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void openPnl(){
        // Places the picker 235 units to the right of this button before it is re-parented under
        // it.
        pnlAvailableCoffeemachines.rectTransform.anchoredPosition = transform.position + new Vector3(235,0,0);
        pnlAvailableCoffeemachines.enabled = true;
        // The picker needs the target kiosk before it is shown so it knows where a selection
        // should go.
        pnlAvailableCoffeemachines.GetComponent<pnl_usable_coffeemachines>().kiosk = pnl_kiosk.kiosk;
        pnlAvailableCoffeemachines.transform.SetParent(transform);
    }
}
