// Stand-in for NGUI 3.x UICamera: the scene's UI camera, and the touch events NGUI sends to the object under a finger.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
		public Vector2 totalDelta;
		public GameObject current;
		public GameObject pressed;
		public GameObject dragged;
		public GameObject last;
		public bool dragStarted;
		public bool pressStarted;
		public bool touchBegan;
	}

	// On a touch screen a drag starts once the finger has moved this many pixels, and a touch moved that far is no click.
	const float TouchThreshold = 40f;

	// The touch being handled, while its events are sent.
	public static MouseOrTouch currentTouch;
	public static int currentTouchID = -100;

	static List<UICamera> mCameras = new List<UICamera>();
	static Dictionary<int, MouseOrTouch> mTouches = new Dictionary<int, MouseOrTouch>();

	void OnEnable()
	{
		mCameras.Add(this);
	}

	void OnDisable()
	{
		mCameras.Remove(this);
	}

	// The camera of the first UI camera; scenes are not written, so when there is none a blank one is placed
	// where NGUI puts it, "UI Root/Camera": orthographic, the root's two units high.
	public static Camera mainCamera
	{
		get
		{
			mCameras.RemoveAll(c => c == null);
			if (mCameras.Count == 0)
			{
				GameObject.Find("UI Root").GetComponent<UIRoot>();
				GameObject go = GameObject.Find("UI Root/Camera");
				Camera cam = go.GetComponent<Camera>();
				cam.orthographic = true;
				cam.orthographicSize = 1f;
				cam.nearClipPlane = -10f;
				cam.farClipPlane = 10f;
				go.AddComponent<UICamera>();
			}
			return mCameras[0].camera;
		}
	}

	// The touch of that finger, made when it is not down yet.
	public static MouseOrTouch GetTouch(int id)
	{
		MouseOrTouch touch;
		if (!mTouches.TryGetValue(id, out touch))
		{
			touch = new MouseOrTouch();
			mTouches.Add(id, touch);
		}
		return touch;
	}

	// Stand-in internals (not NGUI): the player's finger goes down on go at its screen point (from the UI camera
	// under a UIRoot, else Camera.main), moves by move in the given steps, and is lifted, a frame between each.
	// An inactive object, one whose collider is disabled, or an invisible widget receives nothing. Returns what happened.
	public static string Touch(GameObject go, Vector2 move, int steps)
	{
		if (!go.activeInHierarchy) return go.name + " is inactive: nothing received";
		Collider col = go.collider;
		if (col != null && !col.enabled) return go.name + " has its collider disabled: nothing received";
		// NGUI's raycast passes over a widget that can't be seen
		UIWidget[] widgets = go.GetComponents<UIWidget>();
		if (widgets.Length > 0 && widgets[0].alpha < 0.001f) return go.name + " is invisible (alpha " + widgets[0].alpha + "): nothing received";
		Camera cam = CameraOf(go);
		MouseOrTouch touch = GetTouch(0);
		touch.pos = cam.WorldToScreenPoint(go.transform.position);
		// NGUI's raycast meets only colliders that take its events: a finger on one with no script to take them (the
		// colour wheel's swatches, which the game's own ray looks for) lands on the nearest one under it that has
		UIRoot root = NGUITools.FindInParents<UIRoot>(go);
		if (!TakesTouches(go))
			foreach (RaycastHit hit in Physics.RaycastAll(cam.ScreenPointToRay(touch.pos)))
				if (TakesTouches(hit.collider.gameObject) && NGUITools.FindInParents<UIRoot>(hit.collider.gameObject) == root) { go = hit.collider.gameObject; break; }
		touch.current = touch.last = go;
		string result = go.name + " at " + touch.pos;
		Process(touch, true, false);
		Finger(TouchPhase.Began, touch);
		for (int i = 0; i < steps; ++i)
		{
			EngineLoop.Step();
			touch.delta = move / steps;
			touch.pos += touch.delta;
			Process(touch, false, false);
			Finger(touch.delta == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved, touch);
		}
		EngineLoop.Step();
		touch.delta = Vector2.zero;
		Process(touch, false, true);
		Finger(TouchPhase.Ended, touch);
		return result;
	}

	// Stand-in internals: the camera that sees the player's finger on go, and the screen point where it touches go; under
	// a UIRoot (made up with the UI camera), or with no active scene camera left (a scene that turned it off), the UI camera.
	static Camera CameraOf(GameObject go)
	{
		Camera ui = mainCamera;
		return NGUITools.FindInParents<UIRoot>(go) != null || Camera.main == null ? ui : Camera.main;
	}

	public static Vector2 ScreenPoint(GameObject go)
	{
		return CameraOf(go).WorldToScreenPoint(go.transform.position);
	}

	// The finger as the engine's Input.touches holds it for the next frame, at the point NGUI is given.
	static void Finger(TouchPhase phase, MouseOrTouch touch)
	{
		Input.SetTouches(new UnityEngine.Touch { phase = phase, position = touch.pos });
	}

	// Sends what NGUI sends for a touch going down, moving or lifted: OnPress(true); OnDragStart once it has moved
	// far enough, then OnDrag(delta); OnDragEnd, OnPress(false) and, unless it was dragged away, OnClick.
	static void Process(MouseOrTouch touch, bool down, bool up)
	{
		currentTouchID = 0;
		currentTouch = touch;
		if (down)
		{
			touch.pressStarted = true;
			touch.pressed = touch.dragged = touch.current;
			touch.totalDelta = Vector2.zero;
			touch.dragStarted = false;
			Notify(touch.pressed, "OnPress", true);
		}
		else if (touch.pressed != null && touch.delta != Vector2.zero)
		{
			touch.totalDelta += touch.delta;
			if (!touch.dragStarted && touch.totalDelta.magnitude > TouchThreshold)
			{
				touch.dragStarted = true;
				touch.delta = touch.totalDelta;
				Notify(touch.dragged, "OnDragStart", null);
			}
			if (touch.dragStarted) Notify(touch.dragged, "OnDrag", touch.delta);
			touch.last = touch.current;
		}
		if (up)
		{
			touch.pressStarted = false;
			if (touch.pressed != null)
			{
				if (touch.dragStarted) Notify(touch.dragged, "OnDragEnd", null);
				Notify(touch.pressed, "OnPress", false);
				if (touch.pressed == touch.current && touch.totalDelta.magnitude < TouchThreshold) Notify(touch.pressed, "OnClick", null);
			}
			touch.dragStarted = false;
			touch.pressed = touch.dragged = null;
			mTouches.Remove(currentTouchID);
		}
		currentTouch = null;
	}

	static bool TakesTouches(GameObject go)
	{
		return System.Array.Exists(go.GetComponents<MonoBehaviour>(), m => EngineLoop.FindMethod(m.GetType(), "OnPress", null) != null || EngineLoop.FindMethod(m.GetType(), "OnClick", null) != null);
	}

	static void Notify(GameObject go, string message, object arg)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
	}
}
