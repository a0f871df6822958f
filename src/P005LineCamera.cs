/*
 * Clears every SimpleDrawLine line when this camera object is destroyed.
 */
using UnityEngine;

public class P005LineCamera : MonoBehaviour
{
	public P005LineCamera()
	{
	}

	private void OnDestroy()
	{
		SimpleDrawLine.Clear();
	}
}
