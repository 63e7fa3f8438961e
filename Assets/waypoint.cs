using UnityEngine;

/// <summary>
/// The callbacks here are empty, so this adds no per-frame work.
/// </summary>
public class waypoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
