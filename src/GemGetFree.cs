/*
 * Slides a free-reward button in from the right while a reward video is ready and out when it is
 * not. It checks every two seconds, after purchases and after a video closes. Clicking plays the
 * video under the GEM_GET_FREE key; when that video closes unlocked, OnGetFreeRewards is called
 * and the unlock is cleared.
 */
using UnityEngine;
using DG.Tweening;
public class GemGetFree : MonoBehaviour 
{	
	static string sGemGetFreeKey = "GEM_GET_FREE";
	protected UIButton mGetFreeBtn;
	public ED_Void OnGetFreeRewards = null;
	public static GemGetFree Create()
	{
		GameObject prefab = WJUtils.InstantiatePrefab(
			"UI/Game/Prefabs/Main/GetFree", GameObject.Find("UI Root/Screen_TopRight"));
		GemGetFree gem = prefab.AddComponent<GemGetFree>();
		return gem;
	}

	void Awake()
	{
		mGetFreeBtn = WJUtils.FindComponent<UIButton>(this.gameObject, "Button");
		mGetFreeBtn.collider.enabled=false;
		mGetFreeBtn.onClick.Add(new EventDelegate(this, "OnClickGetFree"));
		// Starts parked 300 units to the right with its collider off, so it can't be clicked until
		// Show slides it in.
		transform.localPosition = new Vector3(300, 0, 0);
        
		InvokeRepeating("OnDirty", 2.0f, 2.0f);

		Store.OnStorePurchasedCallback += OnNotifyPurchased;
		WJUtils.OnGetFreeRewardVideoClose += OnNotifyGetFreeVideoClose;
	}

	void OnDestroy()
	{
		Store.OnStorePurchasedCallback -= OnNotifyPurchased;
		WJUtils.OnGetFreeRewardVideoClose -= OnNotifyGetFreeVideoClose;
	}	

	protected void OnNotifyGetFreeVideoClose(string getFreeLockKey, int rewarded)
	{
		if (getFreeLockKey == sGemGetFreeKey)
		{
			if (WJUtils.IsGetFreeUnlocked(sGemGetFreeKey))
			{
				if (OnGetFreeRewards != null)
				{
					OnGetFreeRewards();
				
					// The unlock is cleared only after a listener has received the reward; with no
					// listener it stays unlocked for a later close.
					WJUtils.SetGetFreeUnlocked(sGemGetFreeKey, false);
				}
			}
		}

		OnDirty();
	}

	protected void OnNotifyPurchased()
	{
		OnDirty();
	}


	void OnDirty()
	{
		if(WJUtils.IsGetFreeRewardVideoReady(false))
		{
			Show();		
		}
		else
		{
			Hide();
		}
	}		
		
	#region OnClick event

	void OnClickGetFree()
	{
		if (WJUtils.IsGetFreeRewardVideoReady(false))
		{				
			WJUtils.PlayGetFreeRewardVideo (sGemGetFreeKey);
			
			CancelInvoke("OnDirty");
			// Restarts polling so the next check comes two seconds after the click.
			InvokeRepeating("OnDirty", 2.0f, 2.0f);

			Hide();	
		}
	}		
	
	#endregion

	#region public method	
	public void Show()
	{	
		mGetFreeBtn.collider.enabled=true;
		this.transform.DOKill();
        this.transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.InSine);
	}
	
	public void Hide()
	{		
        mGetFreeBtn.collider.enabled=false;
		this.transform.DOKill();
        this.transform.DOLocalMoveX(300, 0.3f).SetEase(Ease.OutSine);
    }
	#endregion
}
