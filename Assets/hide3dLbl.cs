/*
 * Hides its game object once a countdown of ticksToHide physics steps, restarted on each enable,
 * runs out.
 */
using UnityEngine;

public class hide3dLbl : MonoBehaviour {
	public int ticksToHide;
	public int ticks;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable(){
		ticks = ticksToHide;
	}
	void FixedUpdate () {
		ticks--;
		if (ticks <= 0) {
			gameObject.SetActive(false);
		}
	}
}
