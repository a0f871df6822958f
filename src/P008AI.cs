/*
 * AI opponent that trails a player pony. During Rush it reads the horizontal gap to Player on each
 * tick and picks a jump chance and a short speed change from that gap. It jumps only when an
 * obstacle lies ahead within JumpMaxDistance.
 */
using UnityEngine;

public class P008AI : P008Pony
{
	public P008Pony Player;

	public float SafeDistance = 2f;

	public float JumpMaxDistance = 2f;

	/// <summary>
	/// Player must be assigned before the Rush stage runs, because OnRushUpdate reads it on every
	/// tick.
	/// </summary>
	public static P008AI Replace (int key, GameObject go, P008Pony player, float jumpMaxDistance)
	{
		P008AI pony = P008AI.Replace<P008AI>(key, go);
		pony.Player = player;
		pony.JumpMaxDistance = jumpMaxDistance;
		return pony;
	}

	protected override void SuperStart ()
	{
		base.SuperStart ();
	}

	protected void Jump (float probability)
	{
		Ray ray = new Ray(this.transform.position,Vector3.right);
		RaycastHit hitInfo;
		// Casts along +x only, against the Obstacle layer. A failed roll moves that obstacle to
		// layer 0, so it drops out of later casts and is rolled once instead of on every frame.
		if(Physics.Raycast(ray,out hitInfo,this.JumpMaxDistance,1<<LayerMask.NameToLayer("Obstacle")))
		{
			if(Random.Range(0f,1f) <= probability)
				this.SetStage(P008Pony.PonyStage.Jump);
			else
				hitInfo.transform.gameObject.layer = 0;
		}
	}

	protected override bool CanSpeedUp ()
	{
		// Keeps the boost from 35% of SpeedUp pickups. The base class still destroys the pickup
		// and raises OnGetSpeedUp.
		return Random.Range(0f,1f) < 0.35f;
	}


	protected override void OnRushUpdate (TORVILOR.Stage stage)
	{
		base.OnRushUpdate (stage);
		if(Mathf.Abs(this.Player.transform.position.x - this.transform.position.x)<SafeDistance)
		{
			this.Jump(0.8f);
		}
		else
		{
			if(this.Player.transform.position.x > this.transform.position.x)
			{
				this.Jump(1f);
				// The immediate 1.1x call cancels the pending 1 s reset on every tick, so the
				// boost holds until this branch stops running for a full second. For example, with
				// DefaultSpeed 2 the target is 2.2, dropping back to 2 one second later.
				this.SetMoveSpeedByDefault(0f,1.1f);
				this.SetMoveSpeedByDefault(1f,1f);
			}
			else
			{
				this.Jump(0.5f);
				this.SetMoveSpeedByDefault(0f,0.9f);
				this.SetMoveSpeedByDefault(1f,1f);
			}
		}
	}

	protected override void OnRankingEnter (TORVILOR.Stage stage)
	{
		base.OnRankingEnter (stage);
		this.PlayAnimation ("idle", WrapMode.Loop,0,0.9f);
	}
}
