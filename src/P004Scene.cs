/*
 * Sets up the dress-up mini-game: it swaps the scene's Pony object for a P004Pony, then creates
 * the dress chest aimed at that pony, so the pony must exist first. Finishing a dress-up turns the
 * back button into an OK button once, and going back completes the game.
 */
using System;
using UnityEngine;

public class P004Scene : PMiniGame
{
	public P004Scene()
	{
	}

	protected override void SuperAwake()
	{
		base.SuperAwake();
	}

	protected override void SuperStart()
	{
		base.SuperStart();
		this.InitPony();
		this.InitDressChest();
	}

	protected override void OnFinishLoading()
	{
		base.OnFinishLoading();
	}

	protected override void SuperDestroy()
	{
		base.SuperDestroy();
	}

	protected void InitDressChest()
	{
		this.mDressChest = P004DressChest.Generate();
		this.mDressChest.TargetPony = this.mPony;
		this.mDressChest.DressupMinInterval = this.DressupMinInterval;
		this.mDressChest.OnDressDone += new ED_Void(this.OnDressDone);
	}

	protected void InitPony()
	{
		this.mPony = P004Pony.Replace(GameObject.Find("Pony"));
	}

	protected void ShowOkBtn()
	{
		if (!this.mIsOkBtnShowd)
		{
			UIButton gobackButton = WJUtils.FindComponent<UIButton>(this.mGameMenu, "Goback");
			gobackButton.normalSprite = "but_ok";
			// The flag limits the sprite swap and the particle effect to the first finished
			// dress-up.
			Common.ShowParticles("ChangeOkButton", gobackButton.gameObject, 2f);
			this.mIsOkBtnShowd = true;
		}
	}

	protected override void OnClickGoback()
	{
		this.CompleteGame(0f, 0, 0, false);
	}

	protected void OnDressDone()
	{
		this.ShowOkBtn();
	}

	protected override PageNumber GetPageNum()
	{
		return PageNumber.P004;
	}

	protected override void OnNotityGetFree(string getFreeLockKey, int rewarded)
	{
		base.OnNotityGetFree(getFreeLockKey, rewarded);
		// A free reward or a purchase changes which dresses are unlocked, so the chest rebuilds
		// its list.
		this.mDressChest.RefreshCurDressesList();
	}

	protected override void OnNotityPurchased()
	{
		base.OnNotityPurchased();
		this.mDressChest.RefreshCurDressesList();
	}

	protected P004Pony mPony;

	protected P004DressChest mDressChest;

	protected bool mIsOkBtnShowd;

	public float DressupMinInterval = 0.3f;
}
