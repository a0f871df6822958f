/*
 * Plays a click animation and a sound each time the UIButton on this object is clicked. The
 * Animation component is created on the first click and reused after that.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour 
{
	public bool NeedSoundEffect = true;
	public bool NeedAnimation = true;

	// Use this for initialization
	void Start () 
	{
		var button = gameObject.GetComponent<UIButton>();
		if(button != null)
		{
			// The handler is bound by method name, so renaming OnButtonEffect breaks the link.
			// Nothing is added if the object has no UIButton.
			button.onClick.Add(new EventDelegate(this, "OnButtonEffect"));
		}
	}
	void OnButtonEffect()
	{
		if(NeedAnimation)
		{
			var animation = gameObject.GetComponent<Animation>();
			if(animation == null)
			{
				animation = gameObject.AddComponent<Animation>();
				// The clip is loaded from Resources, instantiated, and registered under its clone
				// name.
				animation.clip = Instantiate(Resources.Load("UI/Base/Animation/Button")) as AnimationClip;
				animation.AddClip(animation.clip, "Button(Clone)");
			}
			animation.Play();
		}
		if(NeedSoundEffect)
		{
			Common.PlaySoundEffect("Common:button");
		}
	}
}
