/*
 * Shows a captured screenshot in a framed panel. ShowSnapshot loads the texture, stretches the
 * frame to the image's aspect ratio and starts a black screen fade. When the fade reports back, it
 * waits 0.3 s and then shows the frame and an opaque mask. Awake finds the mask, frame and texture
 * children by name and hooks frame children whose names start with "Button" to OnButtonClick;
 * CloseSnapshot hides the frame and mask again.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(UIPanel), typeof(UIAnchor))]
public class LBSnapshot : MonoBehaviour
{
	/// <summary>
	/// 点击回调
	/// </summary>
	public GameObject ButtonClickTarget;
	public string ButtonClickTargetMethod;

	/// <summary>
	/// 点击声音
	/// </summary>
	public AudioClip ButtonClickAudioClip;

	/// <summary>
	/// 背景
	/// </summary>
	private Transform m_snapshotBgTransform;
	
	/// <summary>
	/// 快照
	/// </summary>
	private Transform m_snapshotTransform;
	private UITexture m_snapshotUITexture;
	
	private int m_textureMaxWidth;
	private int m_textureMaxHeight;
	private Vector3 m_snapshotBgDefaultScale;
	private GameObject m_maskSprite;

	public static LBSnapshot Current = null;
	
	void Awake()
	{
		m_maskSprite = transform.Find("MaskTexture").gameObject;
		m_maskSprite.SetActive(false);
		m_maskSprite.GetComponent<UITexture>().alpha = 0.01f;

		m_snapshotBgTransform = transform.Find("SnapshotBg");
		m_snapshotBgTransform.gameObject.SetActive(false);
		m_snapshotBgDefaultScale = m_snapshotBgTransform.localScale;
		
		m_snapshotTransform = transform.Find("SnapshotBg/SnapshotTexture");
		m_snapshotUITexture = m_snapshotTransform.GetComponent<UITexture>();
		// The texture's starting on-screen size (widget size times scale) is kept as the box every
		// snapshot is fitted into, because ShowSnapshot resets the scale to one.
		m_textureMaxWidth = (int)(m_snapshotUITexture.width * m_snapshotTransform.localScale.x);
		m_textureMaxHeight = (int)(m_snapshotUITexture.height * m_snapshotTransform.localScale.y);
		
		foreach(Transform child in m_snapshotBgTransform)
		{
			if(child.gameObject.name.StartsWith("Button"))
			{
				child.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnButtonClick));
			}
		}
		
		Current = this;
	}
	
	void OnDestroy()
	{
		if(LBSnapshot.Current == this)
		{
			LBSnapshot.Current = null;
		}
	}

	void OnButtonClick()
	{
		// ButtonClose first closes the panel; every button then plays the sound and sends its own
		// name to the target.
		string name = UIButton.current.name;
		if(name == "ButtonClose")
		{
			CloseSnapshot();
		}
		
		if(ButtonClickAudioClip != null)
		{
			WJSound2D.PlayEffect(ButtonClickAudioClip, false, 1.0f, 0);
		}
		
		if(ButtonClickTarget != null && !string.IsNullOrEmpty(ButtonClickTargetMethod))
		{
			ButtonClickTarget.SendMessage(ButtonClickTargetMethod, name, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Passed to ShowScreenFade as its completion callback: it releases the fade and delays showing
	/// the frame.
	/// </summary>
	void OnCameraEffectComplete(WJScreenFade fade)
	{
		fade.Release();
		Invoke("SetSnapshotVisible", 0.3f);
	}

	void SetSnapshotVisible()
	{
		m_maskSprite.SetActive(true);
		m_maskSprite.GetComponent<UITexture>().alpha = 1;
		m_snapshotBgTransform.gameObject.SetActive(true);
	}

	/// <summary>
	/// 显示屏幕快照
	/// </summary>
	/// <param name="texture">Texture.</param>
	public void ShowSnapshot(Texture2D texture)
	{
		m_snapshotUITexture.mainTexture = texture;
		m_snapshotUITexture.width = m_textureMaxWidth;
		m_snapshotUITexture.height = m_textureMaxHeight;
		m_snapshotTransform.localScale = Vector3.one;

		Vector2 snapshotBgNewScale = m_snapshotBgDefaultScale;
		// Example: a 400×300 box (ratio 1.33) and a 1280×720 shot (1.78) give scale 1.33, so the
		// frame is stretched 1.33 times wide; a 1024×768 shot gives 1.
		float texturePixelWptH = (float)texture.width / texture.height;
		float maxPixelWptH = (float)m_textureMaxWidth / m_textureMaxHeight;
		float scale = texturePixelWptH / maxPixelWptH;
		snapshotBgNewScale.x = scale;
		snapshotBgNewScale.y = 1;
		m_snapshotBgTransform.localScale = snapshotBgNewScale;
		
		Vector3 scaleChild = Vector3.one;
		foreach(Transform child in m_snapshotBgTransform)
		{
			if(child.gameObject.name.StartsWith("Button"))
			{
				// The buttons get the inverse x scale (0.75 in that example), so the frame's
				// stretch does not distort them.
				scaleChild.x = 1 / snapshotBgNewScale.x;
				scaleChild.y = 1;
				child.localScale = scaleChild;
			}
		}

		WJScreenFade.ShowScreenFade(WJScreenFade.FadeMode.FadeOut, Color.black, 0.5f, 
		                                OnCameraEffectComplete, 100);

		// The mask appears at once at its low alpha, and SetSnapshotVisible later makes it opaque.
		m_maskSprite.SetActive(true);
	}
	
	/// <summary>
	/// 关闭截图
	/// </summary>
	public void CloseSnapshot()
	{
		m_maskSprite.SetActive(false);
		m_maskSprite.GetComponent<UITexture>().alpha = 0.01f;
		m_snapshotBgTransform.gameObject.SetActive(false);
	}
}
