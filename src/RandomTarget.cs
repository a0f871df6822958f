/*
 * Spawns candy targets at a fixed start object and sends each one to the next slot in CandyPos,
 * wrapping to the first slot after the last. Each spawn picks a prefab variant at random, puts it
 * on layer 2, and records its ID and start position. Its arrow-trigger event is routed to
 * OnArrowTrigger, which passes the candy's ID and object to any subscriber. GetCandy rebuilds the
 * candy list from CandyStart's current children.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomTarget : MonoBehaviour 
{
	public List<GameObject> CandyPos = new List<GameObject>();
    public GameObject CandyStart;
    public List<GameObject> candy = new List<GameObject>();
    private P007CandyAI mCandy;
    private int mCurrID;

	/// <summary>
	/// This is the next slot to fill; it resets to 0 before use once it reaches CandyPos.Count, so
	/// with 3 slots the spawns go to 0, 1, 2, 0.
	/// </summary>
	private int mCandyIndex=0;

	public void InitRandomCandy()
    {
		// An empty CandyPos leaves the index at 0, and the slot lookup below then throws.
		if(mCandyIndex==CandyPos.Count)
		{
			mCandyIndex=0;
		}
		// Random.Range with ints excludes the upper bound, so index is 1 to 4 and variant is 1 or
		// 2.
		int index = Random.Range(1,5);
		int variant = Random.Range(1,3);
		// Variant 1 loads the plain prefab and variant 2 the one with the _w suffix. Both set the
		// same CurrCandyID, so the ID does not tell them apart.
		switch (variant) 
		{
			case 1:
				mCandy = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_CandyTarget_0" + index, CandyStart, true).AddComponent<P007CandyAI>();
				mCandy.ShowCandy(CandyPos[mCandyIndex].transform.position);
				mCandy.transform.localScale = Vector3.one;
	            mCandy.name = "PR_CandyTarget_0" + index;
	            mCandy.gameObject.layer = 2;
	            mCandy.CurrCandyID = index;
	            mCandy.mStartPos = CandyStart.transform.position;
	            mCandy.OnEventArrowTrigger += new P007CandyAI.Event(OnEventArrowTrigger);
				mCandyIndex++;
				break;
			case 2:
				// For example, index 3 with variant 2 loads PR_CandyTarget_03_w.
				mCandy = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_CandyTarget_0" + index + "_w", CandyStart, true).AddComponent<P007CandyAI>();
				mCandy.ShowCandy(CandyPos[mCandyIndex].transform.position);
				mCandy.transform.localScale = Vector3.one;
	            mCandy.name = "PR_CandyTarget_0" + index+"_w";
	            mCandy.gameObject.layer = 2;
	            mCandy.CurrCandyID = index;
	            mCandy.mStartPos = CandyStart.transform.position;
	            mCandy.OnEventArrowTrigger += new P007CandyAI.Event(OnEventArrowTrigger);
				mCandyIndex++;
				break;
		}
            
    }

	public void InitRandomCandy04()
	{
		if(mCandyIndex==CandyPos.Count)
		{
			mCandyIndex=0;
		}
		//先随机4个有无颜色的
		int index = Random.Range(1,3);
		// This works like InitRandomCandy, but the type is fixed at 4 and only the choice between
		// the plain and _w prefab is random.
		switch (index) 
		{
		case 1:
			mCandy = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_CandyTarget_04", CandyStart, true).AddComponent<P007CandyAI>();
			mCandy.ShowCandy(CandyPos[mCandyIndex].transform.position);
			mCandy.transform.localScale = Vector3.one;
			mCandy.name = "PR_CandyTarget_04";
			mCandy.gameObject.layer = 2;
			mCandy.CurrCandyID = 4;
			mCandy.mStartPos = CandyStart.transform.position;
			mCandy.OnEventArrowTrigger += new P007CandyAI.Event(OnEventArrowTrigger);
			mCandyIndex++;
			
			break;
		case 2:
			mCandy = WJUtils.InstantiatePrefab("Entities/Items/Prefab/PR_CandyTarget_04_w", CandyStart, true).AddComponent<P007CandyAI>();
			mCandy.ShowCandy(CandyPos[mCandyIndex].transform.position);
			mCandy.transform.localScale = Vector3.one;
			mCandy.name = "PR_CandyTarget_04_w";
			mCandy.gameObject.layer = 2;
			mCandy.CurrCandyID = 4;
			mCandy.mStartPos = CandyStart.transform.position;
			mCandy.OnEventArrowTrigger += new P007CandyAI.Event(OnEventArrowTrigger);
			mCandyIndex++;
			break;
		}
	}

    /// <summary>
    /// Refills the list with the current children of CandyStart.
    /// </summary>
    public void GetCandy()
    {
        // Clearing first drops any entries for candies destroyed since the last call.
        candy.Clear();
        for (int i = 0; i < CandyStart.transform.childCount; i++ )
        {
            candy.Add(CandyStart.transform.GetChild(i).gameObject);
        }
    }

	public delegate void Event(int id,GameObject candy);
    public Event OnArrowTrigger;
    /// <summary>
    /// This forwards to OnArrowTrigger and does nothing when there is no subscriber.
    /// </summary>
    public void OnEventArrowTrigger(int id,GameObject candy)
    {
        if (OnArrowTrigger != null)
            OnArrowTrigger(id,candy);
    }
}
