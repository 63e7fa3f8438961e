using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel with no behaviour of its own.
/// </summary>
public class Pnl_manager_operations: MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
