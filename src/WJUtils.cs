using UnityEngine;

/// <summary>
/// The studio's utilities: scene helpers, screen and NGUI coordinates, platform calls.
/// </summary>
public static class WJUtils
{
	#region Scene

	/// <summary>
	/// Instantiates the prefab at the Resources path, named as the prefab. Under a parent it keeps
	/// the prefab's local transform, or takes the parent's own when resetTransform is set.
	/// </summary>
	public static GameObject InstantiatePrefab(string path, GameObject parent = null, bool resetTransform = false)
	{
		GameObject prefab = Resources.Load<GameObject>(path);
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.name = prefab.name;
		if (parent != null) {
			go.transform.SetParent(parent.transform, false);
			parent.AddChild(go, resetTransform);
		}
		return go;
	}

	/// <summary>
	/// Parents child under parent, keeping its world place unless resetTransform puts it at the
	/// parent's origin with no rotation and unit scale.
	/// </summary>
	public static void AddChild(this GameObject parent, GameObject child, bool resetTransform)
	{
		child.transform.parent = parent.transform;
		if (resetTransform) {
			child.transform.localPosition = Vector3.zero;
			child.transform.localRotation = Quaternion.identity;
			child.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// A direct child (or a path below root), or null.
	/// </summary>
	public static GameObject FindGameObjectByName(GameObject root, string name)
	{
		Transform t = root.transform.Find(name);
		return t != null ? t.gameObject : null;
	}

	/// <summary>
	/// The first object of that name among all of root's descendants, depth first. When there is
	/// none, it is looked up as a direct child (which a placeholder makes up).
	/// </summary>
	public static GameObject FindGameObjectByNameInAllChildren(GameObject root, string name)
	{
		Transform t = FindInAllChildren(root.transform, name);
		return t != null ? t.gameObject : FindGameObjectByName(root, name);
	}

	private static Transform FindInAllChildren(Transform root, string name)
	{
		for (int i = 0; i < root.childCount; i++) {
			Transform child = root.GetChild(i);
			if (child.name == name) {
				return child;
			}
			child = FindInAllChildren(child, name);
			if (child != null) {
				return child;
			}
		}
		return null;
	}

	public static T FindComponent<T>(GameObject root, string name) where T : Component
	{
		GameObject go = FindGameObjectByNameInAllChildren(root, name);
		return go != null ? go.GetComponent<T>() : null;
	}

	/// <summary>
	/// Whether the camera's ray through the screen point hits go's collider. With onlyThisCollider
	/// other colliders in the way don't count; else the nearest collider hit must be go's.
	/// </summary>
	public static bool IsScreenPointHitGameObject(Vector3 screenPos, GameObject go, Camera cam, bool onlyThisCollider)
	{
		RaycastHit hit;
		return IsScreenPointHitGameObject(screenPos, go, cam, out hit, onlyThisCollider);
	}

	public static bool IsScreenPointHitGameObject(Vector3 screenPos, GameObject go, Camera cam, out RaycastHit hit, bool onlyThisCollider)
	{
		Ray ray = cam.ScreenPointToRay(screenPos);
		if (onlyThisCollider) {
			hit = new RaycastHit();
			return go.collider != null && go.collider.Raycast(ray, out hit, float.MaxValue);
		}
		return Physics.Raycast(ray, out hit) && hit.collider.gameObject == go;
	}

	/// <summary>
	/// Screen pixels to NGUI units of the UI root.
	/// </summary>
	public static float Pixel2Ngui(float v)
	{
		return v * NGUITools.FindInParents<UIRoot>(UICamera.mainCamera.gameObject).pixelSizeAdjustment;
	}

	public static Vector2 Pixel2Ngui(this Vector2 v)
	{
		return v * Pixel2Ngui(1f);
	}

	public static Vector3 Pixel2Ngui(Vector3 v)
	{
		return v * Pixel2Ngui(1f);
	}

	/// <summary>
	/// Density-independent units (160 a inch) to screen pixels.
	/// </summary>
	public static Vector2 Dp2Pixel(Vector2 dp)
	{
		return dp * (Screen.dpi / 160f);
	}

	/// <summary>
	/// The colour of a hue in degrees at full saturation and the given value (HSV).
	/// </summary>
	public static Color Hue2RGB(int hue, float value)
	{
		float h = (hue % 360) / 60f;
		float x = value * (1 - Mathf.Abs(h % 2 - 1));
		switch ((int)h) {
			case 0: return new Color(value, x, 0);
			case 1: return new Color(x, value, 0);
			case 2: return new Color(0, value, x);
			case 3: return new Color(0, x, value);
			case 4: return new Color(x, 0, value);
			default: return new Color(value, 0, x);
		}
	}

	/// <summary>
	/// Whether the point is inside the polygon (even-odd rule); never inside an empty one.
	/// </summary>
	public static bool IsPointInPoly(Vector2 point, Vector2[] poly)
	{
		bool inside = false;
		for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++) {
			if ((poly[i].y > point.y) != (poly[j].y > point.y)
				&& point.x < (poly[j].x - poly[i].x) * (point.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x) {
				inside = !inside;
			}
		}
		return inside;
	}

	/// <summary>
	/// The point of the segment a-b nearest to point, and its distance.
	/// </summary>
	public static void ClosestPointOnLine(Vector2 a, Vector2 b, Vector2 point, out Vector2 closest, out float distance)
	{
		Vector2 ab = b - a;
		float t = ab.sqrMagnitude > 0 ? Mathf.Clamp01(Vector2.Dot(point - a, ab) / ab.sqrMagnitude) : 0;
		closest = a + ab * t;
		distance = Vector2.Distance(point, closest);
	}

	#endregion

	#region Platform

	public enum ChartboostLocation
	{
		LevelComplete
	}

	/// <summary>
	/// Gems the offerwall paid. Its handlers are kept by the offerwall service, which calls them.
	/// </summary>
	public static event ED_Void_I OnOfferwallCallback
	{
		add { Offerwall.OnReward += value; }
		remove { Offerwall.OnReward -= value; }
	}

	/// <summary>
	/// A rewarded video closed: its get-free key, and 1 when it rewarded (the key is unlocked by
	/// then), else 0.
	/// </summary>
	public static event System.Action<string, int> OnGetFreeRewardVideoClose;

	public static void ShowMoreGameButton(int x, int y, int width, int height, string appId, string url, char c, bool flag)
	{
		Ads.ShowMoreGamesButton(x, y, width, height, appId, url);
	}

	public static void HideMoreGameButton()
	{
		Ads.HideMoreGamesButton();
	}

	public static void ShowForParentDialog(string appId, string url)
	{
		Ads.ShowForParentsDialog(appId, url);
	}

	/// <summary>
	/// An interstitial as the player leaves to play, unless ads were bought off.
	/// </summary>
	public static void ShowChartboostOnPlayButton(bool show)
	{
		if (show && !Common.IsAdsRemoved()) {
			Ads.ShowChartboost("PlayButton");
		}
	}

	public static bool IsGetFreeRewardVideoReady(bool flag)
	{
		return RewardedVideo.IsReady();
	}

	public static void PlayGetFreeRewardVideo(string getFreeKey, bool flag = false)
	{
		RewardedVideo.Play(getFreeKey, (rewarded) => {
			if (rewarded) {
				SetGetFreeUnlocked(getFreeKey, true);
			}
			if (OnGetFreeRewardVideoClose != null) {
				OnGetFreeRewardVideoClose(getFreeKey, rewarded ? 1 : 0);
			}
		});
	}

	/// <summary>
	/// Whether a rewarded video unlocked that key (kept in PlayerPrefs).
	/// </summary>
	public static bool IsGetFreeUnlocked(string key)
	{
		return PlayerPrefs.GetInt("[get_free_" + key + "]", 0) == 1;
	}

	public static void SetGetFreeUnlocked(string key, bool unlocked)
	{
		PlayerPrefs.SetInt("[get_free_" + key + "]", unlocked ? 1 : 0);
		PlayerPrefs.Save();
	}

	#endregion
}
