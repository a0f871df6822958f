/*
 * Shows one game entry icon. Refresh picks the enabled or disabled sprite and, for a locked,
 * unpurchased game whose stored end time is still ahead, runs a once-per-second countdown. Clicks
 * open the mini store while that countdown runs; otherwise they enter the game and store a new
 * cooldown end time. A disabled item raises OnClickDisableItem instead. ShowEffect, HideEffect and
 * Shake drive the particle, sound and shake feedback.
 */
using UnityEngine;

public class GameEnterBoxItem : DirtyObject
{
	public GameTemplate Template;
	public string Key = string.Empty;	
	protected bool mEnable = true;
	public delegate void EventClick(string pageName);
	public event EventClick OnClickDisableItem;

	#region object method
	public static GameEnterBoxItem Generate(
		string key, GameObject parent)
	{
		GameObject prefab = WJUtils.InstantiatePrefab(
			"UI/Game/Prefabs/Main/GameIconTemplate", parent);
		
		GameEnterBoxItem item = prefab.AddComponent<GameEnterBoxItem>();
		item.Key = key;
		item.Template = GameTemplate.Tem(key);
		
		return item;
	}

	protected UIButton mButton;
	protected UILabel mLimitTimeLab;
	protected UISprite mLimitLabRoot;
	protected UISprite mIcon;
	protected UISprite mNew;
	protected bool mTimeLimit = false;
	protected ParticleSystem mFx;


	private void Start()
	{
		mFx = Common.ShowParticles("Game_Open", this.gameObject, -1);
		mIcon = WJUtils.FindComponent<UISprite>(this.gameObject, "Icon");

		//time limitation
        mLimitTimeLab = WJUtils.FindComponent<UILabel>(this.gameObject, "LimitTime");
        mLimitLabRoot = WJUtils.FindComponent<UISprite>(this.gameObject, "board");
		mNew = WJUtils.FindComponent<UISprite>(this.gameObject, "New");

		mButton = this.gameObject.GetComponent<UIButton>();
		mButton.onClick.Add(new EventDelegate(this, "OnClickItem"));
        mFx.Stop();
	}

	protected void ResetCD()
	{
		System.DateTime date = System.DateTime.Now;
		date = date.AddSeconds(Template.CountDown);

		// Stores the cooldown end as DateTime ticks, now plus Template.CountDown seconds; Refresh
		// compares this value with the clock to decide whether to show the countdown.
		PlayerPrefs.SetString(Template.key + "_GAME_OPEN_TIME", date.Ticks.ToString());
		PlayerPrefs.Save();
	}
	


	protected int mCountDown = 0;
	protected void OnTick()
	{
		// The value is decremented before display, so the first tick already shows one second less
		// than Refresh computed. Example: 3726 becomes 3725, shown as 01:02:05.
		mCountDown--;
		if (mCountDown <= 0)
		{
			CancelInvoke("OnTick");

			// At zero the stored value is reset to "0", which parses to the earliest DateTime, so
			// later Refreshes treat the game as open.
			PlayerPrefs.SetString(Template.key + "_GAME_OPEN_TIME", "0");
			mFx.Play();

			mLimitLabRoot.alpha = 0;

			Dirty();
		}
		else
		{
			mLimitTimeLab.text = string.Format("{0:00}:{1:00}:{2:00}",
			                                  mCountDown / 3600,
			                                  mCountDown / 60 % 60,
			                                  mCountDown % 60);
		}
	}
	#endregion
	
	#region override Item
	protected override void Refresh()
	{
		base.Refresh();



		mEnable = GameManager.Instance.IsGameOpened(Key);

		mIcon.spriteName = mEnable ? Template.EnableIcon : Template.DisableIcon;

		mButton.normalSprite = mIcon.spriteName;

		mLimitLabRoot.alpha = 0;
		mTimeLimit = false;
		mButton.GetComponent<ButtonEffect>().NeedSoundEffect = true;
		CancelInvoke("OnTick");
		if (Template.IsLocked && !Common.IsGamePurchased() && mEnable)
		{
			System.DateTime date = System.DateTime.Now;
			// A missing key defaults to "0", tick zero, which is never later than now, so no
			// countdown starts.
			System.DateTime limit = new System.DateTime(
				long.Parse(PlayerPrefs.GetString(Template.key + "_GAME_OPEN_TIME", "0")));
			
			if (limit > date)
			{
				// Clamped so the countdown never exceeds one full Template.CountDown.
				mCountDown = Mathf.Clamp((int)(limit - date).TotalSeconds, 0, Template.CountDown);
				InvokeRepeating("OnTick", 0, 1);
				mTimeLimit = true;

                mButton.normalSprite = Template.DisableIcon;
				mButton.GetComponent<ButtonEffect>().NeedSoundEffect = false;
                mLimitLabRoot.alpha = 1;
			}
		}

	}
	
	private void OnClickItem()
	{
		if (mEnable)
		{
			if (mTimeLimit && Template.IsLocked && !Common.IsGamePurchased())
			{
				Store.ShowMiniStore(Store.StoreType.Game);
			}
			else
			{
				if (Template.StoryScene != string.Empty)
				{
					GameManager.Instance.EnterGame(Template.StoryScene);
				}
				else
				{
					GameManager.Instance.EnterGame(Key);
				}

				// Starts the cooldown after every entry, locked or not; Refresh only reads it for
				// locked, unpurchased games.
				ResetCD();
			}
		}
		else if (OnClickDisableItem != null)
		{
			OnClickDisableItem(Key);
		}
	}

	private void OnShake()
	{
		Animation ani = this.gameObject.GetComponent<Animation>();
		if (ani == null)
		{
			ani = this.gameObject.AddComponent<Animation>();
			// The clip is cloned and added only on the first shake; later shakes replay the
			// existing Animation.
			ani.clip = GameObject.Instantiate(Resources.Load("UI/Base/Animation/Button")) as AnimationClip;
			ani.AddClip(ani.clip, "Button(Clone)");
		}

		ani.Play();
	}
	#endregion

	#region effect method
	public void ShowEffect()
	{
		if (GameManager.Instance.IsLastOpenedGame(Key))
		{
			if (!Common.IsPlaySoundEffect("Main:004"))
			{
				Common.PlaySoundEffect("Main:004");
			}

			mFx.Play();
		}

		if (GameEnterBox.sHasNewDress && Template.key == "P004")
		{
			mNew.gameObject.SetActive(true);
		}
	}
	public void HideEffect()
	{
		Common.StopSoundEffect("Main:004");
		CancelInvoke("OnShake");

		mFx.Stop();
	}

	public void Shake()
	{
		CancelInvoke("OnShake");
		// Restarting the 0.3 s delay means repeated calls within that time produce a single shake.
		Invoke("OnShake", 0.3f);
	}



	#endregion
}
