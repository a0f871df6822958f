/*
 * Moves one special target along a curved path and reports when an arrow hits it. After the scene
 * adds the component and sets SpcID, Start picks one of three path roots and gathers its P01 to
 * P08 markers. It then tweens the target through them for 16 seconds and destroys it at the end. A
 * collision with an object named Arrow disables the collider and removes the target. It then calls
 * OnEventArrowTrigger with SpcID.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

[RequireComponent (typeof(BoxCollider))]
public class P007SpcAI : MonoBehaviour {

	protected List<GameObject> Pos = new List<GameObject>();

	public delegate void Event(int id, GameObject spc);
	public Event OnEventArrowTrigger;

	public int SpcID;

	// Use this for initialization
	void Start () {
		Init();
	}

	private void Init()
	{
		// The integer range returns 1 to 3, choosing SpcTarget01, 02 or 03 as the path root.
		int PosIndex = Random.Range(1, 4);
		InitPos(PosIndex);
		ShowSpc();
	}

	private void InitPos( int index)
	{
		GameObject posRoot = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("Art"), "SpcTarget0" + index);
		this.gameObject.GetComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 1);

		for(int i = 1; i <= 8; i ++)
		{
			Pos.Add( WJUtils.FindGameObjectByNameInAllChildren(posRoot, "P0" + i));
		}
	}

	public void ShowSpc()
	{
		if(SpcID == 3)
		{
			Common.PlaySoundEffect("P007:009");
			Common.PlaySoundEffect("P007:010");
		}
		else
		{
			Common.PlaySoundEffect("P007:008");
		}

		// Builds the curved path from the eight marker world positions in order. If the target is
		// not hit, it is destroyed when the 16-second tween ends.
		Vector3[] Path = new Vector3[Pos.Count];
		for(int i = 1; i <= Pos.Count; i ++)
		{
			Path[i-1] = Pos[i-1].transform.position;
		}
		
		TweenParms parms = new TweenParms();
		parms.Prop("position", new PlugVector3Path(Path, PathType.Curved));
		parms.OnComplete(delegate() {
			Destroy(this.gameObject);
		});
		HOTween.To(this.gameObject.transform, 16f, parms);
	}

	void OnCollisionEnter(Collision other)
	{
		if( other.collider.name == "Arrow")
		{
			// Disabling the collider first means one target reports at most one hit.
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			DestroyCandy();
			if (OnEventArrowTrigger != null)
			{
				OnEventArrowTrigger(SpcID, gameObject);
			}
		}
	}

	protected void DestroyCandy()
	{
		// Target 3 vanishes after 0.15 seconds. The others stop their path, shrink to 0.01 over
		// 0.35 seconds and are destroyed 2 seconds after that.
		if(SpcID == 3)
		{
			Destroy(this.gameObject, 0.15f);
		}
		else
		{
			HOTween.Kill(this.gameObject.transform);
			TweenParms parms = new TweenParms();
			parms.Prop("localScale", Vector3.one * 0.01f);
			parms.Ease(EaseType.EaseInOutBack);
			parms.OnComplete(delegate() {
				Destroy(this.gameObject, 2f);
			});
			HOTween.To(this.gameObject.transform, 0.35f, parms);
		}
	}
}
