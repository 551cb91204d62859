/*
 * Shows a hero's artifact equipment. Awake builds five item slots under the "Slot_<type>" sprites
 * and gives them positions 1 to 5, and every slot click goes to the callback set by
 * SetClickCallback. UpdateItemSlots fills each slot from the hero's equip manager by position,
 * passes the equipped items to the render view and shows the artifact point text. Four render
 * buttons move the render view's centre, GetPrevItemSlot and GetNextItemSlot step through the
 * filled slots in array order, and the marker methods highlight one slot.
 */
using Packet;
using System;
using System.Collections.Generic;
using USN;
using UnityEngine;
public class fcUIM_HeroInfo_View_Artifact : MonoBehaviour
{
	public delegate void UpdateCallback();

	private fcCharacter _hero_character;

	/// <summary>
	/// Indexed by position minus one; position i+1 is assigned in Awake.
	/// </summary>
	private fcUIM_ItemSlot[] _equip_slots = new fcUIM_ItemSlot[5];

	private UISprite[] _base_slots = new UISprite[5];

	private fcUIR_RenderView_Artifact _render_view;

	private UILabel _labal_hero_artifact_point;

	private UILabel _labal_artifact_name;

	private UILabel _labal_artifact_info;

	private fcUIM_HeroInfo_View_Artifact.UpdateCallback _on_update;

	private fcUIM_ItemSlot.OnClickCallback _callback_slot;

	/// <summary>
	/// Button names for the render view; index i selects centre index i+1.
	/// </summary>
	private string[] _str_render_slot = new string[]
	{
		"Slot_1",
		"Slot_2",
		"Slot_3",
		"Slot_4"
	};

	public fcUIM_ItemSlot GetEquipItemSlot(fcE_ITEM_ARTIFACT_TYPE type)
	{
		// Artifact type 1 maps to index 0. A value outside 1..5 throws IndexOutOfRangeException.
		return this._equip_slots[(int)(type - 1)];
	}

	private void Awake()
	{
		for (int i = 0; i < this._equip_slots.Length; i++)
		{
			// The child name is built from the enum value's name, not from its number.
			fcGameObject.FindComponent<UISprite>(base.gameObject, "Slot_" + (fcE_ITEM_ARTIFACT_TYPE)(i + 1), ref this._base_slots[i], false);
			this._equip_slots[i] = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(fcGameObject.FindChild(this._base_slots[i].gameObject, "Slot").transform, "UIM_ItemSlot", true);
			this._equip_slots[i]._on_click_callback = new fcUIM_ItemSlot.OnClickCallback(this.OnClickCallback);
			this._equip_slots[i].SetPosition((byte)(i + 1));
		}
		this._render_view = base.GetComponentInChildren<fcUIR_RenderView_Artifact>();
		fcGameObject.FindComponent<UILabel>(base.gameObject, "HeroArtifactScoreLabel", ref this._labal_hero_artifact_point, false);
		string[] str_render_slot = this._str_render_slot;
		for (int i = 0; i < str_render_slot.Length; i++)
		{
			string go_name = str_render_slot[i];
			fcUIEventButton.EventClick(base.gameObject, go_name, fcE_SOUND_TYPE.Button);
		}
	}

	private void OnClickCallback(fcUIM_ItemSlot slot)
	{
		if (this._callback_slot != null)
		{
			this._callback_slot(slot);
		}
	}

	private void Event_Click(string event_name)
	{
		if (this._render_view == null)
		{
			return;
		}
		for (int i = 0; i < this._str_render_slot.Length; i++)
		{
			if (event_name == this._str_render_slot[i])
			{
				this._render_view.SetSwitchCenterPos_Index(i + 1);
				break;
			}
		}
	}

	public void SetClickCallback(fcUIM_HeroInfo_View_Artifact.UpdateCallback callback_update, fcUIM_ItemSlot.OnClickCallback callback_slot)
	{
		this._on_update = callback_update;
		this._callback_slot = callback_slot;
	}

