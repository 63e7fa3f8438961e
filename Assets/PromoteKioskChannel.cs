using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An advertising channel for kiosk campaigns; the name is the object name. dayEffect is the
/// percent chance that a contact with that customer type succeeds.
/// </summary>
public class PromoteKioskChannel : MonoBehaviour
{
    public int id;
    public string description;
    public List<CustomerEffect> customerEffects;

    [System.Serializable]
    public class CustomerEffect
    {
        public baseCustomer baseCustomer;
        public int dayEffect;
    }
}
