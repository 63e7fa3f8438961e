using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BaseEquipment : MonoBehaviour
{
    public Sprite icon;
    /// <summary>
    /// This field hides UnityEngine.Object.name; reading name through an Object or MonoBehaviour
    /// reference returns the GameObject name.
    /// </summary>
    public string name;
    public int dayCosts;
    public int mountCost;
    public int mountPoints;
    public int mountTime;
    public int visibility; // points applyed to recognition coefficient
    public int orderTime; // min time for order to deliver
    public int deliveryTime; // time to deliver and set up
    public int ergonomy; // points to task performance
    public int id;
    public int minTier;

    public List<AttractivnessEffect> attractivnessEffects;

    /// <summary>
    /// Serializable so the per-customer list can be edited in the Inspector.
    /// </summary>
    [System.Serializable]
    public class AttractivnessEffect
    {
        public baseCustomer baseCustomer;
        public int effect;

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
