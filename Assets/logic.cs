/*
 * setSpeed changes the global game speed through Time.timeScale.
 */
using UnityEngine;

public class logic : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public void setSpeed(float new_speed)
    {
        Time.timeScale = new_speed;
    }
}
