using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds scene references only; Start and Update do nothing.
/// </summary>
public class pnl_ingredients : MonoBehaviour
{
    public GameObject base_row;
    public Image to_open;
    public Text test;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
