/*
 * Each frame sets material _Cutoff from mouse x: left edge 0, right edge 1.
 */
using System;
using UnityEngine;

[Serializable]
public class LifeBar : MonoBehaviour {
    public virtual void Update() {
        GetComponent<Renderer>().material.SetFloat("_Cutoff", Mathf.InverseLerp(0, Screen.width, Input.mousePosition.x));
    }
}
