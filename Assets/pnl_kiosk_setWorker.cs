using UnityEngine;
using UnityEngine.UI;

public class pnl_kiosk_setWorker : MonoBehaviour
{
    public Image pnlUsableWorkers;
    public pnl_kiosk pnl_kiosk;
    

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void openPnl(){
        // Offsets the worker picker 235 units to the right of this button.
        pnlUsableWorkers.rectTransform.anchoredPosition = transform.position + new Vector3(235,0,0);
        pnlUsableWorkers.enabled = true;
        // Hands the kiosk to the picker so the chosen worker is assigned to it.
        pnlUsableWorkers.GetComponent<pnl_usable_workers>().kiosk = pnl_kiosk.kiosk;
        pnlUsableWorkers.transform.SetParent(transform);
    }
}
