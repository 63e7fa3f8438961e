/*
 * Holds an inspector-assigned array of baseCustomer entries; nothing else.
 */
using UnityEngine;

public class BaseCustomers : MonoBehaviour
{
    public baseCustomer[] customers;

    void Start()
    {

    }

    void Update()
    {

    }
}
