using UnityEngine;

/// <summary>
/// A modal message: the prefab's "Text" label shows the text; style OK shows the "OK" button,
/// YesNo the "Yes" and "No" buttons. A tap closes the box and hands its result to the callback.
/// </summary>
public class MessageBox : PopupBoxBase
{
	public enum MessageBoxStyle
	{
		OK,
		YesNo
	}

	public enum MessageBoxResult
	{
		OK,
		Yes,
		No
	}

	public delegate void EventResult(MessageBoxResult result);

	/// <summary>
	/// Built under "UI Root" and named "MessageBox"; style is a MessageBoxStyle.
	/// </summary>
	public static MessageBox Popup(string text, int style, EventResult callback, string prefabPath)
	{
		MessageBox box = WJUtils.InstantiatePrefab(prefabPath, GameObject.Find("UI Root"), true).AddComponent<MessageBox>();
		box.name = "MessageBox";
		box.mStyle = (MessageBoxStyle)style;
		box.mCallback = callback;
		WJUtils.FindComponent<UILabel>(box.gameObject, "Text").text = text;
		box.Show(null);
		return box;
	}

	protected MessageBoxStyle mStyle;
	protected EventResult mCallback;

	protected override void SuperStart()
	{
		base.SuperStart();
		InitButton("OK", MessageBoxResult.OK, mStyle == MessageBoxStyle.OK);
		InitButton("Yes", MessageBoxResult.Yes, mStyle == MessageBoxStyle.YesNo);
		InitButton("No", MessageBoxResult.No, mStyle == MessageBoxStyle.YesNo);
	}

	protected void InitButton(string name, MessageBoxResult result, bool shown)
	{
		UIButton btn = WJUtils.FindComponent<UIButton>(gameObject, name);
		btn.gameObject.SetActive(shown);
		btn.onClick.Add(new EventDelegate(() => OnResult(result)));
	}

	protected void OnResult(MessageBoxResult result)
	{
		Hide(null, true);
		if (mCallback != null)
		{
			mCallback(result);
		}
		// A second tap during the hide must not answer again.
		mCallback = null;
	}
}
