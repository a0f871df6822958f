using UnityEngine;

/// <summary>
/// Destroys its GameObject Delay seconds after it starts (Delay is set after AddComponent).
/// </summary>
public class WJAutoDestroy : MonoBehaviour
{
	public float Delay;

	void Start()
	{
		Destroy(gameObject, Delay);
	}
}
