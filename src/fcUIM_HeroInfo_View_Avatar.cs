/*
 * Shows a hero's avatar (costume) equipment. Awake creates one slot for every fcE_ITEM_AVATAR_TYPE
 * value except None and Count, keyed by type, with the type's number as its position. It also
 * wires the helmet toggle, which writes its flag either to user config or to the title bar's other
 * window, saves the user-config value and updates the main hero view. UpdateItemSlots fills the
 * slots, calls the update callback, shows the avatar point, sets the toggle from the same source
 * and refreshes the reinforce effect. Dragging rotates the main-scene hero.
 */
using Packet;
using System;
using System.Collections.Generic;
using USN;
using UnityEngine;
public class fcUIM_HeroInfo_View_Avatar : MonoBehaviour
{
	public delegate void UpdateCallback();

	private fcCharacter _hero_character;

	private Dictionary<fcE_ITEM_AVATAR_TYPE, fcUIM_ItemSlot> _equip_slots = new Dictionary<fcE_ITEM_AVATAR_TYPE, fcUIM_ItemSlot>();

	private Dictionary<fcE_ITEM_AVATAR_TYPE, UISprite> _base_slots = new Dictionary<fcE_ITEM_AVATAR_TYPE, UISprite>();

	private UIToggle _toggle_helmet;

	private fcUIM_HeroInfo_View_Avatar.UpdateCallback _on_update;

	private UILabel _labal_hero_avatar_point;

	public fcUIM_ItemSlot GetEquipItemSlot(fcE_ITEM_AVATAR_TYPE type)
	{
		// Returns null for types without a slot, such as None and Count.
		return (!this._equip_slots.ContainsKey(type)) ? null : this._equip_slots[type];
	}

	private void Awake()
	{
		fcGameObject.FindComponent<UILabel>(base.gameObject, "HeroCostumeLabel", ref this._labal_hero_avatar_point, false);
		foreach (fcE_ITEM_AVATAR_TYPE type in Enum.GetValues(typeof(fcE_ITEM_AVATAR_TYPE)))
		{
			if (type != fcE_ITEM_AVATAR_TYPE.None)
			{
				if (type != fcE_ITEM_AVATAR_TYPE.Count)
				{
					UISprite base_slot = null;
					fcGameObject.FindComponent<UISprite>(base.gameObject, "Slot_" + type, ref base_slot, false);
					this._base_slots.Add(type, base_slot);
					fcUIM_ItemSlot slot = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(fcGameObject.FindChild(base_slot.gameObject, "Slot").transform, "UIM_ItemSlot", true);
					// Slot clicks stay unset until SetClickCallback assigns one handler to every
					// slot.
					slot._on_click_callback = null;
					slot.SetPosition((byte)type);
					this._equip_slots.Add(type, slot);
				}
			}
		}
		fcGameObject.FindComponent<UIToggle>(base.gameObject, "Toggle_Helmet", ref this._toggle_helmet, false);
		this._toggle_helmet.onChange.Add(new EventDelegate(delegate
		{
			if (this._hero_character != null)
			{
				bool flag = false;
				// With the title bar's other window active, only that window's flag changes and
				// the user option is left as it was.
				if (!fcSingleton<fcUIManager>.Instance.p_titlebar.p_active_other_window)
				{
					fcSingleton<fcUserConfig>.Instance._option_info._hide_helmet = !this._toggle_helmet.value;
					flag = fcSingleton<fcUserConfig>.Instance._option_info._hide_helmet;
				}
				else
				{
					fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_back_hide_helmet = !this._toggle_helmet.value;
					flag = fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_back_hide_helmet;
				}
				// Both branches save the user-config value, so in other-window mode the saved
				// setting stays unchanged while the hero view uses the other window's flag.
				fcGameConfig.Set("HideHelmet", fcSingleton<fcUserConfig>.Instance._option_info._hide_helmet);
				fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.HideHelmat(flag);
			}
		}));
	}

	public void SetClickCallback(fcUIM_HeroInfo_View_Avatar.UpdateCallback callback_update, fcUIM_ItemSlot.OnClickCallback callback_slot)
	{
		this._on_update = callback_update;
		foreach (fcUIM_ItemSlot current in this._equip_slots.Values)
		{
			if (!(current == null))
			{
				current._on_click_callback = callback_slot;
			}
		}
	}

	private void SetEquipItemType()
	{
		if (this._hero_character == null)
		{
			return;
		}
		// Both keys exist because Awake adds every type except None and Count. The base sprite
		// names depend on the character type.
		this._base_slots[fcE_ITEM_AVATAR_TYPE.Weapon].spriteName = "ItemBase_Weapon_" + this._hero_character.p_data_character._character_type;
		this._base_slots[fcE_ITEM_AVATAR_TYPE.SubWeapon].spriteName = "ItemBase_SubWeapon_" + this._hero_character.p_data_character._character_type;
		this.UpdateItemSlots();
	}

	public void SetHeroCharacter(fcCharacter hero)
	{
		// Unlike the artifact view, this refreshes even when the same hero is set again; a null
		// hero leaves the slots as they were.
		this._hero_character = hero;
		if (this._hero_character != null)
		{
			this.SetEquipItemType();
		}
	}

	public void UpdateItemSlots()
	{
		if (this._hero_character == null)
		{
			return;
		}
		foreach (fcUIM_ItemSlot current in this._equip_slots.Values)
		{
			if (!(current == null))
			{
				fcItemInfo item_info = this._hero_character.p_equip_manager.FindItem(current.p_position, fcE_ITEM_TYPE.Avatar);
				current.SetItem(item_info, false);
				current.ShowActiveEffect();
			}
		}
		if (this._on_update != null)
		{
			this._on_update();
		}
		this._labal_hero_avatar_point.text = this._hero_character.GetAvatarPoint().ToString();
		bool flag = false;
		// Reads the hide flag from the same source the toggle handler writes to, so the toggle
		// matches what the hero view shows.
		if (fcSingleton<fcUIManager>.Instance.p_titlebar.p_active_other_window)
		{
			flag = fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_back_hide_helmet;
		}
		else
		{
			flag = fcSingleton<fcUserConfig>.Instance._option_info._hide_helmet;
		}
		this._toggle_helmet.value = !flag;
		fcUIM_HeroView.Update_ReinforceEffect(this._hero_character);
	}

	/// <summary>
	/// Works like the artifact view's version, but the order follows the dictionary's enumeration
	/// of Values.
	/// </summary>
	public fcUIM_ItemSlot GetPrevItemSlot(fcItemInfo item)
	{
		fcUIM_ItemSlot result = null;
		foreach (fcUIM_ItemSlot current in this._equip_slots.Values)
		{
			if (!(current == null))
			{
				if (current.p_item_info == item)
				{
					return result;
				}
				if (current.p_item_info != null)
				{
					result = current;
				}
			}
		}
		return null;
	}

	public fcUIM_ItemSlot GetNextItemSlot(fcItemInfo item)
	{
		fcUIM_ItemSlot found = null;
		foreach (fcUIM_ItemSlot current in this._equip_slots.Values)
		{
			if (!(current == null))
			{
				if (found != null && current.p_item_info != null)
				{
					return current;
				}
				if (current.p_item_info == item)
				{
					found = current;
				}
			}
		}
		return null;
	}

	private void OnDrag(Vector2 delta)
	{
		if (fcSingleton<fcUIManager>.Instance.p_main_scene_object == null || fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view == null)
		{
			return;
		}
		// Only horizontal drag is used, at half strength and with the sign reversed: a drag of 10
		// rotates by −5.
		fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.Rotation(-delta.x * 0.5f);
	}
}
