using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel binding a barista worker to a kiosk.
/// </summary>
public class Pnl_kiosk_barista : MonoBehaviour
{
    public Worker barista;
    public Kiosk kiosk;
    public UIManagerScript UIManagerScript;
    public Company company;

    // Start is called before the first frame update
    void Start()
    {
        company = Company.companyGlobal;
    }
}
