/*
 * Drives a day-night cycle for the 2D, 3D and ambient lights. FixedUpdate periodically resamples a
 * time value from the game clock, and Update turns that time into light angles and intensities
 * every frame.
 */
using UnityEngine;

public class lighting2d : MonoBehaviour
{
    public Light light2d, light3d, lightAmbient;

    public gametime gametime;

    public float Light2dRotationX = 0;
    public float Light2dRotationY = 0;

    public float Light3dRotationX = 0;
    public float Light3dRotationY = 0;

    //Time stuff
    public float x,y;

    //light update counter each 100 tics
    public int lightTime;
    public int interval = 100;
    public float time;
    
    //gupdating part
    void Start()
    {

    }

    void Update()
    {
        x = time / 300;
        y = (float)System.Math.Round(44 + x / 6, 1);

        Light3dRotationY = y;
        // The 2D light keeps a fixed offset from the 3D light: 225 degrees more in yaw and 150
        // degrees more in pitch.
        Light2dRotationY = y + 45 +180;

        Light3dRotationX = x;
        Light2dRotationX = x - 30 + 180;

        light3d.transform.eulerAngles = new Vector3(Light3dRotationX,Light3dRotationY,0);
        light2d.transform.eulerAngles = new Vector3(Light2dRotationX, Light2dRotationY, 0);

        lightAmbient.intensity = Mathf.Sin( (x + 40) / 80) * 0.3f;
        light3d.intensity = Mathf.Sin((x + 40) / 80) * 1.5f;
        light2d.intensity = Mathf.Sin((x + 40) / 40) * 2;

        // Mathf.Min caps this value at 1 from above only.
        RenderSettings.ambientIntensity = Mathf.Min( Mathf.Sin((x + 40) / 80) * 2, 1);
                
    }

    void FixedUpdate()
    {
        lightTime++;

        // Because the test is >, the time is refreshed every interval+1 fixed steps, which is 101
        // by default.
        if (lightTime > interval)
        {
            // Seconds since 06:00 on the game clock, negative before then. For 12:00:00 this gives
            // 21600, so Update computes x = 72 and y = 56.
            time = this.gametime.hour * 60 * 60 + this.gametime.minute * 60 + this.gametime.second - 60 * 60 * 6;
            lightTime = 0;
        }
    }
}
