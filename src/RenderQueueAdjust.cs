using UnityEngine;

/// <summary>
/// Puts this object's material in render queue RenderQueue (set after AddComponent).
/// </summary>
public class RenderQueueAdjust : MonoBehaviour
{
	public int RenderQueue;

	void Start()
	{
		if (renderer)
		{
			renderer.material.renderQueue = RenderQueue;
		}
	}
}
