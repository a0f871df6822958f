using UnityEngine;
using System.Collections;

/// <summary>
/// Base of every page's root script (on the GameObject "PBase"). It hands the Unity messages on to
/// the Super* hooks, calls OnFinishLoading once the page has started, masks touches while leaving,
/// and goes to other scenes directly or through a loading scene.
/// </summary>
public abstract class PBase : MonoBehaviour
{
	/// <summary>
	/// True from a GotoScene until the next page has loaded.
	/// </summary>
	public static bool IsLoading { get; set; }

	/// <summary>
	/// The top-left menu made by CreateGameMenu; null on pages without one.
	/// </summary>
	protected GameObject mGameMenu;
	/// <summary>
	/// Full-screen collider that swallows touches while it is active.
	/// </summary>
	protected GameObject mEventMask;

	private void Awake()
	{
		Singleton<GameManager>.Instance.Pbase = this;
		SuperAwake();
		AutoInitLeftTopButton();
	}

	private void Start()
	{
		SuperStart();
		IsLoading = false;
		SetSceneTouchEnable(true);
		OnFinishLoading();
	}

	private void OnDestroy()
	{
		SuperDestroy();
	}

	protected virtual void SuperAwake()
	{
	}

	protected virtual void SuperStart()
	{
	}

	protected virtual void SuperDestroy()
	{
	}

	/// <summary>
	/// Called once the page is loaded and touches are let through.
	/// </summary>
	protected virtual void OnFinishLoading()
	{
	}

	protected abstract PageNumber GetPageNum();

	/// <summary>
	/// Pages with a top-left menu make it here, through CreateGameMenu.
	/// </summary>
	protected virtual void AutoInitLeftTopButton()
	{
	}

	/// <summary>
	/// Puts the menu prefab at the screen's top left; its "Goback" button calls OnClickGoback and its
	/// "Photo" button takes a snapshot.
	/// </summary>
	protected void CreateGameMenu(string prefabPath)
	{
		mGameMenu = WJUtils.InstantiatePrefab(prefabPath, GameObject.Find("UI Root/Screen_TopLeft"), false);
		WJUtils.FindComponent<UIButton>(mGameMenu, "Goback").onClick.Add(new EventDelegate(this, "OnClickGoback"));
		WJUtils.FindComponent<UIButton>(mGameMenu, "Photo").onClick.Add(new EventDelegate(this, "OnClickPhoto"));
	}

	protected void OnClickPhoto()
	{
		StartCoroutine(TakeSnapshot());
	}

	/// <summary>
	/// Reads the screen at the end of the frame, without the menu, and shows it in the page's LBSnapshot.
	/// </summary>
	private IEnumerator TakeSnapshot()
	{
		OnNotifySnapshotBefore();
		mGameMenu.SetActive(false);
		yield return new WaitForEndOfFrame();
		Texture2D snapshot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		snapshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		snapshot.Apply();
		mGameMenu.SetActive(true);
		OnNotifySnapshotAfter();
		LBSnapshot.Current.ShowSnapshot(snapshot);
	}

	protected virtual void OnClickGoback()
	{
	}

	protected virtual void OnNotityPurchased()
	{
	}

	protected virtual void OnNotityStoreClose()
	{
	}

	protected virtual void OnNotityGetFree(string getFreeLockKey, int rewarded)
	{
	}

	protected virtual void OnNotifySnapshotBefore()
	{
	}

	protected virtual void OnNotifySnapshotAfter()
	{
	}

	protected void HideAds()
	{
		Ads.HideBanner();
	}

	/// <summary>
	/// Adds the full-screen mask over the page's UI; it swallows touches until the page has loaded.
	/// </summary>
	protected void AutoInitEventMask()
	{
		UIWidget widget = NGUITools.AddChild<UIWidget>(GameObject.Find("UI Root"));
		widget.gameObject.AddComponent<BoxCollider>().size = new Vector3(9999, 9999);
		widget.depth = 999;
		widget.name = "Event Mask";
		mEventMask = widget.gameObject;
	}

	public void SetSceneTouchEnable(bool enable)
	{
		if (mEventMask == null) {
			if (enable) {
				return;
			}
			AutoInitEventMask();
		}
		mEventMask.SetActive(!enable);
	}

	public void GotoScene(string sceneName)
	{
		SetSceneTouchEnable(false);
		IsLoading = true;
		Application.LoadLevel(sceneName);
	}

	/// <summary>
	/// Goes to the loading scene, which then loads sceneName.
	/// </summary>
	public void GotoScene(string sceneName, string loadingSceneName)
	{
		LoadingScene.sNextScene = sceneName;
		GotoScene(loadingSceneName);
	}

	/// <summary>
	/// While the page is on, store purchases and closed reward videos reach its OnNotity* hooks.
	/// </summary>
	private void OnEnable()
	{
		Store.OnStorePurchasedCallback += OnNotityPurchased;
		WJUtils.OnGetFreeRewardVideoClose += OnNotityGetFree;
	}

	private void OnDisable()
	{
		Store.OnStorePurchasedCallback -= OnNotityPurchased;
		WJUtils.OnGetFreeRewardVideoClose -= OnNotityGetFree;
	}
}
