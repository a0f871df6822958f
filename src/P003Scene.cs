using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Cooking scene: the candies are dragged onto the board, where they stick. Once all of them have landed the
/// cooking is done, the pony eats, and the game is completed. On the board lies a fruit that a swipe cuts, piece by
/// piece, and the cruet pours its sauce while it is dragged over the board.
/// </summary>
public class P003Scene : PMiniGame
{
	public delegate void EventVoid();

	public event EventVoid OnEventCookCompleted;

	protected P003Pony mPony;

	/// <summary>
	/// The candies made by the scene that have not landed on the board yet.
	/// </summary>
	protected List<GameObject> mCandies = new List<GameObject>();

	public int CandyCount = 3;

	/// <summary>
	/// From one candy to the next in the row where they are made, from the scene's origin on.
	/// </summary>
	public Vector3 CandyStep = new Vector3(2, 0, 0);

	protected P003Cruet mCruet;

	protected override void SuperStart()
	{
		base.SuperStart();
		InitPony();
		InitCandies();
		InitFruit();
		InitCruet();
	}

	protected void InitPony()
	{
		// The scene must be handed to the pony before the pony's Start, which listens to OnEventCookCompleted.
		mPony = P003Pony.Replace(Singleton<GameManager>.Instance.SelectPonyKey, GameObject.Find("Pony"));
		mPony.P003Scene_ = this;
		mPony.OnEventEatCompleted += OnEventEatCompleted;
	}

	protected void InitCandies()
	{
		for (int id = 1; id <= CandyCount; id++)
		{
			P003Candy candy = P003Candy.Generate(id);
			// It waits in its place, held there (no gravity), until it is dragged onto the board.
			candy.transform.localPosition = CandyStep * (id - 1);
			candy.gameObject.AddComponent<Rigidbody>().useGravity = false;
			candy.OnEventCandyCollision += OnEventCandyCollision;
			mCandies.Add(candy.gameObject);
		}
	}

	protected void InitFruit()
	{
		GameObject fruit = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_FruitPiece01", GameObject.Find("Art"));
		fruit.transform.position = GameObject.Find("Art/FruitPoint").transform.position;
		fruit.AddComponent<MeshCollider>();
		// It lies where it is put, as do the pieces cut from it; a discarded piece is set free.
		fruit.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
		fruit.AddComponent<LBCuttingTool>();
		fruit.AddComponent<NGUIEventDelegate>().OnTouchEnd += OnSwipeEnd;
	}

	/// <summary>
	/// A swipe across a piece of the fruit cuts it by the plane through the swipe, perpendicular to the screen. The
	/// pieces are clones of it, whose touch events are listened to again.
	/// </summary>
	protected void OnSwipeEnd(NGUIEventDelegate sender)
	{
		UICamera.MouseOrTouch touch = UICamera.currentTouch;
		if (!touch.dragStarted)
		{
			return;
		}
		Camera cam = Camera.main;
		Vector3 end = touch.pos;
		end.z = cam.WorldToScreenPoint(sender.transform.position).z;
		Vector3 start = cam.ScreenToWorldPoint(end - (Vector3)touch.totalDelta);
		Plane plane = new Plane(start, cam.ScreenToWorldPoint(end), start + cam.transform.forward);
		GameObject piece0, piece1;
		sender.GetComponent<LBCuttingTool>().Cut(plane, out piece0, out piece1);
		if (piece0 != null)
		{
			piece0.GetComponent<NGUIEventDelegate>().OnTouchEnd += OnSwipeEnd;
			piece1.GetComponent<NGUIEventDelegate>().OnTouchEnd += OnSwipeEnd;
		}
	}

	protected void InitCruet()
	{
		mCruet = P003Cruet.Generate();
		mCruet.CruetId = 1;
		mCruet.TargetPoint = GameObject.Find("Art/CruetPoint");
		mCruet.gameObject.AddComponent<NGUIEventDelegate>().OnMoving += OnMovingCruet;
	}

	/// <summary>
	/// The cruet follows the finger over the board, at its own height, and pours on each move.
	/// </summary>
	protected void OnMovingCruet(NGUIEventDelegate sender)
	{
		Transform target = mCruet.TargetPoint.transform;
		Ray ray = Camera.main.ScreenPointToRay(UICamera.currentTouch.pos);
		float distance;
		if (new Plane(Vector3.up, target.position).Raycast(ray, out distance))
		{
			target.position = ray.GetPoint(distance);
		}
		mCruet.Pour();
	}

	protected void OnEventCandyCollision(GameObject candy)
	{
		mCandies.Remove(candy);
		if (mCandies.Count == 0 && OnEventCookCompleted != null)
		{
			OnEventCookCompleted();
		}
	}

	protected void OnEventEatCompleted()
	{
		CompleteGame(0, 0, 0, false);
	}

	protected override PageNumber GetPageNum()
	{
		return PageNumber.P003;
	}
}
