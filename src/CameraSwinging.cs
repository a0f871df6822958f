/*
 * Sways the camera around its starting local pose according to the device accelerometer. Start
 * records that pose. Each Update builds a target position from per-axis acceleration weights,
 * clamps it to a box around the start position, and moves toward it with Lerp. It then builds a
 * target rotation the same way and moves toward it with Slerp.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraSwinging : MonoBehaviour
{
	public Vector3 TranslateAdjustByAccX = Vector3.zero;
	public Vector3 TranslateAdjustByAccY = Vector3.zero;
	public Vector3 TranslateAdjustByAccZ = Vector3.zero;

	public Vector3 RotateAdjustByAccX = Vector3.zero;
	public Vector3 RotateAdjustByAccY = Vector3.zero;
	public Vector3 RotateAdjustByAccZ = Vector3.zero;

	public Vector3 LValueMaxTranslate = Vector3.one;
	public Vector3 RValueMaxTranslate = Vector3.one;

	public float LerpSpeed = 1.0f;

	protected Vector3 mStartLocalPosition = Vector3.zero;
	protected Quaternion mStartLocalRotation = Quaternion.identity;

	// Use this for initialization
	void Start()
	{
		mStartLocalPosition = transform.localPosition;
		mStartLocalRotation = transform.localRotation;
	}
	
	// Update is called once per frame
	void Update()
	{
		// Example: with TranslateAdjustByAccX = (2,0,0) and acceleration.x = 0.5, the target x is
		// start.x + 1. With the default limits of one, that is the edge of the clamp range
		// [start.x - 1, start.x + 1].
		Vector3 adjustTranslate = mStartLocalPosition;

		adjustTranslate += Input.acceleration.x * TranslateAdjustByAccX;
		adjustTranslate += Input.acceleration.y * TranslateAdjustByAccY;
		adjustTranslate += Input.acceleration.z * TranslateAdjustByAccZ;

		adjustTranslate.x = Mathf.Clamp(adjustTranslate.x, mStartLocalPosition.x - LValueMaxTranslate.x, mStartLocalPosition.x + RValueMaxTranslate.x);
		adjustTranslate.y = Mathf.Clamp(adjustTranslate.y, mStartLocalPosition.y - LValueMaxTranslate.y, mStartLocalPosition.y + RValueMaxTranslate.y);
		adjustTranslate.z = Mathf.Clamp(adjustTranslate.z, mStartLocalPosition.z - LValueMaxTranslate.z, mStartLocalPosition.z + RValueMaxTranslate.z);

		// The blend factor is Time.deltaTime times LerpSpeed. At 60 fps with speed 1, the camera
		// covers about 1.7% of the remaining gap each frame. A factor of 1 or more snaps straight
		// to the target.
		transform.localPosition = Vector3.Lerp(transform.localPosition, adjustTranslate, Time.deltaTime * LerpSpeed);

		Quaternion adjustRotate = mStartLocalRotation;

		// The rotations are applied in X, Y, Z order on top of the start rotation, in its local
		// frame. Unlike translation, rotation has no clamp.
		adjustRotate *= Quaternion.Euler(Input.acceleration.x * RotateAdjustByAccX);
		adjustRotate *= Quaternion.Euler(Input.acceleration.y * RotateAdjustByAccY);
		adjustRotate *= Quaternion.Euler(Input.acceleration.z * RotateAdjustByAccZ);

		transform.localRotation = Quaternion.Slerp(transform.localRotation, adjustRotate, Time.deltaTime * LerpSpeed);
	}
}
