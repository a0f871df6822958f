/*
 * Starts the object's default animation clip as a looping crossfade when the component starts, and
 * PlayAnimation replays that default clip on demand.
 */
using UnityEngine;

public class AniAutoPlay : MonoBehaviour
{
	public AniAutoPlay()
	{
	}

	protected void Awake()
	{
		if (base.gameObject.animation != null && base.gameObject.animation.clip != null)
		{
		}
	}

	protected void Start()
	{
		if (base.animation != null && base.animation.clip != null)
		{
			base.gameObject.animation.CrossFade(base.gameObject.animation.clip.name, 0.1f);
			base.gameObject.animation.wrapMode = WrapMode.Loop;
		}
	}

	protected void PlayAnimation()
	{
		base.gameObject.animation.Play();
	}
}
