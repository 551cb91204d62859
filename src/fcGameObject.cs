using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Child lookups by name. Inactive children are searched too, since views start hidden; a name that
/// isn't there gives null.
/// </summary>
public static class fcGameObject
{
	public static GameObject FindChild(this GameObject root, string name)
	{
		if (root == null)
		{
			return null;
		}
		foreach (Transform child in root.transform)
		{
			if (child.name == name)
			{
				return child.gameObject;
			}
		}
		foreach (Transform child in root.transform)
		{
			GameObject found = FindChild(child.gameObject, name);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// Finds the named child's T. With add set, a child without T gets one.
	/// </summary>
	public static T FindComponent<T>(this GameObject root, string name, ref T comp, bool add = false) where T : Component
	{
		GameObject go = FindChild(root, name);
		comp = go == null ? null : go.GetComponent<T>();
		if (go != null && comp == null && add)
		{
			comp = go.AddComponent<T>();
		}
		return comp;
	}

	public static T FindComponent<T>(this GameObject root, string name, out T comp) where T : Component
	{
		comp = null;
		return FindComponent<T>(root, name, ref comp);
	}

	public static void FindChilds(GameObject root, string name, ref List<GameObject> list)
	{
		if (list == null)
		{
			list = new List<GameObject>();
		}
		foreach (Transform child in root.transform)
		{
			if (child.name == name)
			{
				list.Add(child.gameObject);
			}
			FindChilds(child.gameObject, name, ref list);
		}
	}

	public static void FindComponentsInchild<T>(GameObject root, ref List<T> list) where T : Component
	{
		if (list == null)
		{
			list = new List<T>();
		}
		list.AddRange(root.GetComponentsInChildren<T>(true));
	}
}
