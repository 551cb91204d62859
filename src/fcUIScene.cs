using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of a screen opened by fcUIManager.ChangeScene; owns its parts by fcE_UI_PART index.
/// </summary>
public class fcUIScene : MonoBehaviour
{
	public Dictionary<int, fcUIPart> m_UIPartList = new Dictionary<int, fcUIPart>();
	protected int _cur_part = 0;

	public int p_cur_part { get { return _cur_part; } }

	/// <summary>
	/// The fcE_UI_PART of that name (shop part and mission type names in the data), None if none.
	/// </summary>
	public static fcE_UI_PART GetUIPartType(string name)
	{
		fcE_UI_PART part = fcE_UI_PART.None;
		return Enum.TryParse<fcE_UI_PART>(name, out part) ? part : fcE_UI_PART.None;
	}

	public virtual void _ChangeScene(int iPartType)
	{
	}

	public virtual void _CloseScene()
	{
	}

	public virtual bool OnBack()
	{
		return false;
	}

	/// <summary>
	/// Hides every part but the new one (closing the old current part), lets the screen refresh in
	/// _ChangeScene (which may add the part), then shows the new part.
	/// </summary>
	public void ChangeScenePart(int iPartType)
	{
		fcUIPart old_part = null;
		if (_cur_part != iPartType && m_UIPartList.TryGetValue(_cur_part, out old_part))
		{
			old_part.ClosePart();
		}
		foreach (KeyValuePair<int, fcUIPart> pair in m_UIPartList)
		{
			if (pair.Key != iPartType)
			{
				pair.Value.Show(false);
			}
		}

		_cur_part = iPartType;
		fcUIPart part = null;
		_ChangeScene(iPartType);

		if (m_UIPartList.TryGetValue(iPartType, out part))
		{
			part.Show(true);
			part.ChangePart();
		}
	}

	public void CloseScene()
	{
		fcUIPart part = null;
		if (m_UIPartList.TryGetValue(_cur_part, out part))
		{
			part.ClosePart();
		}
		_CloseScene();
	}

	public T FindPart<T>(int iPartIndex, string strName) where T : fcUIPart
	{
		T part = null;
		fcGameObject.FindComponent<T>(gameObject, strName, ref part);
		return _RegistPart(iPartIndex, part);
	}

	public T AddPart<T>(int iPartIndex, string strPrefabName) where T : fcUIPart
	{
		GameObject go = fcSingleton<fcUIManager>.Instance.CreateUI(gameObject.transform, strPrefabName);
		T part = go.GetComponent<T>();
		if (part == null)
		{
			part = go.AddComponent<T>();
		}
		return _RegistPart(iPartIndex, part);
	}

	T _RegistPart<T>(int iPartIndex, T part) where T : fcUIPart
	{
		part.p_scene = this;
		m_UIPartList[iPartIndex] = part;
		if (iPartIndex != _cur_part)
		{
			part.Show(false);
		}
		return part;
	}
}
