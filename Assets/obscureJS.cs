/*
 * On start, even in the editor, child renderers' shared materials get render queue 2002.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class obscureJS : MonoBehaviour {
    public virtual void Start() {
        Renderer[] renderers = GetComponentsInChildren<Renderer>();

        for (int i = 0; i < renderers.Length; i++) {
            // Editing sharedMaterial also changes every other object using that material.
            renderers[i].sharedMaterial.renderQueue = 2002;
        }
    }
}
