/*
 * Switches between the green and red objects on physics-step countdowns: green stays for
 * greenTimer steps, then red for redTimer steps.
 */
using UnityEngine;

public class walkLight : MonoBehaviour {
	public GameObject green;
	public GameObject red;
	public int greenTimer;
	public int redTimer;
	public int greenTime;
	public int redTime;
	// Use this for initialization
	void Start () {
		greenTime = greenTimer;
		redTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void FixedUpdate(){
		if(greenTime==0){
			green.SetActive(false);
			red.SetActive(true);
			redTime=redTimer;
		}
		// Counters stop at -1, so each reaches zero once per phase. Example: greenTimer 3 counts
		// 3, 2, 1, 0 and then turns red.
		if(greenTime>-1){
			greenTime--;}
		if(redTime==0){
			green.SetActive(true);
			red.SetActive(false);
			greenTime=greenTimer;
		}
		if(redTime>-1){
			redTime--;}
	}
}
