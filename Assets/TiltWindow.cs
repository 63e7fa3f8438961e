/*
 * Each frame, rotates this transform toward the mouse relative to its starting local rotation,
 * with smoothing.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tilts the object slightly toward the mouse position.
/// </summary>

public class TiltWindow : MonoBehaviour
{
	Transform mTrans;
	Quaternion mStart;
	Vector2 mRot = Vector2.zero;
    /// <summary>
    /// Maximum tilt in degrees: x is yaw, y is pitch.
    /// </summary>
    public Vector2 range = new Vector2(5f, 3f);


    void Start ()
	{
		mTrans = transform;
		mStart = mTrans.localRotation;
	}

	void Update ()
	{
		Vector3 pos = Input.mousePosition;

		float halfWidth	= Screen.width * 0.5f;
		float halfHeight = Screen.height * 0.5f;

		// Maps the cursor to -1..1 around the screen centre. For example, the right edge gives x =
		// 1.
		float x = Mathf.Clamp ((pos.x - halfWidth) / halfWidth, -1f, 1f);
		float y = Mathf.Clamp ((pos.y - halfHeight) / halfHeight, -1f, 1f);
		// Moves part of the way toward the target each frame, so the tilt eases in rather than
		// snapping.
		mRot = Vector2.Lerp (mRot, new Vector2(x, y), Time.deltaTime * 5f);

        mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * range.y, mRot.x * range.x, 0f);
	}
}
