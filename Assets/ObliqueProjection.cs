using UnityEngine;


// you need a component Camera to run this script
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class ObliqueProjection : MonoBehaviour 
{
	public float zOffset;
	public float angle = 45.0f;
	public float zScale = 0.5f;
	
	/// <summary>
	/// Builds an orthographic matrix and shears depth into x and y so depth shows as an oblique
	/// offset.
	/// </summary>
	public void Apply() {
		
		// change to orthographic projection
		GetComponent<Camera>().orthographic = true;
		
		// get orthographic bounds
		float h = GetComponent<Camera>().orthographicSize; // half height
		float w = GetComponent<Camera>().aspect * h; // half width
		
		// create base projection matrix first
		Matrix4x4 m = Matrix4x4.Ortho(-w, w, -h, h, GetComponent<Camera>().nearClipPlane, GetComponent<Camera>().farClipPlane);
		
		// apply shear and translation
		float shear = zScale / h;
		m[0, 2] = shear * Mathf.Sin(Mathf.Deg2Rad * -angle);
		m[1, 2] = -shear * Mathf.Cos(Mathf.Deg2Rad * -angle);
		// Translation cancels the shear at depth zOffset, so that plane is drawn without offset.
		m[0, 3] = -zOffset * m[0, 2];
		m[1, 3] = -zOffset * m[1, 2];

		// activate new projection matrix
		GetComponent<Camera>().projectionMatrix = m;
	}
	
	void OnEnable() {
		Apply();
	}
	
	void OnDisable() {
		// Gives the camera back its normal projection when the component is turned off.
		GetComponent<Camera>().ResetProjectionMatrix();
	}
}
