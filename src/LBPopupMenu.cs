/*
 * Builds a corner-anchored NGUI popup menu from sprite names. A main button toggles a horizontal
 * and a vertical row of buttons that slide out from it, and two further rows stay visible just
 * past the ends of those rows. There is also an optional more-games button and a music button that
 * swaps to a mute sprite. Awake builds every button once, and each routes its clicks to
 * OnButtonClick, which toggles the menu for the main button and otherwise forwards the click by
 * SendMessage. ToggleMenu flips m_opened first; HOTween then moves buttons to positions computed
 * from m_originPosition, the main sprite's size, ButtonSpace and the anchor side.
 */
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

[RequireComponent(typeof(UIAnchor))]
public class LBPopupMenu : MonoBehaviour
{
	public delegate void EventCloseMenu();
	public delegate void EventOpenMenu();

	public UIAtlas ButtonAtlas;		// 按钮图集
	public string ButtonMain;		// 名称
	public string ButtonMainOpened;	// 展开图片

	/// <summary>
	/// Entries are sprite names, and the code later finds and identifies buttons by these same
	/// strings (Find in _OpenMenu and RemoveButton, name tests in OnButtonClick), so a button
	/// object carries its sprite's name.
	/// </summary>
	public List<string> ButtonHorizontal;	// 横向按钮列表
	public List<string> ButtonVertical;		// 竖向按钮
	/// <summary>
	/// The outside rows are created visible and closing never hides them; opening and closing only
	/// move them past or back from the sliding rows.
	/// </summary>
	public List<string> ButtonHorizontalOutSide;	// 多余横向按钮
	public List<string> ButtonVerticalOutSide;		// 多余竖向按钮

	/// <summary>
	/// This button gets the extra mute sprite only when the name appears in a list given to
	/// CreateOtherButtons and ButtonMusicMute is set.
	/// </summary>
	public string ButtonMusic;	// 音量开关
	public string ButtonMusicMute; // 静音

	public string ButtonMoreGame;	// 更多游戏按钮

	public AudioClip ClickAudioClip;	// 点击声音
	public GameObject ClickTarget;		// 回调
	public string ClickTargetMethod;	// 回调函数
	public AnimationClip ClickAnimation; // 点击动画
	/// <summary>
	/// Duration in seconds of every open, close and reposition tween.
	/// </summary>
	public float ANIMATION_TIME = 0.2f;	// 动画时间
	/// <summary>
	/// Left at zero, the main button's position is derived from its sprite size and the anchor
	/// corner; any other value is used as its local position as is.
	/// </summary>
	public Vector2 ButtonPosition = Vector2.zero;
	/// <summary>
	/// The main and more-games buttons use this depth, and row buttons count down from it, so the
	/// first listed button sits one below the main one.
	/// </summary>
	public int ButtonDepth = 500;		// 起始深度
	public int ButtonSpace = 10;		// 按钮间隔
	/// <summary>
	/// ToggleMenu flips this before any position is computed, and the position helpers read it to
	/// decide whether the open rows take up space.
	/// </summary>
	private bool m_opened;				// 是否已经打开
	private GameObject m_buttonMain;	// 主按钮
	private UIButton m_buttonMainUIButton;
	/// <summary>
	/// Every row is spaced by this main-sprite size plus ButtonSpace, whatever the other sprites'
	/// own sizes are.
	/// </summary>
	private Vector2 m_buttonSize;		// 按钮大小
	/// <summary>
	/// Resting position of the main button, and the point that closed row buttons collapse onto.
	/// </summary>
	private Vector2 m_originPosition;	// 原点位置
	private GameObject m_buttonMainSprite;	// 主按钮
	private GameObject m_buttonMainOpenedSprite; // 展开
	private GameObject m_buttonMusicSprite; 	// 声音
	private GameObject m_buttonMusicMuteSprite;	// 静音
	private GameObject m_buttonMoreGame;		// 更多游戏
	private GameObject m_verticalOutSideGo;		// 竖向Go
	private GameObject m_horizontalOutSideGo;	// 横向Go
	/// <summary>
	/// Holds the last instance to wake; OnDestroy clears it only if it still points at that
	/// instance.
	/// </summary>
	public static LBPopupMenu Current = null;
	
