/*
 * Draws the cleaning and brewing progress bars over a kiosk, reading the kiosk's state every
 * frame. It also shows a broken-machine marker and a closed marker.
 */
using UnityEngine;

public class barBrew : MonoBehaviour
{
    public Kiosk kiosk;

    public float startpos;
    public GameObject brew;
    public GameObject clear;
    public GameObject bar;
    public GameObject clearBar;
    public GameObject openBar;
    public GameObject brokenCoffeemachine;
    public Vector3 offset;
    public TextMesh coffeeName;
    public TextMesh operationName;
    public TextMesh timeLeft;
    public float koeff;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Hidden first so it stays off when the kiosk has no coffee machine.
        brokenCoffeemachine.SetActive(false);
        if (kiosk.coffeemachine) brokenCoffeemachine.SetActive(kiosk.coffeemachine.state == Coffeemachine.States.broken);
        clear.SetActive(false);
        if(openBar) openBar.SetActive(!kiosk.open);
        if (kiosk.barista)
        {
            if (kiosk.barista.operation == "clear")
            {
                if (kiosk.clearness < 100)
                {
                    clear.SetActive(true);
                    float cutoff = 1 - kiosk.clearness / 100;

                    clearBar.transform.GetComponent<SpriteRenderer>().material.SetFloat("_Cutoff", cutoff);
                    // The color checks run in order and each later one overwrites the last, so the
                    // lowest matching threshold wins: clearness 15 ends red, 45 ends yellow.
                    if (kiosk.clearness <= 100) clearBar.transform.GetComponent<SpriteRenderer>().material.SetColor("_Color", Color.green);
                    if (kiosk.clearness < 60) clearBar.transform.GetComponent<SpriteRenderer>().material.SetColor("_Color", Color.yellow);
                    if (kiosk.clearness < 20) clearBar.transform.GetComponent<SpriteRenderer>().material.SetColor("_Color", Color.red);
                }
            }
            else
            {
                clear.SetActive(false);
            }
        }


        if (kiosk.timerTotal > 0)
        {
            // koeff is captured only when the bar first appears, as one percent of the starting
            // timer.
            if (!brew.activeSelf)
            {
                brew.SetActive(true);
                coffeeName.text = kiosk.brewRecipe.name;
                koeff = kiosk.timerTotal / 100f;
            }
            operationName.text = kiosk.operation.ToString();
            timeLeft.text = kiosk.timerTotal.ToString("F0");

            // For example, a timer that starts at 50 gives koeff 0.5. At 25 left, 25 / 0.5 / 100 =
            // 0.5, so the cutoff is 0.5, and it rises from 0 toward 1 as the timer runs down.
            float cutoff = 1 - (kiosk.timerTotal / koeff) / 100;
            if (cutoff < 0) cutoff = 0;
            bar.transform.GetComponent<SpriteRenderer>().material.SetFloat("_Cutoff", cutoff);
        }
        else
        {
            brew.SetActive(false);
        }
    }
}
