/*
 * Inspector-tunable camera settings: a field of view limited to 1–50, plus minimum and maximum
 * distances.
 */
using UnityEngine;

public class CameraParams : MonoBehaviour 
{
	[Range(1,50)]
	public float FieldOfView= 10;
	public float MinCameraDistance = 10;
	public float MaxCameraDistance = 50;
}