	public event EventOpenMenu OnOpenMenu;
	public event EventCloseMenu OnCloseMenu;
	//////////////////////////////////////////////////////////////////////////

	void Awake()
	{
		// InitPopupMenu does nothing when ButtonAtlas or ButtonMain is missing, and then every
		// button field stays null.
		InitPopupMenu();
		Current = this;
		// Keeps the music sprites in step when mute changes; OnDestroy removes the handler again.
		WJSound2D.OnMuteCallback += OnMuteCallback;
	}

	void OnDestroy() 
	{
		if(LBPopupMenu.Current == this)
		{
			LBPopupMenu.Current = null;
		}
		WJSound2D.OnMuteCallback -= OnMuteCallback;
	}

	/// <summary>
	/// Every button, whatever its parent, calls this component's OnButtonClick; the optional click
	/// animation is stored under the clip name that OnButtonClick plays.
	/// </summary>
	GameObject AddButton(string spriteName, int depth, GameObject parent = null)
	{
		parent = parent == null ? gameObject : parent;
		GameObject go = WJNGUITools.AddButton(parent, ButtonAtlas, spriteName, depth, this, "OnButtonClick");
		
		if(ClickAnimation)
		{
			Animation animation = go.AddComponent<Animation>();
			animation.AddClip(ClickAnimation, "ClickAni");
			animation.playAutomatically = false;
		}

		return go;
	}

	/// <summary>
	/// 创建主按钮
	/// </summary>
	void CreateMainButton()
	{
		// New Main button
		m_buttonMain = AddButton(ButtonMain, ButtonDepth);
		m_buttonMainUIButton = m_buttonMain.GetComponent<UIButton>();
		// The sprite child is found by the ButtonMain name, so it must carry its sprite's name.
		m_buttonMainSprite = m_buttonMain.transform.Find(ButtonMain).gameObject;	// 获取主按钮图片
		UISprite spriteMain = m_buttonMainSprite.GetComponent<UISprite>();			// 获取图片长宽
		m_buttonSize = new Vector2(spriteMain.width, spriteMain.height);			// 主按钮长款
		// 根据Anchor计算偏移
		if( ButtonPosition.x == 0 && ButtonPosition.y == 0)
		{
			// Width is an integer, so division truncates: an 81×60 sprite gives 40+1 = 41 and 30+1
			// = 31, and on TopRight these become −41 and −31.
			float offX = spriteMain.width / 2 + 1;		//偏移宽/2 并 +1 用于右移1像素
			float offY = spriteMain.height / 2 + 1;		//偏移高/2 并 +1 用于右移1像素
			UIAnchor uiAnchor = GetComponent<UIAnchor>();
			// Only the four corners change the signs; any other side keeps both offsets positive,
			// as BottomLeft does.
			switch(uiAnchor.side)
			{
				case UIAnchor.Side.BottomLeft:	// Default 不变
					break;
				case UIAnchor.Side.BottomRight:	// x为负
					offX = -offX;
					break;
				case UIAnchor.Side.TopLeft:		// y为负
					offY = -offY;
					break;
				case UIAnchor.Side.TopRight:	// x y 为负
					offX = -offX;
					offY = -offY;
					break;
				default:
					break;
			}
			//留1px用于当手动把菜单移动到屏幕边界时使用参考	2013-5-15
			m_originPosition = new Vector2(offX, offY);
		}
		else
		{
			//使用手动设置的值
			m_originPosition = ButtonPosition;
		}
		m_buttonMain.transform.localPosition = m_originPosition;
		
		//已展开按钮
		if(!string.IsNullOrEmpty(ButtonMainOpened) )
		{
			// The opened sprite is added as a second sprite on the main button at the same depth,
			// and stays hidden until ToggleMenu shows it in place of the main sprite.
			UISprite spriteOpened = WJNGUITools.AddSprite(m_buttonMain, ButtonAtlas, ButtonMainOpened, ButtonDepth);
			m_buttonMainOpenedSprite = spriteOpened.gameObject;
			m_buttonMainOpenedSprite.SetActive(false);
		}		
	}

