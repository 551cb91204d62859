/*
 * Builds and drives a scrolling grid of item slots that lists the player's items for one screen at
 * a time: the inventory, the warehouse, artifacts, avatars, or one of several smithing screens.
 * SetViewType, SetItemType and SetItemFilter pick what is shown, and UpdateItemSlots then collects
 * matching items from the inventory, warehouse and equipped-item managers, sorts them, sizes the
 * scroll view and fills every visible slot through ChangeIndexDelegate. The DisableMaker and
 * SetItemMaker families add greyed-out or coloured marks keyed by item uid, which UpdateScrollItem
 * reapplies without rebuilding the list. One slot template is shared by all instances through a
 * static field, and Event_Click handles buying extra inventory or warehouse slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class fcUIM_HeroInfo_View_Inven : MonoBehaviour
{
	public delegate void UpdateCallback();

	/// <summary>
	/// Category filter that UpdateItemSlots applies only in the Inven view; every other view type
	/// picks its items by its own rules and ignores this value.
	/// </summary>
	public enum eFilterType
	{
		Show_All = 0,
		Show_Weapon = 1,
		Show_Armor = 2,
		Show_Accessory = 3,
		Show_Artifacts = 4,
		Show_Consumable = 5,
		Show_Avatar = 6
	}

	/// <summary>
	/// Selects which item sources and rules UpdateItemSlots uses, which count labels SetViewType
	/// shows, and which expansion Event_Click offers. None matches no branch anywhere, so it lists
	/// nothing and leaves the label visibility as it was.
	/// </summary>
	public enum eViewType
	{
		None = 0,
		Inven = 1,
		Smithing_Dismantle = 2,
		Smithing_Reinforce = 3,
		Smithing_ReOption = 4,
		Smithing_ReAbnormal = 5,
		Smithing_Combination = 6,
		Artifact = 7,
		Smithing_Artifact_Reinforce = 8,
		Smithing_Artifact_RankUp = 9,
		Smithing_Artifact_Trans = 10,
		Smithing_Artifact_Dismantle = 11,
		Warehouse = 12,
		Warehouse_Inven = 13,
		Avatar = 14,
		Smithing_Avatar_ReinforceOption = 15,
		Smithing_Avatar_RankUp = 16,
		Smithing_Avatar_TransferOption = 17
	}

	/// <summary>
	/// Set only through SetViewType; changing it does not refresh the list until UpdateItemSlots
	/// runs.
	/// </summary>
	private fcUIM_HeroInfo_View_Inven.eViewType _view_type;

	private fcUIM_HeroInfo_View_Inven.eFilterType _filter_type;

	private UIScrollView2 _scroll_view;

	private GameObject _btn_add_slot;

	private UISprite _slot_background;

	/// <summary>
	/// Hidden slot template shared by every instance, built by the first Awake that finds it null
	/// and passed to the scroll view's Init as the template object. Unity's overloaded == reports a
	/// destroyed object as null, so a later Awake rebuilds it if the instance it was parented under
	/// has been destroyed.
	/// </summary>
	private static fcUIM_ItemSlot _base_item_slot;

	private UILabel _label_inventory_name;

	private UILabel _label_inventory_slotcount;

	private UILabel _label_reinforce_slotcount;

	private UILabel _label_reoption_slotcount;

	private UILabel _label_artifact_parts_count;

	/// <summary>
	/// Bit mask tested by Check_EnableItemType, one bit per item type value. The default 65535 sets
	/// the low 16 bits, so any type whose value is 0 to 15 passes.
	/// </summary>
	private int _enable_item_type = 65535;

	/// <summary>
	/// Number of scroll rows: the larger of the listed item count and the slot capacity. Rows past
	/// the item count show as empty slots.
	/// </summary>
	private int _slot_count;

	/// <summary>
	/// Filtered, sorted items for the current view; row index N of the scroll view shows element N,
	/// which is why GetItemSlotIndex can return a position in this list as a slot index.
	/// </summary>
	private List<fcItemInfo> _view_items = new List<fcItemInfo>();

	/// <summary>
	/// Uids of greyed-out items. UpdateItemSlots does not clear it, so marks survive a rebuild
	/// until ClearItemMaker runs, and repeated DisableMaker calls may add the same uid more than
	/// once, which Contains tolerates.
	/// </summary>
	private List<ulong> _lst_disable = new List<ulong>();

	private List<ulong> _lst_unusable = new List<ulong>();

	/// <summary>
	/// Highlight colour per item uid, set by SetItemMaker and read in ChangeIndexDelegate.
	/// </summary>
	private Dictionary<ulong, Color> _lst_maker = new Dictionary<ulong, Color>();

	/// <summary>
	/// Run at the end of every completed UpdateItemSlots, after the slots are filled.
	/// </summary>
	private fcUIM_HeroInfo_View_Inven.UpdateCallback _on_update;

	/// <summary>
	/// Handed to each filled slot in ChangeIndexDelegate and to the shared template;
	/// Call_SlotCallback invokes it directly, so SetClickCallback must run first.
	/// </summary>
	private fcUIM_ItemSlot.OnClickCallback _slot_callback;

	private void Awake()
	{
		// The components are looked up by child name. SetViewType later reads all four count
		// labels without null checks, while ResetUILabel checks each one.
		fcGameObject.FindComponent<UIScrollView2>(base.gameObject, "ScrollView_Inven", ref this._scroll_view, false);
		fcGameObject.FindComponent<UISprite>(base.gameObject, "Slot_Background", ref this._slot_background, false);
		// Hidden for every instance. Only the instance that builds the template reactivates it, as
		// part of the template.
		this._slot_background.gameObject.SetActive(false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Label_InventoryName", ref this._label_inventory_name, false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Label_InventoryCount", ref this._label_inventory_slotcount, false);
		this._btn_add_slot = fcUIEventButton.EventClick(base.gameObject, "Btn_AddInventory", fcE_SOUND_TYPE.Button);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Label_ReinforceCount", ref this._label_reinforce_slotcount, false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Label_ReoptionCount", ref this._label_reoption_slotcount, false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Label_ArtifactPieceCount", ref this._label_artifact_parts_count, false);
		if (fcUIM_HeroInfo_View_Inven._base_item_slot == null)
		{
			// The local position is saved first because assigning transform.parent keeps the world
			// position, so the background's local position under the new slot would otherwise
			// change; it is restored after the reparent.
			Vector3 localPosition = this._slot_background.transform.localPosition;
			GameObject gameObject = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate("UIM_ItemSlot");
			gameObject.transform.parent = base.gameObject.transform;
			// The template carries a UIListItem component, which the scroll view's list handling
			// presumably relies on, before it is passed to Init.
			gameObject.AddComponent<UIListItem>();
			this._slot_background.gameObject.SetActive(true);
			this._slot_background.transform.parent = gameObject.transform;
			this._slot_background.transform.localPosition = localPosition;
			fcUIM_HeroInfo_View_Inven._base_item_slot = gameObject.GetComponent<fcUIM_ItemSlot>();
			fcUIM_HeroInfo_View_Inven._base_item_slot.gameObject.SetActive(false);
			// The template takes the background's scale and the background is reset to 1, so the
			// background keeps its on-screen size under the template. ChangeIndexDelegate copies
			// this same scale onto every row.
			fcUIM_HeroInfo_View_Inven._base_item_slot.transform.localScale = this._slot_background.transform.localScale;
			this._slot_background.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Simulates a tap on the row whose Index equals index by passing that row's slot to
	/// _slot_callback. It searches only the rows in the scroll view's p_items and returns false
	/// when none has that index.
	/// </summary>
	public bool Call_SlotCallback(int index)
	{
		ListItem listItem = this._scroll_view.p_items.Find((ListItem item) => item.Index == index);
		bool result;
		if (listItem != null)
		{
			fcUIM_ItemSlot component = listItem.Target.GetComponentInChildren<fcUIM_ItemSlot>();
			this._slot_callback(component);
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Returns the Index of the first row whose item's IsUseBox result equals get_box, or -1 if
	/// none does. Empty rows have no item info and never match, even when get_box is false.
	/// </summary>
	public int GetSupportBoxIndex(bool get_box)
	{
		ListItem listItem = this._scroll_view.p_items.Find(delegate(ListItem item)
		{
			fcUIM_ItemSlot component = item.Target.GetComponent<fcUIM_ItemSlot>();
			bool result;
			if (component != null && component.p_item_info != null && component.p_item_info.IsUseBox() == get_box)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		});
		int result;
		if (listItem != null)
		{
			result = listItem.Index;
		}
		else
		{
			result = -1;
		}
		return result;
	}

	/// <summary>
	/// Finds the first row holding an item for which IsUseBox is true and returns that item data's
	/// _equip_level, or -1 when there is no such row.
	/// </summary>
	public int GetSupportBoxLevel()
	{
		ListItem listItem = this._scroll_view.p_items.Find(delegate(ListItem item)
		{
			fcUIM_ItemSlot component = item.Target.GetComponent<fcUIM_ItemSlot>();
			bool result;
			if (component != null && component.p_item_info != null && component.p_item_info.IsUseBox())
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		});
		if (listItem != null)
		{
			fcUIM_ItemSlot component = listItem.Target.GetComponent<fcUIM_ItemSlot>();
			if (component != null)
			{
				return component.p_item_info.p_data._equip_level;
			}
		}
		return -1;
	}

	/// <summary>
	/// Matches the first row whose item data _name equals name and whose reinforce level is below
	/// 10, then returns the item's _equip_level rather than its reinforce level. It returns -1 when
	/// nothing matches.
	/// </summary>
	public int GetItemLevel(string name)
	{
		ListItem listItem = this._scroll_view.p_items.Find(delegate(ListItem item)
		{
			fcUIM_ItemSlot component = item.Target.GetComponent<fcUIM_ItemSlot>();
			bool result;
			if (component != null && component.p_item_info != null && component.p_item_info.p_data._name == name && component.p_item_info.p_reinforce_level < 10)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		});
		if (listItem != null)
		{
			fcUIM_ItemSlot component = listItem.Target.GetComponent<fcUIM_ItemSlot>();
			if (component != null)
			{
				return component.p_item_info.p_data._equip_level;
			}
		}
		return -1;
	}

	/// <summary>
	/// Same match as GetItemLevel (same name, reinforce level under 10) but returns the row's
	/// Index, or -1.
	/// </summary>
	public int GetItemSlotIndexByName(string name)
	{
		ListItem listItem = this._scroll_view.p_items.Find(delegate(ListItem item)
		{
			fcUIM_ItemSlot component = item.Target.GetComponent<fcUIM_ItemSlot>();
			bool result;
			if (component != null && component.p_item_info != null && component.p_item_info.p_data._name == name && component.p_item_info.p_reinforce_level < 10)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		});
		int result;
		if (listItem != null)
		{
			result = listItem.Index;
		}
		else
		{
			result = -1;
		}
		return result;
	}

	/// <summary>
	/// Returns the Index of the first row holding an item whose list type is equip, that is, an
	/// item currently worn, or -1 if there is none.
	/// </summary>
	public int GetItemSlotIndexEquip()
	{
		ListItem listItem = this._scroll_view.p_items.Find(delegate(ListItem item)
		{
			fcUIM_ItemSlot component = item.Target.GetComponent<fcUIM_ItemSlot>();
			bool result;
			if (component != null && component.p_item_info != null && component.p_item_info.p_list_type == fcItemManager.eListType.equip)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		});
		int result;
		if (listItem != null)
		{
			result = listItem.Index;
		}
		else
		{
			result = -1;
		}
		return result;
	}

	/// <summary>
	/// Stores both callbacks and also puts the slot callback on the shared static template, so with
	/// several instances the template keeps the one set most recently.
	/// </summary>
	public void SetClickCallback(fcUIM_HeroInfo_View_Inven.UpdateCallback callback_updata, fcUIM_ItemSlot.OnClickCallback callback_slot)
	{
		this._on_update = callback_updata;
		this._slot_callback = callback_slot;
		fcUIM_HeroInfo_View_Inven._base_item_slot._on_click_callback = this._slot_callback;
	}

	/// <summary>
	/// Looks up the item by reference, not by uid, in the current sorted list. The result is the
	/// scroll row index for that item, or -1 when the item is null or is not listed in this view.
	/// </summary>
	public int GetItemSlotIndex(fcItemInfo iteminfo)
	{
		int result;
		if (iteminfo == null || this._view_items == null)
		{
			result = -1;
		}
		else
		{
			result = this._view_items.FindIndex((fcItemInfo item) => item == iteminfo);
		}
		return result;
	}

	/// <summary>
	/// Appends the listed items of the given grade to lst_items without clearing it first, so
	/// earlier contents are kept. A null list is ignored.
	/// </summary>
	public void GetItemByGrade(fcE_ITEM_GRADE grade, ref List<fcItemInfo> lst_items)
	{
		if (lst_items != null)
		{
			foreach (fcItemInfo current in this._view_items)
			{
				if (current.p_data.p_item_grade == grade)
				{
					lst_items.Add(current);
				}
			}
		}
	}

	/// <summary>
	/// Counts only listed items, which can be fewer than the rows shown; for example 30 items in a
	/// 100-slot inventory returns 30.
	/// </summary>
	public int GetViewItemCount()
	{
		int result;
		if (this._view_items == null)
		{
			result = -1;
		}
		else
		{
			result = this._view_items.Count;
		}
		return result;
	}

	/// <summary>
	/// Refreshes the texts of the name and count labels from player data. Warehouse uses the
	/// warehouse title and slot text, and every other view type, Warehouse_Inven included, uses the
	/// inventory ones.
	/// </summary>
	public void ResetUILabel()
	{
		if (this._label_inventory_name != null)
		{
			if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Warehouse)
			{
				this._label_inventory_name.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_BASEVIEW_WAREHOUSE", true);
			}
			else
			{
				this._label_inventory_name.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_BASEVIEW_INVENTORY", true);
			}
		}
		if (this._label_inventory_slotcount != null)
		{
			if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Warehouse)
			{
				this._label_inventory_slotcount.text = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.GetWarehouseSlotText();
			}
			else
			{
				this._label_inventory_slotcount.text = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.GetInvenSlotText();
			}
		}
		if (this._label_reinforce_slotcount != null)
		{
			this._label_reinforce_slotcount.text = fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.Reinforce).ToString();
		}
		if (this._label_reoption_slotcount != null)
		{
			this._label_reoption_slotcount.text = fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.OptionChange).ToString();
		}
		if (this._label_artifact_parts_count != null)
		{
			// Shows the warehouse stack count of the item keyed by _artifact_decompose_reward_key,
			// or 0 when the warehouse holds none.
			fcItemInfo fcItemInfo = fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.FindItem(fcSingleton<fcDataManager>.Instance._other_data._artifact_decompose_reward_key);
			this._label_artifact_parts_count.text = ((fcItemInfo != null) ? fcItemInfo._stack_count.ToString() : 0.ToString());
		}
	}

	/// <summary>
	/// Records the view type and shows only the count labels that apply to it. The item list stays
	/// as it was until UpdateItemSlots is called.
	/// </summary>
	public void SetViewType(fcUIM_HeroInfo_View_Inven.eViewType view_type)
	{
		this._view_type = view_type;
		if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Inven)
		{
			this._label_inventory_slotcount.gameObject.SetActive(true);
			this._label_reinforce_slotcount.gameObject.SetActive(false);
			this._label_reoption_slotcount.gameObject.SetActive(false);
			this._label_artifact_parts_count.gameObject.SetActive(false);
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Warehouse || this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Warehouse_Inven)
		{
			this._label_inventory_slotcount.gameObject.SetActive(true);
			this._label_reinforce_slotcount.gameObject.SetActive(false);
			this._label_reoption_slotcount.gameObject.SetActive(false);
			this._label_artifact_parts_count.gameObject.SetActive(false);
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Artifact)
		{
			this._label_inventory_slotcount.gameObject.SetActive(false);
			this._label_reinforce_slotcount.gameObject.SetActive(false);
			this._label_reoption_slotcount.gameObject.SetActive(false);
			this._label_artifact_parts_count.gameObject.SetActive(false);
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Artifact_Reinforce || this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Artifact_RankUp || this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Artifact_Trans)
		{
			this._label_inventory_slotcount.gameObject.SetActive(false);
			this._label_reinforce_slotcount.gameObject.SetActive(false);
			this._label_reoption_slotcount.gameObject.SetActive(false);
			this._label_artifact_parts_count.gameObject.SetActive(false);
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Dismantle || this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Reinforce || this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_ReOption || this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_ReAbnormal || this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Combination)
		{
			this._label_inventory_slotcount.gameObject.SetActive(false);
			this._label_reinforce_slotcount.gameObject.SetActive(true);
			this._label_reoption_slotcount.gameObject.SetActive(true);
			this._label_artifact_parts_count.gameObject.SetActive(false);
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Artifact_Dismantle)
		{
			this._label_inventory_slotcount.gameObject.SetActive(false);
			this._label_reinforce_slotcount.gameObject.SetActive(false);
			this._label_reoption_slotcount.gameObject.SetActive(false);
			this._label_artifact_parts_count.gameObject.SetActive(true);
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Avatar || this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Avatar_ReinforceOption || this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Avatar_RankUp || this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Avatar_TransferOption)
		{
			this._label_inventory_slotcount.gameObject.SetActive(false);
			this._label_reinforce_slotcount.gameObject.SetActive(false);
			this._label_reoption_slotcount.gameObject.SetActive(false);
			this._label_artifact_parts_count.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Changing the allowed type mask also resets the category filter to Show_All.
	/// </summary>
	public void SetItemType(int item_type)
	{
		this._enable_item_type = item_type;
		this._filter_type = fcUIM_HeroInfo_View_Inven.eFilterType.Show_All;
	}

	public void SetItemFilter(fcUIM_HeroInfo_View_Inven.eFilterType type)
	{
		this._filter_type = type;
	}

	/// <summary>
	/// Tests one bit of the mask: the item type's value picks the bit. For a type value of 3, 1
	/// &lt;&lt; 3 is 8, and 8 &amp; 65535 is nonzero, so the default mask returns true.
	/// </summary>
	public bool Check_EnableItemType(fcE_ITEM_TYPE type)
	{
		bool result;
		if ((1 << (int)type & this._enable_item_type) == 0)
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Rebuilds the whole list for the current view type and redraws it. The order is: collect and
	/// filter items, sort, work out the row count, Init the scroll view, set its position, refresh
	/// the labels, fill the slots, then run the update callback and the base view's notification
	/// check.
	/// </summary>
	public void UpdateItemSlots(bool reset_pos = false)
	{
		// activeSelf checks only this object's own flag. While it is off the list, labels and
		// callbacks are left as they were, so the caller has to call again after reactivating it.
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		this._view_items.Clear();
		// Only the unusable list is cleared here; disable and colour marks persist across
		// rebuilds.
		this._lst_unusable.Clear();
		if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Inven)
		{
			fcItemInfo[] itemArray = fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.None);
			for (int i = 0; i < itemArray.Length; i++)
			{
				fcItemInfo fcItemInfo = itemArray[i];
				if (this._filter_type == fcUIM_HeroInfo_View_Inven.eFilterType.Show_All)
				{
					this._view_items.Add(fcItemInfo);
				}
				else if (this._filter_type == fcUIM_HeroInfo_View_Inven.eFilterType.Show_Weapon)
				{
					if (fcItemInfo.p_data.p_item_type == fcE_ITEM_TYPE.Equip)
					{
						// The weapon filter also takes gloves and boots, not only main and sub
						// weapons.
						if (fcItemInfo.p_data.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.Weapon || fcItemInfo.p_data.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.SubWeapon || fcItemInfo.p_data.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.Gloves || fcItemInfo.p_data.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.Boots)
						{
							this._view_items.Add(fcItemInfo);
						}
					}
				}
				else if (this._filter_type == fcUIM_HeroInfo_View_Inven.eFilterType.Show_Armor)
				{
					if (fcItemInfo.p_data.p_item_type == fcE_ITEM_TYPE.Equip)
					{
						if (fcItemInfo.p_data.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.Chest || fcItemInfo.p_data.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.Shoulder || fcItemInfo.p_data.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.Helmet)
						{
							this._view_items.Add(fcItemInfo);
						}
					}
				}
				else if (this._filter_type == fcUIM_HeroInfo_View_Inven.eFilterType.Show_Accessory)
				{
					if (fcItemInfo.p_data.p_item_type == fcE_ITEM_TYPE.Equip)
					{
						if (fcItemInfo.p_data.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.Bracelet || fcItemInfo.p_data.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.Necklace || fcItemInfo.p_data.p_item_equip_type == fcE_ITEM_EQUIP_TYPE.Ring)
						{
							this._view_items.Add(fcItemInfo);
						}
					}
				}
				else if (this._filter_type == fcUIM_HeroInfo_View_Inven.eFilterType.Show_Consumable)
				{
					if (fcItemInfo.p_data.p_item_type == fcE_ITEM_TYPE.Consumable)
					{
						this._view_items.Add(fcItemInfo);
					}
				}
				else if (this._filter_type == fcUIM_HeroInfo_View_Inven.eFilterType.Show_Artifacts)
				{
					if (fcItemInfo.p_data.p_item_type == fcE_ITEM_TYPE.Artifact)
					{
						this._view_items.Add(fcItemInfo);
					}
				}
				else if (this._filter_type == fcUIM_HeroInfo_View_Inven.eFilterType.Show_Avatar && fcItemInfo.p_data.p_item_type == fcE_ITEM_TYPE.Avatar)
				{
					this._view_items.Add(fcItemInfo);
				}
			}
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Avatar)
		{
			fcItemInfo[] itemArray = fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.None);
			for (int i = 0; i < itemArray.Length; i++)
			{
				fcItemInfo fcItemInfo = itemArray[i];
				if (fcItemInfo.IsAvatarItem())
				{
					this._view_items.Add(fcItemInfo);
				}
			}
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Artifact)
		{
			fcItemInfo[] itemArray = fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.None);
			for (int i = 0; i < itemArray.Length; i++)
			{
				fcItemInfo fcItemInfo = itemArray[i];
				if (fcItemInfo.IsArtifactItem())
				{
					this._view_items.Add(fcItemInfo);
				}
			}
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Artifact_Reinforce)
		{
			List<fcItemInfo> list = new List<fcItemInfo>();
			// Artifacts come from the warehouse, the equipped items and the inventory. The final
			// sort decides their order, not the order in which they are added.
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.GetItemArray(fcE_ITEM_TYPE.Artifact));
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_hero_equip_manamger.GetItemArray(fcE_ITEM_TYPE.Artifact));
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.Artifact));
			foreach (fcItemInfo current in list)
			{
				this._view_items.Add(current);
			}
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Artifact_RankUp)
		{
			this._view_items.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.GetItemArray(fcE_ITEM_TYPE.Artifact));
			this._view_items.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_hero_equip_manamger.GetItemArray(fcE_ITEM_TYPE.Artifact));
			this._view_items.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.Artifact));
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Artifact_Trans)
		{
			this._view_items.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.GetItemArray(fcE_ITEM_TYPE.Artifact));
			this._view_items.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_hero_equip_manamger.GetItemArray(fcE_ITEM_TYPE.Artifact));
			this._view_items.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.Artifact));
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Artifact_Dismantle)
		{
			List<fcItemInfo> list = new List<fcItemInfo>();
			// Equipped artifacts are not collected for dismantling, only warehouse and inventory
			// ones.
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.GetItemArray(fcE_ITEM_TYPE.Artifact));
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.Artifact));
			foreach (fcItemInfo current in list)
			{
				bool flag = false;
				// An Ancient artifact passes without the grade and reinforce test below, but only
				// while the AncientArtifactDecompose content switch is on.
				if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.AncientArtifactDecompose) && current.p_data._special_item_type == fcE_SPECIAL_ITEM_TYPE.Ancient)
				{
					flag = true;
				}
				if (!flag)
				{
					// Otherwise an artifact is listed only if it is at least VIOLET grade (Epic, the
					// grade fcItemInfo.IsCanArtifactDismantle asks) and reinforced to _max_artifact_reinforce.
					if (current.p_data.p_item_grade < fcE_ITEM_GRADE.Epic || current.p_reinforce_level < fcSingleton<fcDataManager>.Instance._other_data._max_artifact_reinforce)
					{
						continue;
					}
				}
				this._view_items.Add(current);
			}
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Dismantle)
		{
			// Dismantling lists only inventory equipment; worn items are not collected here.
			fcItemInfo[] itemArray = fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.None);
			for (int i = 0; i < itemArray.Length; i++)
			{
				fcItemInfo fcItemInfo = itemArray[i];
				if (!fcItemInfo.IsEquipItem())
				{
					continue;
				}
				this._view_items.Add(fcItemInfo);
			}
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Reinforce)
		{
			List<fcItemInfo> list = new List<fcItemInfo>();
			// Worn equipment is collected as well as inventory items, so it can be reinforced
			// while equipped; non-equipment from the inventory is dropped by IsEquipItem.
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_hero_equip_manamger.GetItemArray(fcE_ITEM_TYPE.Equip));
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.None));
			foreach (fcItemInfo current in list)
			{
				if (!current.IsEquipItem())
				{
					continue;
				}
				this._view_items.Add(current);
			}
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_ReOption)
		{
			List<fcItemInfo> list = new List<fcItemInfo>();
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_hero_equip_manamger.GetItemArray(fcE_ITEM_TYPE.Equip));
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.None));
			foreach (fcItemInfo current in list)
			{
				if (!current.IsEquipItem())
				{
					continue;
				}
				// An item needs at least one option to appear on the option-change screen.
				if (current.p_data.GetOptionCount() <= 0)
				{
					continue;
				}
				this._view_items.Add(current);
			}
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_ReAbnormal)
		{
			List<fcItemInfo> list = new List<fcItemInfo>();
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_hero_equip_manamger.GetItemArray(fcE_ITEM_TYPE.Equip));
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.None));
			foreach (fcItemInfo current in list)
			{
				if (!current.IsEquipItem())
				{
					continue;
				}
				if (!current.IsCanReAbnormal())
				{
					continue;
				}
				this._view_items.Add(current);
			}
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Combination)
		{
			List<fcItemInfo> list = new List<fcItemInfo>();
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.GetItemArray(fcE_ITEM_TYPE.None));
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_hero_equip_manamger.GetItemArray(fcE_ITEM_TYPE.Equip));
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.None));
			foreach (fcItemInfo current in list)
			{
				// The combination screen draws on all three sources and lists both equipment that
				// can be combined and items that are combination materials.
				if (current.IsEquipItem() && current.IsCanCombinationItem(false))
				{
					this._view_items.Add(current);
				}
				else if (current.IsCombinationMaterial())
				{
					this._view_items.Add(current);
				}
			}
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Avatar_ReinforceOption)
		{
			List<fcItemInfo> list = new List<fcItemInfo>();
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.GetItemArray(fcE_ITEM_TYPE.Avatar));
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_hero_equip_manamger.GetItemArray(fcE_ITEM_TYPE.Avatar));
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.Avatar));
			foreach (fcItemInfo current in list)
			{
				// Reinforce-option lists avatars at FiveStar grade or above, worn ones included,
				// while rank-up below lists only lower grades and leaves out worn avatars.
				if (current.p_data.p_item_grade >= fcE_ITEM_GRADE.FiveStar)
				{
					this._view_items.Add(current);
				}
			}
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Avatar_RankUp)
		{
			List<fcItemInfo> list = new List<fcItemInfo>();
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.GetItemArray(fcE_ITEM_TYPE.Avatar));
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.Avatar));
			foreach (fcItemInfo current in list)
			{
				if (current.p_data.p_item_grade < fcE_ITEM_GRADE.FiveStar)
				{
					this._view_items.Add(current);
				}
			}
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Avatar_TransferOption)
		{
			List<fcItemInfo> list = new List<fcItemInfo>();
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.GetItemArray(fcE_ITEM_TYPE.Avatar));
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.Avatar));
			foreach (fcItemInfo current in list)
			{
				this._view_items.Add(current);
			}
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Warehouse)
		{
			this._view_items.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.GetItemArray(fcE_ITEM_TYPE.None));
		}
		else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Warehouse_Inven)
		{
			List<fcItemInfo> list = new List<fcItemInfo>();
			list.AddRange(fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.GetItemArray(fcE_ITEM_TYPE.None));
			foreach (fcItemInfo current in list)
			{
				// Only inventory items whose data allows a move to the warehouse are listed.
				if (current.p_data.p_can_move_warehouse)
				{
					this._view_items.Add(current);
				}
			}
		}
		// List.Sort is not stable, so items that CompareEquipItem ranks equal may change order
		// between rebuilds.
		this._view_items.Sort(new Comparison<fcItemInfo>(fcItemManager.CompareEquipItem));
		int p_info_max_inven = 0;
		// The warehouse view is sized by the warehouse slot size, and every other view, smithing
		// and Warehouse_Inven included, by the hero's inventory capacity.
		if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Warehouse)
		{
			p_info_max_inven = fcSingleton<fcPlayerInfo>.Instance.p_base_info._warehouse_slot_size;
		}
		else
		{
			p_info_max_inven = (int)fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_info_max_inven;
		}
		// The row count is the larger of the two. For example, capacity 100 with 120 items gives
		// 120 rows, and with 30 items gives 100 rows, 70 of them empty.
		if (this._view_items.Count > p_info_max_inven)
		{
			this._slot_count = this._view_items.Count;
		}
		else
		{
			this._slot_count = p_info_max_inven;
		}
		this._scroll_view.Init(this._slot_count, new UIScrollView2.ChangeIndexDelegate(this.ChangeIndexDelegate), fcUIM_HeroInfo_View_Inven._base_item_slot.gameObject);
		if (reset_pos)
		{
			// reset_pos scrolls back to the start; otherwise the current scroll position is kept
			// as far as the new content allows.
			this._scroll_view.ResetPosition();
		}
		else
		{
			this._scroll_view.UpdatePosition();
		}
		this.ResetUILabel();
		// Called again here so the rows that already exist get the new items and current marks.
		this.UpdateScrollItem();
		if (this._on_update != null)
		{
			this._on_update();
		}
		if (fcSingleton<fcUIManager>.Instance.p_base_view != null)
		{
			fcSingleton<fcUIManager>.Instance.p_base_view.Check_Notify();
		}
	}

	/// <summary>
	/// Removes every colour, disable and unusable mark and redraws the visible rows, without
	/// refetching items.
	/// </summary>
	public void ClearItemMaker()
	{
		this._lst_maker.Clear();
		this._lst_disable.Clear();
		this._lst_unusable.Clear();
		this.UpdateScrollItem();
	}

	/// <summary>
	/// Greys out every listed item, or only those whose list type equals type when one is given.
	/// Earlier marks are kept, so calls add up.
	/// </summary>
	public void DisableMaker(fcItemManager.eListType type = fcItemManager.eListType.none)
	{
		for (int i = 0; i < this._view_items.Count; i++)
		{
			if (this._view_items[i] != null)
			{
				if (type == fcItemManager.eListType.none || this._view_items[i].p_list_type == type)
				{
					this._lst_disable.Add(this._view_items[i].p_uid);
				}
			}
		}
		this.UpdateScrollItem();
	}

	/// <summary>
	/// With no target, greys out items that cannot themselves be transfer targets; with a target,
	/// greys out items that IsCanArtifactMaterial_Trans rejects as material for it.
	/// </summary>
	public void DisableMaker_ArtifactTrans(fcItemInfo taget)
	{
		for (int i = 0; i < this._view_items.Count; i++)
		{
			if (this._view_items[i] != null)
			{
				if (taget == null && !this._view_items[i].IsCanArtifactTrans(true))
				{
					this._lst_disable.Add(this._view_items[i].p_uid);
				}
				else if (taget != null && !this._view_items[i].IsCanArtifactMaterial_Trans(taget))
				{
					this._lst_disable.Add(this._view_items[i].p_uid);
				}
			}
		}
		this.UpdateScrollItem();
	}

	/// <summary>
	/// Same two modes as the transfer version, using the rank-up checks: no target tests each item
	/// as a rank-up base, and a target tests each item as material for it.
	/// </summary>
	public void DisableMaker_ArtifactRankUp(fcItemInfo taget)
	{
		for (int i = 0; i < this._view_items.Count; i++)
		{
			if (this._view_items[i] != null)
			{
				if (taget == null && !this._view_items[i].IsCanArtifactRankUp(true))
				{
					this._lst_disable.Add(this._view_items[i].p_uid);
				}
				else if (taget != null && !this._view_items[i].IsCanArtifactMaterial_RankUp(taget))
				{
					this._lst_disable.Add(this._view_items[i].p_uid);
				}
			}
		}
		this.UpdateScrollItem();
	}

	/// <summary>
	/// Without a target this uses the rank-up base check; with a target it uses the combination
	/// material check.
	/// </summary>
	public void DisableMaker_ArtifactCombination(fcItemInfo taget)
	{
		for (int i = 0; i < this._view_items.Count; i++)
		{
			if (this._view_items[i] != null)
			{
				if (taget == null && !this._view_items[i].IsCanArtifactRankUp(true))
				{
					this._lst_disable.Add(this._view_items[i].p_uid);
				}
				else if (taget != null && !this._view_items[i].IsCanArtifactMaterial_Combination(taget))
				{
					this._lst_disable.Add(this._view_items[i].p_uid);
				}
			}
		}
		this.UpdateScrollItem();
	}

	/// <summary>
	/// Greys out listed items of a higher grade than the target. A null target marks nothing, and
	/// items of the same or lower grade stay enabled.
	/// </summary>
	public void DisableMaker_ArtifactReinforce(fcItemInfo taget)
	{
		for (int i = 0; i < this._view_items.Count; i++)
		{
			if (this._view_items[i] != null)
			{
				if (taget != null && taget.p_data.p_item_grade < this._view_items[i].p_data.p_item_grade)
				{
					this._lst_disable.Add(this._view_items[i].p_uid);
				}
			}
		}
		this.UpdateScrollItem();
	}

	/// <summary>
	/// With a target, greys out items below the grade just under FiveStar (FiveStar - 1 in enum
	/// order) and items IsCanAvatarMaterial rejects for the target. A null target marks nothing.
	/// </summary>
	public void DisableMaker_AvatarReinforceOption(fcItemInfo taget)
	{
		for (int i = 0; i < this._view_items.Count; i++)
		{
			if (this._view_items[i] != null)
			{
				if (taget != null)
				{
					if (this._view_items[i].p_data.p_item_grade < fcE_ITEM_GRADE.FiveStar - 1 || !this._view_items[i].IsCanAvatarMaterial(taget))
					{
						this._lst_disable.Add(this._view_items[i].p_uid);
					}
				}
			}
		}
		this.UpdateScrollItem();
	}

	/// <summary>
	/// With a target, keeps only items of exactly the target's grade that IsCanAvatarMaterial
	/// accepts.
	/// </summary>
	public void DisableMaker_AvatarRankUp(fcItemInfo taget)
	{
		for (int i = 0; i < this._view_items.Count; i++)
		{
			if (this._view_items[i] != null)
			{
				if (taget != null)
				{
					if (taget.p_data.p_item_grade != this._view_items[i].p_data.p_item_grade || !this._view_items[i].IsCanAvatarMaterial(taget))
					{
						this._lst_disable.Add(this._view_items[i].p_uid);
					}
				}
			}
		}
		this.UpdateScrollItem();
	}

	/// <summary>
	/// With a target, an item stays enabled only if it matches the target's grade, avatar type and
	/// character type and passes IsCanAvatarMaterial.
	/// </summary>
	public void DisableMaker_AvatarTransferOption(fcItemInfo taget)
	{
		for (int i = 0; i < this._view_items.Count; i++)
		{
			if (this._view_items[i] != null)
			{
				if (taget != null)
				{
					if (taget.p_data.p_item_grade != this._view_items[i].p_data.p_item_grade || taget.p_data.p_item_avatar_type != this._view_items[i].p_data.p_item_avatar_type || !this._view_items[i].IsCanAvatarMaterial(taget) || taget.p_data.p_character_type != this._view_items[i].p_data.p_character_type)
					{
						this._lst_disable.Add(this._view_items[i].p_uid);
					}
				}
			}
		}
		this.UpdateScrollItem();
	}

	/// <summary>
	/// Colours the row holding this exact item object, keyed by its uid. Dictionary.Add throws on a
	/// duplicate key, so marking the same item twice without ClearItemMaker in between raises an
	/// exception.
	/// </summary>
	public void SetItemMaker(fcItemInfo maker_item, Color color)
	{
		if (maker_item == null)
		{
			return;
		}
		for (int i = 0; i < this._view_items.Count; i++)
		{
			if (this._view_items[i] == maker_item)
			{
				this._lst_maker.Add(this._view_items[i].p_uid, color);
			}
		}
		this.UpdateScrollItem();
	}

	/// <summary>
	/// Fills or clears one row and is called for each row the scroll view binds, and by
	/// UpdateScrollItem. Rows at or past _slot_count are hidden but still get their scale and
	/// contents set.
	/// </summary>
	private void ChangeIndexDelegate(ListItem lst_item, int index)
	{
		if (index >= this._slot_count)
		{
			lst_item.Target.SetActive(false);
		}
		else
		{
			lst_item.Target.SetActive(true);
		}
		fcUIM_ItemSlot componentInChildren = lst_item.Target.GetComponentInChildren<fcUIM_ItemSlot>();
		if (componentInChildren == null)
		{
			return;
		}
		// Keeps every row at the template's scale, which Awake took from the slot background.
		lst_item.Target.transform.localScale = fcUIM_HeroInfo_View_Inven._base_item_slot.transform.localScale;
		if (this._view_items.Count > index)
		{
			componentInChildren._on_click_callback = this._slot_callback;
			fcItemInfo fcItemInfo = this._view_items[index];
			componentInChildren.SetItem(fcItemInfo, false);
			componentInChildren.SetNewMarker(fcItemInfo.p_is_new_item);
			componentInChildren.SetEquipMarker(fcItemInfo.p_list_type == fcItemManager.eListType.equip);
			// A row is greyed out when its uid is in either the disable list or the unusable list.
			componentInChildren.SetDisable(this._lst_disable.Contains(fcItemInfo.p_uid) || this._lst_unusable.Contains(fcItemInfo.p_uid));
			if (this._lst_maker.ContainsKey(fcItemInfo.p_uid))
			{
				componentInChildren.SetMarker(true, this._lst_maker[fcItemInfo.p_uid]);
			}
			else
			{
				componentInChildren.SetMarker(false, Color.white);
			}
			// SetUnusable is called only with true here, for equipment the hero cannot equip or
			// usable items that cannot be used now.
			if (fcItemInfo.IsEquipItem() && !fcItemInfo.IsCanEquip())
			{
				componentInChildren.SetUnusable(true);
			}
			if (fcItemInfo.IsUseItem() && !fcItemInfo.IsCanUseItem())
			{
				componentInChildren.SetUnusable(true);
			}
		}
		else
		{
			// Rows between the item count and _slot_count show an empty slot; for example with 30
			// items and 100 slots, rows 30 to 99.
			componentInChildren.SetItem(null, false);
		}
	}

	/// <summary>
	/// Reapplies items and marks to the rows currently in p_items, so mark changes show without
	/// rebuilding or resizing the list.
	/// </summary>
	private void UpdateScrollItem()
	{
		foreach (ListItem current in this._scroll_view.p_items)
		{
			this.ChangeIndexDelegate(current, current.Index);
		}
	}

	/// <summary>
	/// Handles only the add-slot button, which Awake found by name. Inven and Warehouse_Inven
	/// expand the inventory, Warehouse expands the warehouse, and any other view type ignores the
	/// click.
	/// </summary>
	private void Event_Click(string event_name)
	{
		if (event_name == this._btn_add_slot.name)
		{
			if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Inven || this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Warehouse_Inven)
			{
				// The checks run in order: at or above the configured slot maximum shows the limit
				// message, too few carats offers the shop, and otherwise a purchase prompt with
				// {Cost} replaced by the expansion cost sends expansion request 1 once confirmed.
				if (fcSingleton<fcDataManager>.Instance._other_data._max_inven_slot <= (long)fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_info_max_inven)
				{
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Inven_Add_Item_Slot_LIMIT", true), fcE_MESSAGE_BOX_TYPE.OK, null);
				}
				else if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_carat < fcSingleton<fcDataManager>.Instance._other_data._inven_slot_expand_cost)
				{
					this.Message_NeedCarat();
				}
				else
				{
					string text = fcSingleton<fcGameText>.Instance.GetText("GT_Inven_Add_Item_Slot", true);
					text = text.Replace("{Cost}", fcSingleton<fcDataManager>.Instance._other_data._inven_slot_expand_cost.ToString());
					fcSingleton<fcUIManager>.Instance.p_purchase.SetData(text, fcSingleton<fcDataManager>.Instance._other_data._inven_slot_expand_cost, fcE_SHOP_BUY_TYPE.Carat, delegate
					{
						fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_ExpandItemSlotReq(1);
					}, null);
				}
			}
			else if (this._view_type == fcUIM_HeroInfo_View_Inven.eViewType.Warehouse)
			{
				// The warehouse limit is compared with the hero's p_info_max_warehouse, while
				// UpdateItemSlots sizes the warehouse list from p_base_info._warehouse_slot_size.
				// A confirmed purchase sends expansion request 2.
				if (fcSingleton<fcDataManager>.Instance._other_data._max_warehouse_slot <= fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_info_max_warehouse)
				{
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Warehouse_Add_Item_Slot_LIMIT", true), fcE_MESSAGE_BOX_TYPE.OK, null);
				}
				else if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_carat < fcSingleton<fcDataManager>.Instance._other_data._warehouse_slot_expand_cost)
				{
					this.Message_NeedCarat();
				}
				else
				{
					string text2 = fcSingleton<fcGameText>.Instance.GetText("GT_Warehouse_Add_Item_Slot", true);
					text2 = text2.Replace("{Cost}", fcSingleton<fcDataManager>.Instance._other_data._warehouse_slot_expand_cost.ToString());
					fcSingleton<fcUIManager>.Instance.p_purchase.SetData(text2, fcSingleton<fcDataManager>.Instance._other_data._warehouse_slot_expand_cost, fcE_SHOP_BUY_TYPE.Carat, delegate
					{
						fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_ExpandItemSlotReq(2);
					}, null);
				}
			}
		}
	}

	/// <summary>
	/// Asks whether to go to the shop. OK switches to the shop scene and then to the carat section,
	/// and Cancel does nothing.
	/// </summary>
	private void Message_NeedCarat()
	{
		fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_Message", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
		{
			if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, 0);
				fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Carat));
			}
		});
	}

	/// <summary>
	/// General form of the row finders above: the Index of the first row in p_items that match
	/// accepts, or -1.
	/// </summary>
	public int GetItemIndex(Predicate<ListItem> match)
	{
		ListItem listItem = this._scroll_view.p_items.Find(match);
		int result;
		if (listItem != null)
		{
			result = listItem.Index;
		}
		else
		{
			result = -1;
		}
		return result;
	}
}
