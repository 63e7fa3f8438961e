/*
 * Holds one unit of work: its name, its total and remaining work, the object it belongs to and an
 * action for when it finishes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Facepunch.Steamworks;

public class Task : MonoBehaviour
{
    public string name;
    public int workTotal;
    public int workLeft;

    public MonoBehaviour obj;

    public Action finishAction;

    public bool active;

    void Start()
    {
        
    }

    void Update()
    {
        
    }


    public void InintiateTask(MonoBehaviour obj, Action finishAction, int workAmount, string name)
    {
        this.name = name;
        this.workTotal = workAmount;
        // Remaining work starts equal to the total. active is not set here.
        this.workLeft = workAmount;
        this.obj = obj;
        this.finishAction = finishAction;
    }
}
