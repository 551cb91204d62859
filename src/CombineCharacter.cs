using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Dresses a character model: equipment and body parts are child objects of the model, one per
/// slot (the part's tag); equipping a part replaces the part of the same slot. Effects are hung
/// on named bones.
/// </summary>
public static class CombineCharacter
{
	const string _HELMET_TAG = "Helmet";
	const string _BASE_TAG = "BaseParts";

	public static GameObject Instantiate(Object obj)
	{
		return Object.Instantiate(obj) as GameObject;
	}

	// The renderer of a part model, loaded and made; null when the model is missing.
	public static SkinnedMeshRenderer Load_HighResouceModel(string model)
	{
		GameObject go = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate(model);
		return go == null ? null : go.GetComponentInChildren<SkinnedMeshRenderer>();
	}

	// Models are used at one resolution here, so the model stays as it is.
	public static void Change_HighResouceModel(ref GameObject go)
	{
	}

	public static void Change_BaseParts(ref GameObject go, SkinnedMeshRenderer renderer)
	{
		if (renderer == null)
		{
			return;
		}
		renderer.gameObject.tag = _BASE_TAG;
		Equip(ref go, renderer, true);
	}

	public static void Equip(ref GameObject go, SkinnedMeshRenderer renderer, bool is_show)
	{
		if (go == null || renderer == null)
		{
			return;
		}
		Unequip(ref go, renderer.gameObject.tag);
		renderer.gameObject.transform.SetParent(go.transform, false);
		renderer.gameObject.SetActive(is_show);
	}

	public static void Unequip(ref GameObject go, string tag)
	{
		if (go == null || tag == "Untagged")
		{
			return;
		}
		foreach (GameObject part in _FindParts(go, tag))
		{
			part.transform.SetParent(null);
			Object.Destroy(part);
		}
	}

	public static void HideHelmat(ref GameObject go, bool hide)
	{
		if (go == null)
		{
			return;
		}
		foreach (GameObject part in _FindParts(go, _HELMET_TAG))
		{
			part.SetActive(!hide);
		}
	}

	// Hangs obj on the bone of that name (the model's root when there is none).
	public static void AttachCharacterParts(ref GameObject go, ref GameObject obj, string bone_name)
	{
		if (go == null || obj == null)
		{
			return;
		}
		Transform bone = go.transform.Find(bone_name);
		obj.transform.SetParent(bone != null ? bone : go.transform, false);
		obj.transform.localPosition = Vector3.zero;
	}

	public static void DestoryCharacterParts(ref GameObject go, string tag)
	{
		Unequip(ref go, tag);
	}

	static List<GameObject> _FindParts(GameObject go, string tag)
	{
		List<GameObject> result = new List<GameObject>();
		foreach (Transform child in go.GetComponentsInChildren<Transform>(true))
		{
			if (child.gameObject != go && child.gameObject.tag == tag)
			{
				result.Add(child.gameObject);
			}
		}
		return result;
	}
}
