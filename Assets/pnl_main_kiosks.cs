using UnityEngine;


// Panel with list of kiosks.
public class pnl_main_kiosks : MonoBehaviour {



// Use this for initialization
    void Start () {

	}

// Update is called once per frame
    void Update () {

	}

}
