/*
 * Extends DragObject with trigger points that are tested against a target in screen or world
 * space. It also adds press feedback: a sound, a sprite swap with an alpha tween, and an optional
 * move to the touch point. Screen tests go through QueryScreenPos, which takes the camera from
 * QueryCamera and flattens z. When released, OnNotifyGoBack swaps to the go-back sprite.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class DragItem : DragObject 
{
	public bool IsAutoMoveToCenter = false;

	public List<GameObject> TriggerPoints = new List<GameObject>();

	public string TouchSpriteName = string.Empty;
	public float TouchSpriteAlpha = 1.0f;
	public string GobackSpriteName = string.Empty;
	public float GobackSpriteAlpha = 1.0f;

	public string TouchBeginSoundID = string.Empty;

	// Use this for initialization
	void Start () 
	{
		// An empty list defaults to this object plus its direct children only, not grandchildren.
		// Subclasses run their setup in SuperStart after this.
		if(TriggerPoints.Count == 0)
		{
			TriggerPoints.Add(gameObject);
			for(int i = 0; i < gameObject.transform.childCount; i++)
			{
				TriggerPoints.Add(gameObject.transform.GetChild(i).gameObject);
			}
		}
		SuperStart();
	}

	protected virtual void SuperStart()
	{
	}
	public float CalcDistanceByScreenCoord(GameObject target)
	{
		// Returns the smallest flat screen distance from any trigger point to the target. With no
		// trigger points, the sentinel 9999999 comes back.
		float result = 9999999.0f;
		for(int i = 0; i < TriggerPoints.Count; i++ )
		{
			result = Mathf.Min(result, (QueryScreenPos(TriggerPoints[i]) - QueryScreenPos(target)).magnitude);
		}
		return result;
	}
	public bool IsTriggerPointsInCircularRegionByScreenCoord(GameObject target, float detectionRadius)
	{
		bool result = false;
		for(int i = 0; i < TriggerPoints.Count; i++ )
		{
			if((QueryScreenPos(TriggerPoints[i]) - QueryScreenPos(target)).magnitude < detectionRadius)
			{
				result = true;
				break;
			}
		}
		return result;
	}
	public bool IsTriggerPointsInCircularRegionByWorldCoord(GameObject target, float detectionRadius)
	{
		bool result = false;
		for(int i = 0; i < TriggerPoints.Count; i++ )
		{
			if((TriggerPoints[i].transform.position - target.transform.position).magnitude < detectionRadius)
			{
				result = true;
				break;
			}
		}
		return result;
	}
	public bool IsTriggerPointsHitGameObject(GameObject target)
	{
		bool result = false;
		Camera camera = QueryCamera(target);
		for(int i = 0; i < TriggerPoints.Count; i++ )
		{
			// The target decides the camera for the hit test, while QueryScreenPos picks a camera
			// for each trigger point. The loop stops at the first hit.
			result = WJUtils.IsScreenPointHitGameObject(QueryScreenPos(TriggerPoints[i]), target, camera, true);
			if(result)
			{
				break;
			}
		}
		return result;
	}
	protected Vector3 QueryScreenPos(GameObject go)
	{
		Vector3 screenPos;
		Camera camera = QueryCamera(go);
		screenPos = WJUtils.Pixel2Ngui(camera.WorldToScreenPoint(go.transform.position));
		// Zeroing z makes the distance checks purely two-dimensional.
		screenPos.z = 0.0f;
		return screenPos;
	}
	protected Camera QueryCamera(GameObject go)
	{
		// Objects under an NGUI UIRoot use the UI camera; all others use Camera.main.
		return NGUITools.FindInParents<UIRoot>(go.transform) != null ? UICamera.mainCamera : Camera.main;
	}
	protected override void OnNotityPress(bool isPressed)
	{
		if(isPressed)
		{
			if(TouchBeginSoundID != string.Empty)
			{
				Common.PlaySoundEffect(TouchBeginSoundID);
			}
		}

		// With auto-move on, NoTouchEffect is forced true only during the base press handling and
		// then restored. This leaves the caller's setting unchanged.
		bool previousEffect = false;
		if(IsAutoMoveToCenter)
		{
			previousEffect = NoTouchEffect;
			NoTouchEffect = true;
		}
		base.OnNotityPress(isPressed);
		if(IsAutoMoveToCenter)
		{
			NoTouchEffect = previousEffect;
		}
	
		if(isPressed && TouchSpriteName != string.Empty)
		{
			var sprite = GetComponent<UISprite>();
			if(sprite != null)
			{
				sprite.spriteName = TouchSpriteName;
				sprite.MakePixelPerfect();

				HOTween.To(sprite, 0.3f, new TweenParms().Prop("alpha", TouchSpriteAlpha));
			}
		}
		if(isPressed && IsAutoMoveToCenter)
		{
			// Moves the item to the world point under the current touch over 0.15 s.
			HOTween.To(gameObject.transform, 0.15f, new TweenParms().Prop("position", UICamera.mainCamera.ScreenToWorldPoint(UICamera.currentTouch.pos)));
		}
	}
	protected override void OnNotifyGoBack()
	{
		base.OnNotifyGoBack();

		var sprite = GetComponent<UISprite>();
		// The go-back sprite is applied only when a name is set and the object has a UISprite.
		if(sprite != null && GobackSpriteName != string.Empty)
		{
			sprite.spriteName = GobackSpriteName;
			sprite.MakePixelPerfect();
			HOTween.To(sprite, 0.3f, new TweenParms().Prop("alpha", GobackSpriteAlpha));
		}
	}
}