	void CreateHorizontalOutSideButtons(ref List<string> spriteNames)
	{
		// The holder lets the outside row be walked by child index in list order; the buttons are
		// then snapped at once to their closed slots.
		m_horizontalOutSideGo = NGUITools.AddChild(gameObject);
		m_horizontalOutSideGo.name = "HorizontalOutSide";
		CreateOtherButtons(ref spriteNames, true, m_horizontalOutSideGo);
		ResetHorizontalOutSideButtonsPosition(true);
	}

	protected void CreateVerticalOutSideButtons(ref List<string> spriteNames)
	{
		// This is the vertical counterpart: its own holder, and buttons created visible and
		// snapped to their closed slots.
		m_verticalOutSideGo = NGUITools.AddChild(gameObject);
		m_verticalOutSideGo.name = "VerticalOutSide";
		CreateOtherButtons(ref spriteNames, true, m_verticalOutSideGo);
		ResetVerticalOutSideButtonsPosition(true);
	}

	/// <summary>
	/// 创建其他按钮 音量和其它按钮
	/// </summary>
	/// <param name="spriteNames">Sprite names.</param>
	void CreateOtherButtons(ref List<string> spriteNames, bool isshowd = false, GameObject parent = null)
	{
		GameObject go;
		// Depths count down from ButtonDepth: with 500 and three names they are 499, 498 and 497.
		// Every button starts stacked on m_originPosition and stays hidden unless isshowd is set.
		int depth = ButtonDepth;
		foreach(string name in spriteNames)
		{
			depth--;
			go = AddButton(name, depth, parent);
			go.transform.localPosition = m_originPosition;
			
			// 声音按钮系统添加两个图片
			if(name == ButtonMusic && !string.IsNullOrEmpty(ButtonMusicMute))
			{
				m_buttonMusicSprite = go.transform.Find(ButtonMusic).gameObject;
				m_buttonMusicMuteSprite = WJNGUITools.AddSprite(go, ButtonAtlas, ButtonMusicMute, depth).gameObject;
				RefreshMusicButton();
			}
			
			go.SetActive(isshowd);
		}		
	}

	/// <summary>
	/// 创建更多游戏
	/// </summary>
	void CreateMoreGameButton()
	{
		// With no name set, m_buttonMoreGame stays null and MoveMoreGameButton does nothing.
		if(string.IsNullOrEmpty(ButtonMoreGame))
		{
			return;
		}
		m_buttonMoreGame = AddButton(ButtonMoreGame, ButtonDepth, null);
		m_buttonMoreGame.transform.localPosition = GetMoreGameButtonToPosition();
	}

