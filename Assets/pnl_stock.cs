using UnityEngine;
using UnityEngine.UI;

public class pnl_stock : MonoBehaviour
{
    /// <summary>
    /// Stock object this panel displays, with a status label and an image.
    /// </summary>
    public GameObject stock;
    public Text status;
    public RawImage img;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
