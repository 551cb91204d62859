// Stand-in for NGUI's event parts (the UI kit is not rebuilt): EventDelegate, UICamera (with the host's tap dispatch).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Wraps only a parameterless code callback. NGUI's EventDelegate can also name a target and method
/// set in the Inspector, with parameters, which this stub cannot.
/// </summary>
public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public bool oneShot;

	public EventDelegate(Callback call) { mCallback = call; }

	// A callback on a destroyed object is no longer valid, as in NGUI.
	public bool isValid
	{
		get
		{
			if (mCallback == null) return false;
			return !(mCallback.Target is UnityEngine.Object target) || target != null;
		}
	}

	public bool Execute()
	{
		if (!isValid) return false;
		mCallback();
		return true;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del == null) { ++i; continue; }
			del.Execute();
			if (i >= list.Count) break;
			if (list[i] != del) continue;
			if (del.oneShot) { list.RemoveAt(i); continue; }
			++i;
		}
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		foreach (EventDelegate d in list)
			if (d != null && d.mCallback == callback) return d;
		EventDelegate del = new EventDelegate(callback);
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		foreach (EventDelegate d in list)
			if (d != null && d.mCallback == ev.mCallback) return;
		list.Add(ev);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		for (int i = 0; i < list.Count; ++i)
		{
			if (list[i] != null && list[i].mCallback == callback)
			{
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}
}

/// <summary>
/// Unlike NGUI's UICamera, which raycasts mouse, touch and key input every frame, this stub has no
/// Update and reads no input. Press, click, select and submit events reach objects only through Tap
/// and Submit below.
/// </summary>
public class UICamera : MonoBehaviour
{
	public enum ClickNotification { Always, BasedOnDelta }

	public class MouseOrTouch
	{
		public Vector2 pos;
		public GameObject current;
		public GameObject pressed;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	public static BetterList<UICamera> list = new BetterList<UICamera>();
	public static UICamera current;
	public static Camera currentCamera;
	public static int currentTouchID = -100;
	public static MouseOrTouch currentTouch;
	public static Vector3 lastWorldPosition;
	public static GameObject hoveredObject;

	static GameObject mSelected;

	public LayerMask eventReceiverMask = -1;

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	public static GameObject selectedObject
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			GameObject old = mSelected;
			mSelected = value;
			Notify(old, "OnSelect", false);
			Notify(mSelected, "OnSelect", true);
		}
	}

	void OnEnable() { list.Add(this); }

	void OnDisable() { list.Remove(this); }

	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	// Stand-in API (not NGUI): a click on go as the camera's raycast would deliver it, for the host's `tap NAME`.
	public static bool Tap(GameObject go)
	{
		if (!Begin(go)) return false;
		Notify(go, "OnPress", true);
		Notify(go, "OnPress", false);
		if (go.activeInHierarchy) go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		End();
		return true;
	}

	// Stand-in API (not NGUI): the submit key on go (sends OnSubmit).
	public static bool Submit(GameObject go)
	{
		if (!Begin(go)) return false;
		if (go.activeInHierarchy) go.SendMessage("OnSubmit", SendMessageOptions.DontRequireReceiver);
		End();
		return true;
	}

	// An inactive object, one whose collider is off, or one no enabled UICamera takes events from is not hit.
	static bool Begin(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		Collider col = go.GetComponent<Collider>();
		if (col != null && !col.enabled) return false;
		current = null;
		for (int i = 0; i < list.size; ++i)
		{
			if (list[i].enabled && (list[i].eventReceiverMask.value & (1 << go.layer)) != 0) { current = list[i]; break; }
		}
		if (list.size > 0 && current == null) return false;
		currentCamera = current != null ? current.cachedCamera : Camera.main;
		currentTouchID = -1;
		currentTouch = new MouseOrTouch();
		currentTouch.current = go;
		currentTouch.pressed = go;
		lastWorldPosition = go.transform.position;
		hoveredObject = go;
		selectedObject = go;
		return true;
	}

	static void End()
	{
		currentTouch = null;
		currentTouchID = -100;
	}
}
