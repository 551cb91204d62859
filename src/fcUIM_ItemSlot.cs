/*
 * Draws one item in a slot and reports taps on it. Awake looks up the child widgets once by name
 * and then redraws whatever item was stored before it ran. SetItem fills or empties the icon,
 * grade, avatar grade, reinforce, count and lock from the item and its data. The Set* marker
 * methods switch overlay objects that callers manage on their own. A tap reaches OnClick, which
 * passes the slot itself to _on_click_callback so the owner can read p_item_info and p_position.
 */
using UnityEngine;

/// <summary>
/// Item slot (prefab "UIM_ItemSlot"): icon, grade, reinforce, count and the state markers; a tap calls _on_click_callback.
/// </summary>
public class fcUIM_ItemSlot : MonoBehaviour
{
	public delegate void OnClickCallback(fcUIM_ItemSlot slot);

	/// <summary>
	/// The last item given to SetItem, or null for an empty slot; SetAvatarGrade and
	/// ShowActiveEffect read it later, so it must be set before they run.
	/// </summary>
	fcItemInfo _item_info = null;
	/// <summary>
	/// Only stored by SetPosition and handed out through p_position; nothing in this class reads
	/// it.
	/// </summary>
	byte _position = 0;

	UITexture _icon = null;
	UISprite _grade = null;
	UISprite _avatar_grade = null;
	UILabel _reinforce = null;
	UILabel _count = null;
	UISprite _marker = null;
	GameObject _disable = null;
	GameObject _equip = null;
	GameObject _new = null;
	GameObject _unusable = null;
	GameObject _lock = null;
	GameObject _effect = null;

	public OnClickCallback _on_click_callback = null;

	public fcItemInfo p_item_info { get { return _item_info; } }
	public byte p_position { get { return _position; } }

	void Awake()
	{
		// A missing child leaves its field null, and every later use goes through _Active or a
		// null check, so a prefab variant without, for example, "Avatar_Grade" still works.
		fcGameObject.FindComponent<UITexture>(gameObject, "Texture", ref _icon);
		fcGameObject.FindComponent<UISprite>(gameObject, "Grade", ref _grade);
		fcGameObject.FindComponent<UISprite>(gameObject, "Avatar_Grade", ref _avatar_grade);
		fcGameObject.FindComponent<UILabel>(gameObject, "Reinforce", ref _reinforce);
		fcGameObject.FindComponent<UILabel>(gameObject, "Count", ref _count);
		fcGameObject.FindComponent<UISprite>(gameObject, "Marker", ref _marker);
		_disable = fcGameObject.FindChild(gameObject, "Disable");
		_equip = fcGameObject.FindChild(gameObject, "Equip");
		_new = fcGameObject.FindChild(gameObject, "New");
		_unusable = fcGameObject.FindChild(gameObject, "Unusable");
		_lock = fcGameObject.FindChild(gameObject, "Lock");
		_effect = fcGameObject.FindChild(gameObject, "Effect");
		// SetItem called before Awake stores the item but draws nothing, because the widget fields
		// are still null; this redraws it. clear_state is false so the marker objects keep the
		// state the prefab or caller gave them.
		SetItem(_item_info, false);
	}

	void OnClick()
	{
		if (_on_click_callback != null)
		{
			_on_click_callback(this);
		}
	}

	/// <summary>
	/// One overload is for widgets and switches their GameObject, the other is for plain objects;
	/// both ignore a null reference so missing children are skipped.
	/// </summary>
	static void _Active(Component comp, bool active)
	{
		if (comp != null)
		{
			comp.gameObject.SetActive(active);
		}
	}

	static void _Active(GameObject go, bool active)
	{
		if (go != null)
		{
			go.SetActive(active);
		}
	}

