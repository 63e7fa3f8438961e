using UnityEngine;
using UnityEngine.UI;

public class pnl_source : MonoBehaviour
{
    /// <summary>
    /// Name of the source shown by this panel.
    /// </summary>
    public string sourceName;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
