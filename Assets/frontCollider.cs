/*
 * Stops and restarts customers in a queue. Each customer has a front trigger: when it touches the
 * back collider of the customer ahead, the first customer waits, and when that contact ends it
 * moves on. The script sits on a child of the customer, and that customer's parent must be named
 * "line" for either rule to apply.
 */
using UnityEngine;

public class frontCollider : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "backCollider")
        {
            // Both customers must be in the line, so contact with passers-by does not stop a
            // queued customer.
            if (this.gameObject.transform.parent.parent.name == "line" && col.gameObject.transform.parent.parent.name == "line")
            {
                if (this.gameObject.transform.parent.GetComponent<Customer>().state == Customer.states.moving_in_line)
                {
                    this.gameObject.transform.parent.GetComponent<Customer>().state = Customer.states.wait_in_line;
                }
            }
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "backCollider")
        {
            if (this.gameObject.transform.parent.parent.name == "line")
            {
                if (this.gameObject.transform.parent.GetComponent<Customer>().state == Customer.states.wait_in_line)
                {
                    // && binds tighter than ||, so the line check applies only to a moving_in_line
                    // customer ahead; one that is going away counts wherever it is.
                    if (col.transform.parent.GetComponent<Customer>().state == Customer.states.go_away || col.transform.parent.GetComponent<Customer>().state == Customer.states.moving_in_line && col.transform.parent.parent.name == "line" || col.transform.parent.GetComponent<Customer>().state == Customer.states.go_away2)
                    {
                        this.gameObject.transform.parent.GetComponent<Customer>().state = Customer.states.moving_in_line;
                    }
                }
            }
        }
    }

}
