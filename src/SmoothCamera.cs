/*
 * Keeps the camera above and behind Target, easing its height, yaw and distance toward the set
 * values and aiming at a point Rise above the target. Init places it at once; without Init the
 * stored yaw and distance start at 0 and ease in.
 */
using UnityEngine;

/// <summary>
/// simple smooth camera
/// </summary>

[RequireComponent(typeof(Camera))]
public class SmoothCamera : MonoBehaviour
{
	public GameObject Target;
	public float Height = 8f;
	public float Distance = 12f;
	public float Rise = 0f;
	public float HeightAdvance = 1f;
	public float AngleAdvance = 1f;
	public float DistanceAdvance = 3f;

	protected float mLastRotateY = 0f;
	protected float mLastDistance = 0f;

	public void Init() {
		transform.position = Target.transform.position + Vector3.up.normalized * Height;
		transform.position -= Quaternion.Euler(0f, Target.transform.rotation.eulerAngles.y, 0f) * Vector3.forward * Distance;
		mLastRotateY = Target.transform.rotation.eulerAngles.y;
		transform.LookAt(Target.transform.position + Vector3.up.normalized * Rise);
		mLastDistance = Distance;
	}

	void LateUpdate() {

		if (!Target)
			return;

		// Each rate times deltaTime is the share of the gap closed per frame, e.g. DistanceAdvance
		// 3 at 0.02 s closes 6%.
		mLastDistance = Mathf.Lerp(mLastDistance, Distance, Time.deltaTime * DistanceAdvance);

		float realY = Target.transform.position.y + Height;

		realY = Mathf.Lerp(transform.position.y, realY, HeightAdvance * Time.deltaTime);

		realY -= Target.transform.position.y;

		float realRotateY = Target.transform.rotation.eulerAngles.y;

		// LerpAngle takes the short way round, so going from 350 to 10 turns 20 degrees through 0.
		realRotateY = Mathf.LerpAngle(mLastRotateY, realRotateY, AngleAdvance * Time.deltaTime);

		mLastRotateY = realRotateY;

		transform.position = Target.transform.position + Vector3.up.normalized * realY;
		transform.position -= Quaternion.Euler(0f, realRotateY, 0f) * Vector3.forward * mLastDistance;

		transform.LookAt(Target.transform.position + Vector3.up.normalized * Rise);
	}
}