	/// <summary>
	/// Shows the item (null empties the slot); clear_state also turns off the markers set by the caller.
	/// </summary>
	public void SetItem(fcItemInfo item = null, bool clear_state = true)
	{
		// Stored first, because SetAvatarGrade below reads _item_info rather than its argument.
		_item_info = item;
		// Pass false to redraw an item while keeping the overlays the caller set; true (the
		// default) switches them all off and makes the marker white.
		if (clear_state)
		{
			SetMarker(false, Color.white);
			SetDisable(false);
			SetEquipMarker(false);
			SetNewMarker(false);
			SetUnusable(false);
		}
		// The effect is hidden on every redraw; only ShowActiveEffect turns it back on.
		_Active(_effect, false);

		// An item whose p_data is null is drawn like an empty slot.
		fcDataInfoItem data = (item != null) ? item.p_data : null;
		if (data == null)
		{
			_Active(_icon, false);
			_Active(_grade, false);
			_Active(_avatar_grade, false);
			_Active(_reinforce, false);
			_Active(_count, false);
			_Active(_lock, false);
			return;
		}

		if (_icon != null)
		{
			fcSingleton<fcUIManager>.Instance.CreateTexture(_icon, data._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
			_icon.gameObject.SetActive(true);
		}
		// Only artifacts show the grade sprite, using the grade number plus one; any other item
		// passes 0, which hides it. An artifact of grade value 2 gets "Grade3".
		SetGrade(data.p_is_artifact ? (int)data.p_item_grade + 1 : 0);
		if (data.p_is_avatar)
		{
			SetAvatarGrade((int)data.p_item_grade + 1);
		}
		else
		{
			_Active(_avatar_grade, false);
		}
		SetReinforce(item.p_reinforce_level);
		if (_count != null)
		{
			// Shown only for stackable items with more than one: a count of 1 hides the label, a
			// count of 5 shows "5". The text is written even when the label is hidden.
			_count.gameObject.SetActive(data.p_is_stackable && item._stack_count > 1);
			_count.text = item._stack_count.ToString();
		}
		// The lock marker follows the item on every redraw, whatever clear_state is.
		_Active(_lock, item.p_is_lock);
	}

	public void SetReinforce(int level)
	{
		if (_reinforce == null)
		{
			return;
		}
		// Levels of 0 or below hide the label, but the text is still set; level 3 shows "+3".
		_reinforce.gameObject.SetActive(level > 0);
		_reinforce.text = string.Format("+{0}", level);
	}

	/// <summary>
	/// Grade sprite "Grade{n}"; 0 hides it.
	/// </summary>
	public void SetGrade(int grade)
	{
		if (_grade == null)
		{
			return;
		}
		_grade.gameObject.SetActive(grade > 0);
		_grade.spriteName = "Grade" + grade.ToString();
	}

	/// <summary>
	/// Avatar rank sprite ("GradeC", "GradeB", ...) of a 1-based grade.
	/// </summary>
	public void SetAvatarGrade(int grade)
	{
		// The rank text comes from the stored item's data, so this does nothing before SetItem has
		// stored an item.
		if (_avatar_grade == null || _item_info == null)
		{
			return;
		}
		string rank = _item_info.p_data.GetAvatarGradeString(grade);
		// An empty rank string hides the sprite; rank "B" gives sprite "GradeB".
		_avatar_grade.gameObject.SetActive(!string.IsNullOrEmpty(rank));
		_avatar_grade.spriteName = "Grade" + rank;
	}

	public void SetMarker(bool show, Color color)
	{
		if (_marker == null)
		{
			return;
		}
		// The colour is applied even when the marker is hidden, so a later SetMarker(true, ...)
		// shows the colour it is given.
		_marker.gameObject.SetActive(show);
		_marker.color = color;
	}

	public void SetDisable(bool disable)
	{
		_Active(_disable, disable);
	}

	public void SetEquipMarker(bool show)
	{
		_Active(_equip, show);
	}

	public void SetNewMarker(bool show)
	{
		_Active(_new, show);
	}

	public void SetUnusable(bool unusable)
	{
		_Active(_unusable, unusable);
	}

	public void SetPosition(byte position)
	{
		_position = position;
	}

	/// <summary>
	/// Plays the equip effect once for an item flagged by the smithing views.
	/// </summary>
	public void ShowActiveEffect()
	{
		// The flag on the item info works once: clearing it here means a later redraw of this or
		// any other slot showing the same item does not play the effect again.
		if (_item_info == null || !_item_info._show_equip_effect)
		{
			return;
		}
		_item_info._show_equip_effect = false;
		if (_effect != null)
		{
			// Turning it off and on again makes anything that starts on enable play from the
			// beginning, even if the effect was already showing.
			_effect.SetActive(false);
			_effect.SetActive(true);
		}
	}

	public void ReplaceTransform(Transform org_transform)
	{
		// Assigning transform.parent keeps the world position, so the local values are reset
		// afterwards to put the slot exactly at the new parent's origin with unit scale.
		gameObject.transform.parent = org_transform;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localRotation = Quaternion.identity;
		gameObject.transform.localScale = Vector3.one;
	}
}
