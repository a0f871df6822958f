/*
 * Specialises Pony for this scene. Replace swaps in a P007Pony. Init needs P007Scene_ to be set
 * first, and it subscribes to the scene's game-over event so the pony plays its satisfied
 * animation once. Any exception from that playback is caught and logged as an error instead of
 * being thrown.
 */
using UnityEngine;

/// <summary>
/// P007 主角Pony
/// </summary>
public class P007Pony : Pony {
	
	public delegate void PonyEvent();
	
	public P007Pony() {}

	public static new P007Pony Replace(int key, GameObject parent) {
		return Pony.Replace<P007Pony>(key, parent);
	}

	public P007Scene P007Scene_ { get; set;}

	protected override void SuperAwake () {
		base.SuperAwake();
	}

	protected override void SuperStart () {
		base.SuperStart();
	}
	
	public void Init() {
		InitEvent();
	}
	
	protected void InitEvent() {
		P007Scene_.OnEventGameOver += OnEventGameOver;
	}
	
	protected override void OnTick ()
	{
		base.OnTick ();
	}

	protected void OnEventGameOver() {
		try
		{
			PlayAnimation("satisfied", WrapMode.Once, 0.6f, 0.9f);
		}
		catch
		{
			Debug.LogError("satisfied动画不存在或者没拖到Pony身上");
		}
	} 
}