	void OnButtonClick()
	{
		// Sound and animation play for every button. The main button then only toggles, because
		// ToggleMenu sends the callback itself; every other button forwards this component to
		// ClickTarget.
		if (ClickAudioClip) 
		{
			WJSound2D.PlayEffect(ClickAudioClip, false, 1.0f, 0);
		} 
		if (ClickAnimation) 
		{
			// This uses the clip that AddButton added; when ClickAnimation is unset, no button has
			// an Animation.
			Animation animation = UIButton.current.gameObject.animation;
			if (animation) 
			{
				animation.Play("ClickAni");
			}
		} 

		string name = UIButton.current.name;

		if (name == ButtonMain) 
		{
			ToggleMenu();
			return;
		} 
		else if(name == ButtonMusic)
		{
			// Flips the global mute only; the sprite swap happens through OnMuteCallback.
			WJSound2D.Mute = !WJSound2D.Mute;
		}
		
		if(ClickTarget != null && !string.IsNullOrEmpty(ClickTargetMethod))
		{
			ClickTarget.SendMessage(ClickTargetMethod, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Places the i-th listed button at the origin plus (i+1) steps: with origin (41, 31) and step
	/// (90, 0), three buttons land at x 131, 221 and 311. Buttons are found by name among this
	/// object's direct children.
	/// </summary>
	void _OpenMenu(ref List<string> buttonNames, Vector2 step)
	{
		GameObject go;
		Transform mainTransform = gameObject.transform;
		Vector3 init = m_originPosition;
		for(int i = 0; i < buttonNames.Count; ++i)
		{
			init.x += step.x;
			init.y += step.y;
			go = mainTransform.Find(buttonNames[i]).gameObject;
			go.SetActive(true);

			// Killing any running tween first lets a reopen during a close start from wherever the
			// button is, instead of two tweens driving it.
			HOTween.Kill(go.transform);
			HOTween.To(go.transform, ANIMATION_TIME, "localPosition",init, false, EaseType.EaseOutBack, 0);
		}
	}

	/// <summary>
	/// All listed buttons slide back onto the origin and are hidden only when each tween completes,
	/// so they stay visible while moving.
	/// </summary>
	void _CloseMenu(ref List<string> buttonNames)
	{
		GameObject go;
		Transform mainTransform = gameObject.transform;
		Vector3 fini = m_originPosition;
		for(int i = 0; i < buttonNames.Count; ++i)
		{
			go = mainTransform.Find(buttonNames[i]).gameObject;
			
			HOTween.Kill(go.transform);
			HOTween.To(go.transform, ANIMATION_TIME, new TweenParms().Prop("localPosition", fini)
			           		.Ease(EaseType.Linear).OnComplete(OnCloseMenuComplete, go));
		}
	}

	public void OnCloseMenuComplete(TweenEvent e)
	{
		// parms[0] is the button that _CloseMenu passed to OnComplete; its scale is also reset to
		// one.
		GameObject go = (GameObject)e.parms[0];
		go.SetActive(false);
		go.transform.localScale = Vector3.one;
	}
		
	
	
	//==================================================
	/// <summary>
	/// 按钮位置计算
	/// </summary>
	/// <param name="clickCallback">是否回调</param>
	void _OpenMenu(bool clickCallback)
	{
		// The step between neighbours is one main-sprite size plus ButtonSpace, signed so that
		// rows grow away from the corner: with an 80×60 sprite and ButtonSpace 10 on TopRight, x =
		// −90 and y = −70.
		float x = m_buttonSize.x + ButtonSpace;
		float y = m_buttonSize.y + ButtonSpace;
		UIAnchor uiAnchor = GetComponent<UIAnchor>();
		switch(uiAnchor.side)
        {
            case UIAnchor.Side.TopLeft:     y = -y;				break;
            case UIAnchor.Side.TopRight:     x = -x; y = -y;		break;
            case UIAnchor.Side.BottomLeft:						break;
            case UIAnchor.Side.BottomRight:  x = -x;			break;
			// For a non-corner side this returns before moving anything or raising OnOpenMenu,
			// while ToggleMenu has already set m_opened.
			default:											return;
        }
		_OpenMenu(ref ButtonHorizontal, new Vector2(x, 0));
		_OpenMenu(ref ButtonVertical, new Vector2(0, y));
		// m_opened is already true here, so the outside rows and more-games button are pushed
		// beyond the open rows.
		ResetHorizontalOutSideButtonsPosition();
		ResetVerticalOutSideButtonsPosition();
		MoveMoreGameButton();
		if(OnOpenMenu != null)
		{
			OnOpenMenu();
		}
	}

	/// <summary>
	/// 返还主按钮位置
	/// </summary>
	/// <param name="clickCallback">Click callback.</param>
	void _CloseMenu(bool clickCallback)
	{
		// m_opened is already false here, so the helpers return the outside rows and more-games
		// button to the slot next to the main button.
		_CloseMenu(ref ButtonHorizontal);
		_CloseMenu(ref ButtonVertical);
		MoveMoreGameButton();
		ResetHorizontalOutSideButtonsPosition();
		ResetVerticalOutSideButtonsPosition();
		if(OnCloseMenu != null)
		{
			OnCloseMenu();
		}
	}

	//=================================================
	
	/// <summary>
	/// 刷新音符按钮
	/// </summary>
	void RefreshMusicButton()
	{
		bool isMute = WJSound2D.Mute;
		// Nothing happens until CreateOtherButtons has made both music sprites.
		if(m_buttonMusicSprite != null && m_buttonMusicMuteSprite != null)
		{
			m_buttonMusicSprite.SetActive(isMute ? false : true);
			m_buttonMusicMuteSprite.SetActive(isMute ? true : false);
		}
	}

	/// <summary>
	/// 获取横向外部按钮位置
	/// </summary>
	/// <returns>The horizontal out side button position.</returns>
	/// <param name="index">Index.</param>
	Vector3 GetHorizontalOutSideButtonPosition(int index)
	{
		//===获取菜单是哪个规则的===
		UIAnchor uiAnchor = GetComponent<UIAnchor>();
		UIAnchor.Side side = uiAnchor.side;
		Vector3 toPosition = m_originPosition;		//主按钮此次所在位置
		
		// Example with 3 horizontal entries, an 80-wide sprite and ButtonSpace 10: when open,
		// index 0 sits (3+1+0)×90 = 360 from the origin and index 1 at 450; when closed, index 0
		// sits at 90.
		int numX = m_opened ? ButtonHorizontal.Count : 0;
		float offsetX = (numX + 1 + index) * (m_buttonSize.x + ButtonSpace);
		// Left corners grow toward +x and right corners toward −x; any other side leaves the
		// button on the origin.
		switch(side)
		{
			case UIAnchor.Side.BottomLeft:
			case UIAnchor.Side.TopLeft:
				toPosition.x += offsetX;
				break;
				
			case UIAnchor.Side.BottomRight:
			case UIAnchor.Side.TopRight:
				toPosition.x -= offsetX;
				break;
				
			default:
				break;
		}
		return toPosition;
	}

	/// <summary>
	/// 获取竖向外部按钮位置
	/// </summary>
	/// <returns>The vertical out side button position.</returns>
	/// <param name="index">Index.</param>
	Vector3 GetVerticalOutSideButtonPosition(int index)
	{
		UIAnchor uiAnchor = GetComponent<UIAnchor>();
		UIAnchor.Side side = uiAnchor.side;
		Vector3 toPosition = m_originPosition;		//主按钮此次所在位置
		
		// Top corners grow downward and bottom corners upward, by (open vertical count + 1 +
		// index) × (height + ButtonSpace).
		int numY = m_opened ? ButtonVertical.Count : 0;
		float offsetY = (numY + 1 + index) * (m_buttonSize.y + ButtonSpace);
		switch(side)
		{
			case UIAnchor.Side.TopLeft:
			case UIAnchor.Side.TopRight:
				toPosition.y -= offsetY;
				break;
				
			case UIAnchor.Side.BottomLeft:
			case UIAnchor.Side.BottomRight:
				toPosition.y += offsetY;
				break;
				
			default:
				break;
		}
		return toPosition;
	}

	/// <summary>
	/// With immediately true, as at creation, buttons snap into place; otherwise they tween,
	/// overshooting when opening and linear when closing.
	/// </summary>
	void ResetHorizontalOutSideButtonsPosition(bool immediately = false)
	{
		for(int i = 0; i < m_horizontalOutSideGo.transform.childCount; ++i)
		{
			Transform child = m_horizontalOutSideGo.transform.GetChild(i);
			HOTween.Kill(child);
			if(immediately)
			{
				child.localPosition = GetHorizontalOutSideButtonPosition(i);
			}
			else
			{
				HOTween.To(child, ANIMATION_TIME, "localPosition",GetHorizontalOutSideButtonPosition(i), false, m_opened ? EaseType.EaseOutBack : EaseType.Linear, 0);
			}
		}
	}

	void ResetVerticalOutSideButtonsPosition(bool immediately = false)
	{
		for(int i = 0; i < m_verticalOutSideGo.transform.childCount; ++i)
		{
			Transform child = m_verticalOutSideGo.transform.GetChild(i);
			HOTween.Kill(child);
			if(immediately)
			{
				child.localPosition = GetVerticalOutSideButtonPosition(i);
			}
			else
			{
				HOTween.To(child, ANIMATION_TIME, "localPosition",GetVerticalOutSideButtonPosition(i), false, m_opened ? EaseType.EaseOutBack : EaseType.Linear, 0);
			}
		}
	}

	Vector3 GetMoreGameButtonToPosition()
	{
		UIAnchor uiAnchor = GetComponent<UIAnchor>();
		UIAnchor.Side side = uiAnchor.side;
		Vector3 toPosition = m_originPosition;	//主按钮此次所在位置
		
		int numY = m_opened ? ButtonVertical.Count : 0;
		// Takes the first slot past the vertical row: with 2 vertical entries, a 60-high sprite
		// and ButtonSpace 10, that is 3×70 = 210 when open and 70 when closed.
		float offsetY = (numY + 1) * (m_buttonSize.y + ButtonSpace);
		switch(side)
		{
			case UIAnchor.Side.TopLeft:
			case UIAnchor.Side.TopRight:
				toPosition.y -= offsetY;
				break;
				
			case UIAnchor.Side.BottomLeft:
			case UIAnchor.Side.BottomRight:
				toPosition.y += offsetY;
				break;
				
			default:
				break;
		}
		return toPosition;
	}

	void MoveMoreGameButton()
	{
		if( m_buttonMoreGame != null)
		{
			Vector3 toPosition = GetMoreGameButtonToPosition();
			
			//===开始移动按钮===
			HOTween.Kill(m_buttonMoreGame.transform);
			HOTween.To(m_buttonMoreGame.transform, ANIMATION_TIME, "localPosition",toPosition, false, m_opened ? EaseType.EaseOutBack : EaseType.Linear, 0);
		}
	}

	void OnMuteCallback(bool isMute)
	{
		RefreshMusicButton();
	}

	/// <summary>
	/// 初始化菜单
	/// </summary>
	public void InitPopupMenu()
	{
		if(ButtonAtlas == null || string.IsNullOrEmpty(ButtonMain))
		{
			return;
		}
		
		// Order matters: CreateMainButton sets m_buttonSize and m_originPosition, which every
		// later button and position helper reads.
		CreateMainButton();
		
		// The two sliding rows are created hidden; the outside rows are created shown.
		CreateOtherButtons(ref ButtonHorizontal);
		CreateOtherButtons(ref ButtonVertical);
		CreateVerticalOutSideButtons(ref ButtonVerticalOutSide);
		CreateHorizontalOutSideButtons(ref ButtonHorizontalOutSide);
		
		CreateMoreGameButton();
			
	}

	/// <summary>
	/// 打开关闭切换菜单
	/// </summary>
	public void ToggleMenu(bool clickCallback = true)
	{
		//如果不设置UIButton current对象为null的话
		//会在OpenMenu的时候,自动调用添加到ButtonHorizontalList中,导致数据错误
		//clickCallback = false表示是调用OpenMenu而不是调用OnButtonClick()
		UIButton.current = m_buttonMainUIButton;

		// Flipped before any positioning, because the position helpers use m_opened to count the
		// open rows.
		m_opened = !m_opened;
		if(m_buttonMainOpenedSprite != null)		//开启
		{
			m_buttonMainSprite.gameObject.SetActive(!m_opened);
			m_buttonMainOpenedSprite.gameObject.SetActive(m_opened);
		}

		if(m_opened)
		{
			if(m_buttonMainOpenedSprite != null)	//变成关闭按钮
			{
				// tweenTarget is moved so that the UIButton's hover and press colouring applies to
				// whichever sprite is now visible.
				m_buttonMainUIButton.tweenTarget = m_buttonMainOpenedSprite.gameObject;
			}
			_OpenMenu(clickCallback);
		}
		else
		{
			if(m_buttonMainOpenedSprite != null)	//变成开启按钮
			{
				m_buttonMainUIButton.tweenTarget = m_buttonMainSprite.gameObject;
			}
			_CloseMenu(clickCallback);
		}

		// With clickCallback false, for example OpenMenu(false), ClickTarget is not told of the
		// toggle.
		if(clickCallback && ClickTarget != null && !string.IsNullOrEmpty(ClickTargetMethod))
		{
			ClickTarget.SendMessage(ClickTargetMethod, this, SendMessageOptions.DontRequireReceiver);
		}
		UIButton.current = null;

	}

	public bool IsOpened{
		get{
			return m_opened;
		}
	}
	

	public void OpenMenu(bool clickCallback = true)
	{
		// Toggles only when the state differs, so a repeated call does nothing.
		if(m_opened == false)
		{
			ToggleMenu(clickCallback);
		}
	}

	public void CloseMenu(bool clickCallback = true)
	{
		if(m_opened == true)
		{
			ToggleMenu(clickCallback);
		}
	}

	public void RemoveButton(string name)
	{
		//1.将options中名为name的按钮删除
		int i = ButtonHorizontal.IndexOf(name);
		if(i != -1)
		{
			ButtonHorizontal.RemoveAt(i);
		}
		else if((i = ButtonVertical.IndexOf(name)) != -1)
		{
			ButtonVertical.RemoveAt(i);
		}
		
		//2._popupMenu里的按钮(场景里的)删除
		Transform t = transform.Find(name);
		if(t != null)
		{
			Destroy(t.gameObject);
		}
		
		//3.如果存在多出来的消除没用的null
		//按优先级顺序操作
		else if((i = ButtonHorizontalOutSide.IndexOf(name)) != -1)
		{
			ButtonHorizontalOutSide.RemoveAt(i);
			t = m_horizontalOutSideGo.transform.Find(name);
			if(t != null)
			{
				// Taken out of the row at once (Destroy waits for the frame's end), so the
				// others close up over its slot.
				t.parent = null;
				Destroy(t.gameObject);
			}
			ResetHorizontalOutSideButtonsPosition();
		}
		else if((i = ButtonVerticalOutSide.IndexOf(name)) != -1)
		{
			ButtonVerticalOutSide.RemoveAt(i);
			t = m_verticalOutSideGo.transform.Find(name);
			if(t != null)
			{
				t.parent = null;
				Destroy(t.gameObject);
			}
			ResetVerticalOutSideButtonsPosition();
		}
		
		//4.重新设置菜单按钮数目(恢复到正常位置)
		//直接关闭菜单
		CloseMenu();
	}

	/// <summary>
	/// 设置从当前主按钮离屏幕边缘的距离
	/// </summary>
	/// <param name="newDpOffset">New dp offset.</param>
	public void SetDpOffset(Vector2 newDpOffset)
	{
		UIAnchor uiAnchor = GetComponent<UIAnchor>();
		// The offset is converted with WJUtils.Dp2Pixel before it is stored as the anchor's pixel
		// offset.
		uiAnchor.pixelOffset = WJUtils.Dp2Pixel(newDpOffset);
	}

	public void SetPixelOffset(Vector2 newPixelOffset)
	{
		UIAnchor uiAnchor = GetComponent<UIAnchor>();
		uiAnchor.pixelOffset = newPixelOffset;
	}

	public Vector2 GetPixelOffset()
	{
		UIAnchor uiAnchor = GetComponent<UIAnchor>();
		return uiAnchor.pixelOffset;
	}
}
