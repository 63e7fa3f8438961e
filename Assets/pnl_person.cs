using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI; // need to include this

/// <summary>
/// Mirrors the tracked person's state, camera render and coffee desire each frame; the object needs
/// Customer and cam_follow components.
/// </summary>
public class pnl_person : MonoBehaviour {

    public GameObject person;
    public Text status;
    public RawImage img;
    public Slider coffeeDesire;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (person != null)
        {
            status.text = person.GetComponent<Customer>().state.ToString();

            img.texture = person.GetComponent<cam_follow>().render;

            coffeeDesire.value = person.GetComponent<Customer>().coffee.coffeeDesire;
        }
        
    }
}
