/*
 * A progress arrow that follows a building on screen. Show fades it in, grows it and fills its
 * slider over Duration seconds, then hides it and removes it from the static sJumpArrows list.
 * CloseAll collapses every listed arrow at once, and each arrow destroys its own GameObject 0.3 s
 * after hiding.
 */
using UnityEngine;

public class JumpArrows : MonoBehaviour
{	
	public static System.Collections.Generic.List<JumpArrows> sJumpArrows = new System.Collections.Generic.List<JumpArrows>();
	protected UISlider mSlider;
	protected BuildingUnit mTargetBuild;

	public float Duration = 1.0f;


	#region object method
	public static void Show(BuildingUnit buildTarget, float duration)
	{
		GameObject prefab = WJUtils.InstantiatePrefab(
			"UI/Game/Prefabs/Main/JumpArrows", GameObject.Find("UI Root"));
		JumpArrows arrows = prefab.AddComponent<JumpArrows>();
		// Duration must be set before the instance Show, because the tween lengths are read from
		// it.
		arrows.Duration = duration;
		arrows.Show(buildTarget);

		sJumpArrows.Add(arrows);
	}

	public static void CloseAll()
	{
		for (int i = 0; i < sJumpArrows.Count; ++i)
		{
			// Hide is called without removeInList, so the list isn't changed during the loop; it
			// is cleared afterwards.
			sJumpArrows[i].Hide();
		}
		
		sJumpArrows.Clear();	
	}

	private void Awake()
	{
		mSlider = this.gameObject.GetComponent<UISlider>();
		mSlider.alpha = 0.0f;
		mSlider.value = 0.0f;
		this.transform.transform.localScale = new Vector3(1.0f, 0.0f, 1.0f);
	}

	private void Update()
	{
		if (mTargetBuild)
		{
			Vector3 pos = mTargetBuild.Renderer.renderer.bounds.center;
			// Uses the bounds centre at ground height, projected through the main camera to screen
			// space and then into UI world space.
			pos.y = 0;
			pos = Camera.main.WorldToScreenPoint(pos);
			pos = UICamera.mainCamera.ScreenToWorldPoint(pos);
			pos.z = 0;

			this.transform.position = pos;			
		}
	}

	public void Show(BuildingUnit buildTarget)
	{
		mTargetBuild = buildTarget;
		Update();

		Holoville.HOTween.HOTween.To(mSlider, 0.1f, "alpha", 1, false, Holoville.HOTween.EaseType.Linear, 0.15f);
		
		Holoville.HOTween.HOTween.To(
			this.transform, Duration - 0.1f, "localScale", Vector3.one, 
			false, Holoville.HOTween.EaseType.EaseOutBack, 0.1f);

		Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
		parms.Prop("value", 1).Ease(Holoville.HOTween.EaseType.Linear).Delay(0.1f).
			OnComplete(()=>{Hide(true);});

		// With Duration 1, the fill starts at 0.1 s and completes at 1.0 s, which triggers
		// Hide(true).
		Holoville.HOTween.HOTween.To(mSlider, Duration - 0.1f, parms);
	}

	public void Hide(bool removeInList = false)
	{
		Holoville.HOTween.HOTween.Kill(mSlider);
		Holoville.HOTween.HOTween.Kill(this.transform);

		if (removeInList)
		{
			Holoville.HOTween.HOTween.To(mSlider, 0.3f, "alpha", 0, false, Holoville.HOTween.EaseType.Linear, 0f);
			// Relative move: the first child rises 90 units while the arrow fades out.
			Holoville.HOTween.HOTween.To(this.transform.GetChild(0), 0.3f, "localPosition", 
			                             new Vector3(0, 90, 0), true , Holoville.HOTween.EaseType.EaseInBack, 0f);
		}
		else
		{
			Holoville.HOTween.HOTween.To(mSlider, 0.15f, "alpha", 0, false, Holoville.HOTween.EaseType.Linear, 0f);
			Holoville.HOTween.HOTween.To(this.transform, 0.15f, "localScale", 
			                             new Vector3(0, 1, 1), false , Holoville.HOTween.EaseType.Linear, 0f);
		}
		
		if (removeInList)
		{
			sJumpArrows.Remove(this);
		}
		
		Destroy(this.gameObject, 0.3f);
	}
	#endregion
}
