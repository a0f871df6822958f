// Stand-in for NGUI 3.x NGUITools: finding components in parents, adding children, sprites and widget colliders.
using UnityEngine;

public static class NGUITools
{
	// The first T on go or its parents; looks only at the components there (a missing one is not made up).
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
		{
			T[] found = t.GetComponents<T>();
			if (found.Length > 0) return found[0];
		}
		return null;
	}

	public static T FindInParents<T>(Transform trans) where T : Component
	{
		return FindInParents<T>(trans != null ? trans.gameObject : null);
	}

	// A new object under parent, at its origin, on its layer.
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	// A new child named after T (without its "UI"), holding a new T.
	public static T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject go = AddChild(parent);
		string name = typeof(T).Name;
		go.name = name.StartsWith("UI") ? name.Substring(2) : name;
		return go.AddComponent<T>();
	}

	public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
	{
		UISprite sprite = AddChild<UISprite>(go);
		sprite.spriteName = spriteName;
		return sprite;
	}

	// A trigger box around the object's widget, so that touches find it.
	public static void AddWidgetCollider(GameObject go)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		UIWidget[] widgets = go.GetComponents<UIWidget>();
		if (widgets.Length > 0) box.size = new Vector3(widgets[0].width, widgets[0].height, 0f);
	}
}
