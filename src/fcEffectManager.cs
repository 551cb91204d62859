/*
 * LoadDataEffectList fills the two lookup tables that the type-based CreateEffect overloads,
 * GetAbnormalEffectInfo and PreloadBattleResource read, so it has to run before them; until then a
 * type resolves to an empty name and creation returns null. Every CreateEffect and CreateUIEffect
 * call ends in the name-based overload with position and rotation, which instantiates the prefab,
 * makes sure it carries an fcEffectObject and records it. DestroyEffect drops one recorded effect
 * and destroys it, and Clear destroys every one still recorded.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Spawns and removes effect prefabs. The effect table (EffectList.txt, tab separated: Kind,
/// Name, File, Pos, Icon) maps each fcE_EFFECT_TYPE to its prefab (Kind "Effect") and gives each
/// fcE_ABNORMAL_TYPE its default buff effect, marker position and icon (Kind "Abnormal").
/// </summary>
public class fcEffectManager : fcSingleton<fcEffectManager>
{
	Dictionary<fcE_EFFECT_TYPE, string> _effect_list = new Dictionary<fcE_EFFECT_TYPE, string>();
	Dictionary<fcE_ABNORMAL_TYPE, fcAbnormalEffctInfo> _abnormal_effect_list = new Dictionary<fcE_ABNORMAL_TYPE, fcAbnormalEffctInfo>();
	/// <summary>
	/// Every effect created here, kept so that Clear can remove those still alive.
	/// </summary>
	List<fcEffectObject> _effect_objects = new List<fcEffectObject>();

	public bool LoadDataEffectList()
	{
		fcDataLoader loader = new fcDataLoader();
		if (loader.LoadText("EffectList.txt") == false)
		{
			return false;
		}
		fcDataSheet sheet = loader.FindSheet("EffectList.txt");
		if (sheet == null)
		{
			return false;
		}

		// Clearing first makes a reload replace the tables. A row that fails to load returns false
		// after this point, which leaves the tables holding only the rows read before it.
		_effect_list.Clear();
		_abnormal_effect_list.Clear();
		sheet.Begin();
		while (sheet.Next())
		{
			string kind = string.Empty;
			string name = string.Empty;
			string file = string.Empty;
			// A missing Kind, Name or File column fails the whole load. An empty cell reads as "".
			if (!sheet.GetData("Kind", ref kind) || !sheet.GetData("Name", ref name) || !sheet.GetData("File", ref file))
			{
				return false;
			}

			// Any Kind other than "Abnormal" is loaded as an effect row.
			if (kind == "Abnormal")
			{
				fcAbnormalEffctInfo info = new fcAbnormalEffctInfo();
				info.buff_effect = file;
				// Pos and Icon are optional, since their results are ignored; a missing column
				// leaves the field as constructed.
				sheet.GetData("Pos", ref info.pos);
				sheet.GetData("Icon", ref info.icon);
				// Enum.Parse is case-sensitive here and throws on a name that is not in the enum,
				// instead of returning false. A repeated name overwrites the earlier row.
				_abnormal_effect_list[(fcE_ABNORMAL_TYPE)Enum.Parse(typeof(fcE_ABNORMAL_TYPE), name)] = info;
			}
			else
			{
				_effect_list[(fcE_EFFECT_TYPE)Enum.Parse(typeof(fcE_EFFECT_TYPE), name)] = file;
			}
		}
		return true;
	}

	public fcAbnormalEffctInfo GetAbnormalEffectInfo(fcE_ABNORMAL_TYPE type)
	{
		fcAbnormalEffctInfo info = null;
		_abnormal_effect_list.TryGetValue(type, out info);
		return info;
	}

	public string GetEffectName(fcE_EFFECT_TYPE type)
	{
		string name = null;
		_effect_list.TryGetValue(type, out name);
		// An unknown type gives "", so the CreateEffect call it feeds returns null.
		return name ?? string.Empty;
	}

	public fcEffectObject CreateEffect(fcE_EFFECT_TYPE type, Vector3 pos, Quaternion rot, float scale)
	{
		return CreateEffect(GetEffectName(type), pos, rot, scale, 1.0f, true);
	}

	public fcEffectObject CreateEffect(fcE_EFFECT_TYPE type, Vector3 pos, float scale)
	{
		return CreateEffect(GetEffectName(type), pos, Quaternion.identity, scale, 1.0f, true);
	}

	// Attached to the object and following it.
	public fcEffectObject CreateEffect(fcE_EFFECT_TYPE type, GameObject parent)
	{
		fcEffectObject eo = CreateEffect(GetEffectName(type), parent.transform.position, parent.transform.rotation, 1.0f, 1.0f, true);
		if (eo != null)
		{
			// Assigning the parent keeps the world position set at creation. From then on the
			// effect follows the parent.
			eo.transform.parent = parent.transform;
		}
		return eo;
	}

	public fcEffectObject CreateEffect(string name, float scale, float speed, bool is_preload)
	{
		return CreateEffect(name, Vector3.zero, Quaternion.identity, scale, speed, is_preload);
	}

	/// <summary>
	/// Null when the name is empty or the prefab cannot be loaded.
	/// </summary>
	public fcEffectObject CreateEffect(string name, Vector3 pos, Quaternion rot, float scale, float speed, bool is_preload)
	{
		if (string.IsNullOrEmpty(name))
		{
			return null;
		}
		GameObject go = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate(name);
		if (go == null)
		{
			return null;
		}
		go.transform.position = pos;
		go.transform.rotation = rot;

		// A prefab without the component still gets one, so every recorded entry is an
		// fcEffectObject.
		fcEffectObject eo = go.GetComponent<fcEffectObject>();
		if (eo == null)
		{
			eo = go.AddComponent<fcEffectObject>();
		}
		eo.Create(go, scale, speed);
		_effect_objects.Add(eo);
		return eo;
	}

	// A UI effect is a child of the widget and drawn on its layer.
	public fcEffectObject CreateUIEffect(fcE_EFFECT_TYPE type, GameObject parent, int depth = 0, float speed = 1.0f)
	{
		if (parent == null)
		{
			return null;
		}
		fcEffectObject eo = CreateEffect(GetEffectName(type), parent.transform.position, Quaternion.identity, 1.0f, speed, true);
		if (eo != null)
		{
			eo.transform.parent = parent.transform;
			// Only the root object takes the widget's layer; its children keep their own layers.
			eo.gameObject.layer = parent.layer;
		}
		return eo;
	}

	public void DestroyEffect(fcEffectObject eo)
	{
		if (eo == null)
		{
			return;
		}
		_effect_objects.Remove(eo);
		GameObject.Destroy(eo.gameObject);
	}

	public void Clear()
	{
		// An effect destroyed some other way, for example together with a parent, compares equal
		// to null and is skipped.
		foreach (fcEffectObject eo in _effect_objects)
		{
			if (eo != null)
			{
				GameObject.Destroy(eo.gameObject);
			}
		}
		_effect_objects.Clear();
	}

	// Every prefab of the table, for the battle loading screen.
	public List<string> PreloadBattleResource()
	{
		List<string> result = new List<string>();
		foreach (string name in _effect_list.Values)
		{
			// Names are listed once each, so two types that share a file give one entry, and types
			// with an empty File are left out.
			if (name.Length > 0 && !result.Contains(name))
			{
				result.Add(name);
			}
		}
		foreach (fcAbnormalEffctInfo info in _abnormal_effect_list.Values)
		{
			if (info.buff_effect.Length > 0 && !result.Contains(info.buff_effect))
			{
				result.Add(info.buff_effect);
			}
		}
		return result;
	}
}
