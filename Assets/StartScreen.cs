/*
 * Shows a splash image and fades it out by counting devTime down by 2 each frame, so its speed
 * depends on frame rate.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class StartScreen : MonoBehaviour
{
    public Image developerBG, developerLogo;
    public int devTime;

    void Start()
    {
        developerBG.gameObject.SetActive(true);

        // Inside the editor the splash is cut to a single frame.
        if (Application.isEditor)
        {
            devTime = 2;
        }
    }


    void Update()
    {
        if(devTime > 0)
        {
            devTime -= 2;

            // Alpha changes only below 100. Starting from 150, the image stays as set for 25
            // frames, then fades.
            if (devTime < 100)
            {
                developerBG.color = new Color(1, 1, 1, devTime / 100f);
                developerLogo.color = new Color(1, 1, 1, devTime / 100f);
            }

            // Only the background object is deactivated. The logo keeps its last alpha.
            if(devTime <= 0)
            {
                developerBG.gameObject.SetActive(false);
            }
        }
    }

}
