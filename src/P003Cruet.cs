/*
 * Wraps a cruet particle effect that follows TargetPoint and emits in short bursts. Pour starts
 * emission and schedules StopPour, so calls must keep coming for a continuous stream.
 */
using UnityEngine;

public class P003Cruet : MonoBehaviour
{

	public GameObject TargetPoint;

	protected int mCruetId;

	protected Color mColor = Color.green;

	public static P003Cruet Generate()
	{
		GameObject go = WJUtils.InstantiatePrefab ("Particles/Cruet/Cruet");
		P003Cruet c = go.AddComponent<P003Cruet> ();
		c.name = "P003Cruet";

		return c;
		
	}

	public int CruetId {
		get{ return mCruetId; }
		set{ 
			mCruetId = value; 
			// Ids other than 1 and 2 keep the previous color, initially green, and reapply it.
			switch(mCruetId)
			{
			case 1:
				mColor = new Color32 (0x8B, 0x5A, 0x28, 255);
				break;
			case 2:
				mColor = Color.green;
				break;
			}
			particleSystem.startColor = mColor;

		}
	}

	void Awake()
	{

			particleSystem.Stop ();

	}

	void Start()
	{
		// Stopped in both Awake and Start so nothing emits until Pour.
		particleSystem.Stop ();

		gameObject.AddComponent<RenderQueueAdjust> ().RenderQueue = 4001;

		transform.position = new Vector3 (100, 1, 1);
	}

	void Update ()
	{
		if (TargetPoint)
		{
			transform.position = TargetPoint.transform.position;
		}
	}

	ParticleSystem.CollisionEvent[] collisionEvents = new ParticleSystem.CollisionEvent[1];

	public void Pour()
	{
		// Cancelling first resets the timer, so each call extends emission to 0.3 seconds after
		// the latest Pour.
		CancelInvoke ("StopPour");

		particleSystem.Play ();

		Invoke ("StopPour",0.3f);
	}

	void StopPour()
	{
		CancelInvoke ("StopPour");

		//If no Pour Action, then the particle system had been stop.
		particleSystem.Stop ();
	}

	void OnParticleCollision(GameObject other)
	{
		if( other.name.StartsWith("PR_Pancakes") || other.name.StartsWith("PR_FruitPiece0"))
		{

		}
		else if(other.name == "LBDrawingboard")
		{
		}
	}
}
