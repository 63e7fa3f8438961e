/*
 * Records a name, the Time.time at construction and an interval, all readable through getters. A
 * caller can test expiry as Time.time > getStartTime() + getInterval().
 */
using UnityEngine;

public class timer
{
    public string name;
    private float startTime;
    
    private float interval;

    public timer(string name, float interval)
    {
        this.name = name;
        this.startTime = Time.time;
        this.interval = interval;
    }
    
    public float getInterval()
    {
        return this.interval;
    }
    
    public float getStartTime()
    {
        return this.startTime;
    }
    
    
    void Start()
    {
        
    }

    void Update()
    {
        Debug.Log("dsa");
        if (Time.time > this.startTime + this.interval)
        {
            Debug.Log(("ds"));
        }
        
        
    }
}
