/*
 * Raises the price of the parent's equipment by one while this object is enabled and lowers it
 * again when disabled, so 10 becomes 11 and then returns to 10.
 */
using UnityEngine;

public class priceUp : MonoBehaviour
{
    public Base.equipment equipment;

	void Start()
	{
		equipment = transform.parent.GetComponent<Base.equipment>();
	}

	void OnEnable()
	{
		// Looked up here as well because OnEnable runs before Start.
		equipment = transform.parent.GetComponent<Base.equipment>();
        equipment.price++;
	}

	void OnDisable()
    {
		equipment.price--;
    }

	void Update()
	{
		
	}
}