	/// <summary>
	/// Keeps the last filled slot seen before the item and returns it when the item is found.
	/// Example: for [A, empty, B] and item B it returns A. It returns null if the item is in the
	/// first filled slot or is absent.
	/// </summary>
	public fcUIM_ItemSlot GetPrevItemSlot(fcItemInfo item)
	{
		fcUIM_ItemSlot result = null;
		fcUIM_ItemSlot[] equip_slots = this._equip_slots;
		for (int i = 0; i < equip_slots.Length; i++)
		{
			fcUIM_ItemSlot slot = equip_slots[i];
			if (!(slot == null))
			{
				if (slot.p_item_info == item)
				{
					return result;
				}
				if (slot.p_item_info != null)
				{
					result = slot;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// After the item's slot is found, returns the next filled slot. Example: for [A, empty, B] and
	/// item A it returns B; for item B it returns null.
	/// </summary>
	public fcUIM_ItemSlot GetNextItemSlot(fcItemInfo item)
	{
		fcUIM_ItemSlot found = null;
		fcUIM_ItemSlot[] equip_slots = this._equip_slots;
		for (int i = 0; i < equip_slots.Length; i++)
		{
			fcUIM_ItemSlot slot = equip_slots[i];
			if (!(slot == null))
			{
				if (found != null && slot.p_item_info != null)
				{
					return slot;
				}
				if (slot.p_item_info == item)
				{
					found = slot;
				}
			}
		}
		return null;
	}

	public void SetHeroCharacter(fcCharacter hero)
	{
		// Refreshes only when the hero changes to a non-null one; setting the same hero again
		// needs an explicit UpdateItemSlots call.
		if (this._hero_character != hero)
		{
			this._hero_character = hero;
			if (this._hero_character != null)
			{
				this.UpdateItemSlots();
			}
		}
	}

	public void UpdateItemSlots()
	{
		// Does nothing while the view is inactive, so a hero set while hidden shows nothing until
		// UpdateItemSlots runs again.
		if (this._hero_character == null || !base.gameObject.activeSelf)
		{
			return;
		}
		List<fcItemInfo> list = new List<fcItemInfo>();
		for (int i = 0; i < this._equip_slots.Length; i++)
		{
			if (!(this._equip_slots[i] == null))
			{
				fcItemInfo item_info = this._hero_character.p_equip_manager.FindItem(this._equip_slots[i].p_position, fcE_ITEM_TYPE.Artifact);
				this._equip_slots[i].SetItem(item_info, false);
				this._equip_slots[i].ShowActiveEffect();
				if (item_info != null)
				{
					list.Add(item_info);
				}
			}
		}
		// Only the equipped items are passed to the render view, in slot order, so empty positions
		// leave no gap.
		this._render_view.SetRenderObject(list);
		this._labal_hero_artifact_point.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_Artifact_Point", true).Replace("{value}", this._hero_character.GetArtifactPoint().ToString());
		if (this._on_update != null)
		{
			this._on_update();
		}
	}

	public void ClearItemMaker()
	{
		fcUIM_ItemSlot[] equip_slots = this._equip_slots;
		for (int i = 0; i < equip_slots.Length; i++)
		{
			fcUIM_ItemSlot slot = equip_slots[i];
			if (!(slot == null))
			{
				slot.SetDisable(false);
				slot.SetMarker(false, Color.white);
			}
		}
	}

	/// <summary>
	/// Disables every slot without a null check, unlike the other loops.
	/// </summary>
	public void DisableMaker()
	{
		fcUIM_ItemSlot[] equip_slots = this._equip_slots;
		for (int i = 0; i < equip_slots.Length; i++)
		{
			fcUIM_ItemSlot slot = equip_slots[i];
			slot.SetDisable(true);
		}
	}

	/// <summary>
	/// When called after DisableMaker, this leaves only the slot holding maker_item enabled and
	/// marked; it stops at the first match.
	/// </summary>
	public void SetItemMaker(fcItemInfo maker_item, Color color)
	{
		if (maker_item == null)
		{
			return;
		}
		fcUIM_ItemSlot[] equip_slots = this._equip_slots;
		for (int i = 0; i < equip_slots.Length; i++)
		{
			fcUIM_ItemSlot slot = equip_slots[i];
			if (!(slot == null))
			{
				if (slot.p_item_info == maker_item)
				{
					slot.SetDisable(false);
					slot.SetMarker(true, color);
					break;
				}
			}
		}
	}
}
