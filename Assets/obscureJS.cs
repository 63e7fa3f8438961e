using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class obscureJS : MonoBehaviour {
    public virtual void Start() {
        Component[] array = GetComponentsInChildren(typeof(Renderer));

        // Runs in edit mode too, changing shared materials used by every object.
        for (int i = 0, c = array.Length; i < c; i++) {
            ((Renderer) array[i]).sharedMaterial.renderQueue = 2002;
        }
    }
}
