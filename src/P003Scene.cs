using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Cooking scene: the candies are dragged onto the board, where they stick. Once all of them have landed the
/// cooking is done, the pony eats, and the game is completed.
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

	protected override void SuperStart()
	{
		base.SuperStart();
		InitPony();
		InitCandies();
		P003Cruet.Generate();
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
