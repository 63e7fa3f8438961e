using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a shared cash total and a once-per-period timer.
/// </summary>
public class cash : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance changes the same amount.
    /// </summary>
    public static int cashAmount;

    public void changeCash(int change)
    {
        cashAmount += change;
    }

    public Text label_to_change;

    private float nextActionTime;
    public float period = 1f;
    private KioskFinance finance;

    // Use this for initialization
    void Start()
    {
        // Needs an object named "today" carrying KioskFinance in the scene.
        finance = GameObject.Find("today").GetComponent<KioskFinance>();
    }

    // Update is called once per frame
    void Update()
    {
        // Update variales when time to do so:
        if (Time.time > nextActionTime)
        {
            // Adding the period rather than resetting keeps the steps evenly spaced.
            nextActionTime += period;
            
        }

    }

}
