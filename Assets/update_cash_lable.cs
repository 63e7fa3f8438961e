using UnityEngine;

/// <summary>
/// Both Unity callbacks are empty, so this adds no per-frame work.
/// </summary>
public class update_cash_lable : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
