/*
 * Each frame, turns the object to face the same way the main camera looks.
 */
using UnityEngine;

public class BillBoard : MonoBehaviour
{
	void Update()
	{
		OnUpdate();
	}
	protected virtual void OnUpdate()
	{
		Vector3 targetPos = transform.position + Camera.main.transform.forward;
		transform.LookAt(targetPos);
	}
}
