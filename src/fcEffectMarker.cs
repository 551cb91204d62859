using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A point on a character model (root, centre, top of the head) where status effects are
/// attached; keeps the effects it made by name so they can be removed again.
/// </summary>
public class fcEffectMarker : MonoBehaviour
{
	public enum eMarkingPosition
	{
		Root,
		Center,
		Top,
	}

	public eMarkingPosition _marking_position = eMarkingPosition.Root;

	Dictionary<string, fcEffectObject> _effect_list = new Dictionary<string, fcEffectObject>();

	// Null when this marker is at another position or the effect is already shown here.
	public fcEffectObject ExecuteEffectMarker(int marking_position, string effect)
	{
		fcEffectObject eo = null;
		if ((int)_marking_position != marking_position || (_effect_list.TryGetValue(effect, out eo) && eo != null))
		{
			return null;
		}

		eo = fcSingleton<fcEffectManager>.Instance.CreateEffect(effect, transform.position, transform.rotation, 1.0f, 1.0f, true);
		if (eo != null)
		{
			eo.transform.parent = transform;
			_effect_list[effect] = eo;
		}
		return eo;
	}

	public void DestroyEffectMarker(int marking_position, string effect)
	{
		fcEffectObject eo = null;
		if ((int)_marking_position != marking_position || !_effect_list.TryGetValue(effect, out eo))
		{
			return;
		}
		_effect_list.Remove(effect);
		fcSingleton<fcEffectManager>.Instance.DestroyEffect(eo);
	}
}
