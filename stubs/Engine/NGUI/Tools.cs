// Stand-in for NGUI's helpers (the UI kit is not rebuilt): NGUITools, NGUIMath, NGUIText, BetterList, RealTime.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUITools
{
	static AudioSource mSource;

	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

	public static bool GetActive(Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

	public static AudioSource PlaySound(AudioClip clip)
	{
		if (clip == null) return null;
		if (mSource == null)
		{
			GameObject go = new GameObject("NGUI Sound");
			UnityEngine.Object.DontDestroyOnLoad(go);
			mSource = go.AddComponent<AudioSource>();
		}
		mSource.PlayOneShot(clip);
		return mSource;
	}

	public static void AddWidgetCollider(GameObject go)
	{
		if (go == null) return;
		if (go.GetComponent<BoxCollider>() == null) go.AddComponent<BoxCollider>();
		UpdateWidgetCollider(go);
	}

	// The box collider is sized to the widgets under go.
	public static void UpdateWidgetCollider(GameObject go)
	{
		if (go == null) return;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null) return;
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, go.transform);
		box.center = b.center;
		box.size = new Vector3(b.size.x, b.size.y, 0f);
	}

	public static List<Transform> GetChildList(Transform parent, bool hideInactive, bool byName)
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < parent.childCount; ++i)
		{
			Transform t = parent.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		if (byName) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		return list;
	}
}

public static class NGUIMath
{
	public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
	{
		int i = (int)pv;
		return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
	}

	// Bounds of the enabled widgets under content, in relativeTo's space (rotations are left out).
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
	{
		bool any = false;
		Vector3 min = Vector3.zero, max = Vector3.zero;
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
		{
			if (!w.enabled) continue;
			Vector2 po = GetPivotOffset(w.pivot);
			Vector3 a = ToSpace(relativeTo, w.transform, new Vector3(-po.x * w.width, -po.y * w.height, 0f));
			Vector3 b = ToSpace(relativeTo, w.transform, new Vector3((1f - po.x) * w.width, (1f - po.y) * w.height, 0f));
			Vector3 lo = new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));
			Vector3 hi = new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));
			if (!any) { min = lo; max = hi; any = true; continue; }
			min = new Vector3(Math.Min(min.x, lo.x), Math.Min(min.y, lo.y), Math.Min(min.z, lo.z));
			max = new Vector3(Math.Max(max.x, hi.x), Math.Max(max.y, hi.y), Math.Max(max.z, hi.z));
		}
		return new Bounds((min + max) * 0.5f, max - min);
	}

	static Vector3 ToSpace(Transform relativeTo, Transform t, Vector3 p)
	{
		for (; t != null && t != relativeTo; t = t.parent)
		{
			Vector3 s = t.localScale;
			p = t.localPosition + new Vector3(p.x * s.x, p.y * s.y, p.z * s.z);
		}
		return p;
	}

	public static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
	{
		Vector2 offset = Vector2.zero;
		float contentX = maxRect.x - minRect.x, contentY = maxRect.y - minRect.y;
		if (contentX > maxArea.x - minArea.x) { float diff = contentX - (maxArea.x - minArea.x); minArea.x -= diff; maxArea.x += diff; }
		if (contentY > maxArea.y - minArea.y) { float diff = contentY - (maxArea.y - minArea.y); minArea.y -= diff; maxArea.y += diff; }
		if (minRect.x < minArea.x) offset.x += minArea.x - minRect.x;
		if (maxRect.x > maxArea.x) offset.x -= maxRect.x - maxArea.x;
		if (minRect.y < minArea.y) offset.y += minArea.y - minRect.y;
		if (maxRect.y > maxArea.y) offset.y -= maxRect.y - maxArea.y;
		return offset;
	}

	public static float SpringLerp(float strength, float deltaTime)
	{
		if (deltaTime > 1f) deltaTime = 1f;
		int ms = (int)MathF.Round(deltaTime * 1000f);
		float step = 0.001f * strength;
		float cumulative = 0f;
		for (int i = 0; i < ms; ++i) cumulative += (1f - cumulative) * step;
		return cumulative;
	}

	public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		return from + (to - from) * SpringLerp(strength, deltaTime);
	}

	// Slows the velocity down and returns how far it carries this step.
	public static Vector3 SpringDampen(ref Vector3 velocity, float strength, float deltaTime)
	{
		if (deltaTime > 1f) deltaTime = 1f;
		float dampening = 1f - strength * 0.001f;
		int ms = (int)MathF.Round(deltaTime * 1000f);
		float total = MathF.Pow(dampening, ms);
		Vector3 carried = velocity * ((total - 1f) / MathF.Log(dampening));
		velocity = velocity * total;
		return carried * 0.06f;
	}
}

public static class NGUIText
{
	static readonly Regex mSymbols = new Regex(@"\[(?:[0-9a-fA-F]{6}(?:[0-9a-fA-F]{2})?|[0-9a-fA-F]{2}|-|/?(?:b|i|u|s|c|sub|sup)|url=[^\]]*|/url)\]");

	// Removes NGUI's markup ([rrggbb], [-], [b], [url=...]...) from text.
	public static string StripSymbols(string text)
	{
		return text == null ? null : mSymbols.Replace(text, "");
	}
}

/// <summary>
/// In this stub, buffer always exists and starts with 8 slots. In NGUI it stays null until the
/// first Add, so code that reads buffer directly on an empty list gets an array here instead of
/// null.
/// </summary>
public class BetterList<T> : IEnumerable<T>
{
	public T[] buffer = new T[8];
	public int size;

	public T this[int i] { get { return buffer[i]; } set { buffer[i] = value; } }

	public void Add(T item)
	{
		if (size == buffer.Length) Array.Resize(ref buffer, size * 2);
		buffer[size++] = item;
	}

	public bool Remove(T item)
	{
		int index = Array.IndexOf(buffer, item, 0, size);
		if (index < 0) return false;
		--size;
		Array.Copy(buffer, index + 1, buffer, index, size - index);
		buffer[size] = default(T);
		return true;
	}


	public IEnumerator<T> GetEnumerator()
	{
		for (int i = 0; i < size; ++i) yield return buffer[i];
	}

	IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
}

// Time that runs on while the game's time scale is 0.
public class RealTime : MonoBehaviour
{
	public static float time { get { return Time.unscaledTime; } }

	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
