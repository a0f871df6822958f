/*
 * Makes one of a group of sibling toggle buttons selectable at a time. It shows either
 * SelectedButton or UnSelectedButton and can fade a linked page. Selecting one CheckBox deselects
 * the others found under the same parent. Dirty then defers the visual update to Refresh, which
 * runs on the next Update.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

public class CheckBox : DirtyObject
{
	public int Tag = 0;
	public UIButton SelectedButton;
	public UIButton UnSelectedButton;
	public GameObject TargetPage;

	protected bool mIsSelected = false;
	public bool IsSelected
	{
		get { return mIsSelected; }
		set 
		{ 
			// Only a real change acts. Because of that, setting the siblings to false does not
			// recurse back into this group.
			if(mIsSelected != value)
			{
				mIsSelected = value;
				if(mIsSelected)
				{
					// GetComponentsInChildren on the parent also returns this CheckBox and any
					// deeper descendants, which is why this one is skipped below.
					var checkBoxes = QueryCheckBoxsInParent();
					if(checkBoxes != null)
					{
						for(int i = 0; i < checkBoxes.Length; i++)
						{
							if(checkBoxes[i] != this) checkBoxes[i].IsSelected = false;
						}
					}
				}
				Dirty();
			}
		}
	}

	void Start()
	{
		// Both buttons must be assigned before Start. The handlers are bound by method name.
		SelectedButton.onClick.Add(new EventDelegate(this, "OnClickSelecteBtn"));
		UnSelectedButton.onClick.Add(new EventDelegate(this, "OnClickUnSelecteBtn"));
	}

	protected CheckBox[] QueryCheckBoxsInParent()
	{
		return transform.parent.gameObject.GetComponentsInChildren<CheckBox>();
	}
	public delegate void EventCheckBox(CheckBox sender);
	public event EventCheckBox OnClick;
	protected void OnClickSelecteBtn()
	{
		if(OnClick != null) OnClick(this);
	}
	/// <summary>
	/// OnClick fires before the state changes. Clicking the already selected button only raises the
	/// event.
	/// </summary>
	protected void OnClickUnSelecteBtn()
	{
		if(OnClick != null) OnClick(this);
		IsSelected = true;
	}
	
	protected override void Refresh()
	{
		base.Refresh();
		SelectedButton.gameObject.SetActive(mIsSelected);
		UnSelectedButton.gameObject.SetActive(!mIsSelected);

		if(TargetPage)
		{
			var panel = TargetPage.GetComponent<UIPanel>();
			if(panel)
			{
				// Any running fade on the panel is stopped first, so quick toggles don't leave two
				// alpha tweens fighting.
				HOTween.Kill(panel);
				if(mIsSelected)
				{
					panel.gameObject.SetActive(true);
					if(panel.alpha != 1.0f)
					{
						HOTween.To(panel, 0.3f, "alpha", 1);
					}
				}
				else
				{
					if(panel.alpha != 0.0f)
					{
						TweenParms parms = new TweenParms();
						parms.Prop("alpha", 0);
						// The page is hidden only after the 0.3 s fade-out completes.
						parms.OnComplete(delegate() {
							panel.gameObject.SetActive(false);
						});
						HOTween.To(panel, 0.3f, parms);
					}
				}
			}
			else 
			{
				TargetPage.gameObject.SetActive(mIsSelected);
			}
		}
	}
}
