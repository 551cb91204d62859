/*
 * Drives an alchemy crafting panel: Awake binds child widgets and click names, and UpdateItemSlots
 * fills a recycled scroll list with combine groups that match the selected alchemy type, with
 * groups in the player's new-alchemy list first. Clicking a slot stores its group in
 * _selest_combine_group, and UpdateInfo redraws the result item, the material icons (owned versus
 * required), the gold price and the process button state. _make_count is shared by the panel, the
 * slots and the request, and UpdateCount keeps it between 1 and what the owned materials allow.
 * Pressing process sets the animator's do_process flag, and Update then watches the state changes
 * to play the effect, send the crafting request and show the result.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class fcUIM_HeroInfo_View_Smithing_Alchemy : MonoBehaviour
{
	#region Variable
	// 연금 리스트
	List<fcDataInfoCombineGroup> _view_combine_group = new List<fcDataInfoCombineGroup>();
	public delegate void UpdateCallback();
	UpdateCallback _on_update;
	public enum eFilterType { Show_All, Show_Grade, Show_Mold, Show_Skill, Show_Event }
	// Key 는 변화가 있을 수 있기 때문에 최초 생성 때만 받아 놓고 계속 사용한다.
	int [] _lst_group_key;
	// 연금대 스크롤뷰
	UIScrollView2 _scroll_view;
	// 연금대 배이스 슬롯
	fcUIM_AlchemySlot _base_item_slot;
	
	// 타겟 이름
	string _taget_name = "Item_Taget";
	/// <summary>
	/// Names of the five material child objects; index i matches _meterial_texture, _meterial_count
	/// and _meterial_data, and clicks arrive in Event_Click under these names.
	/// </summary>
	string[] _meterial_names = new string[] { "Item_0", "Item_1", "Item_2", "Item_3", "Item_4" };
	
	UITexture _taget_texture;
	UILabel _taget_count;

	UITexture[] _meterial_texture = new UITexture[5];
	UILabel[] _meterial_count = new UILabel[5];

	// 소모골드
	UILabel _label_price;

	// 합성 버튼 가능 여부
	GameObject _go_process;
	
	// +, -, 합성 버튼 이름
	int _make_count = 1;
	/// <summary>
	/// Holds the count chosen for ordinary groups while a limited-time, equipment or artifact group
	/// forces 1, so it can be restored when an ordinary slot is picked again.
	/// </summary>
	int _make_count_save = 1;
	string _btn_up = "Btn_Up";
	string _btn_down = "Btn_Down";
	string _btn_process = "Btn_Process";
	string _btn_tip = "Btn_Tip";

	// 제작 수량 Input 및 GameObject
	UIInput _input;
	GameObject _go_count;

	// 재료 애니
	Animator _ani_item_material;
	/// <summary>
	/// Hash of the animator bool that stays true while the crafting animation runs;
	/// Call_SlotCallback ignores slot clicks while it is set.
	/// </summary>
	int _id_do_process;
	/// <summary>
	/// shortNameHash of the last animator state Update acted on, so each state's action runs once
	/// per entry rather than every frame.
	/// </summary>
	int _index_last_anim_state;

	// 완성 아이템 타겟
	public fcDataInfoItem _taget_data;
	public fcDataInfoItem[] _meterial_data = new fcDataInfoItem[5];

	// 선택된 조합키
	fcDataInfoCombineGroup _selest_combine_group;

	// 선택된 타입 능력치만 보도록
	fcE_ALCHEMY_TYPE _select_type = fcE_ALCHEMY_TYPE.None;
	UIPlayTween _play_tween_select_type;
	
	// Smithing, Hammer 연출
	fcEffectObject _smithing_effect;
	GameObject _go_effect_position;

	// 제한 시간이 있는 연금일 경우 설명
	UILabel _remain_desc;
	bool _is_remain_time = false;	// 남은 시간으로 제작 할 수 있는지 여부
	string _limit_time;				// 표시해 줄 제한사간

	#endregion

	#region System
	/// <summary>
	/// Looks up every child widget by name once; the button names registered here are the same
	/// strings Event_Click compares against.
	/// </summary>
	void Awake()
	{
		_go_effect_position= fcGameObject.FindChild(gameObject, "Effect_Position");		

		// +, - 버튼
		fcGameObject.FindComponent<UIInput>(gameObject, "Input", ref _input);
		_input.defaultText = _make_count.ToString();
		// Typing in the field goes through OnChangeCountValue and UpdateCount, which clamps the
		// value and writes it back.
		EventDelegate.Add(_input.onChange, OnChangeCountValue);
		// The input's parent is hidden for groups that allow only a single craft (see UpdateInfo).
		_go_count = _input.transform.parent.gameObject;
		fcUIEventButton.EventClick(gameObject, _btn_up, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_down, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_tip, fcE_SOUND_TYPE.Button);

		// 제작버튼
		_go_process = fcUIEventButton.EventClick(gameObject, _btn_process, fcE_SOUND_TYPE.Button);

		fcGameObject.FindComponent<Animator>(gameObject, "Item_Material", ref _ani_item_material);
		_id_do_process = Animator.StringToHash("do_process");

		fcGameObject.FindComponent<UILabel>(gameObject, "Label_Price", ref _label_price);
		

		// 타겟 할당
		fcGameObject.FindComponent<UITexture>(gameObject, _taget_name, ref _taget_texture);		
		fcGameObject.FindComponent<UILabel>(_taget_texture.gameObject, "Count", ref _taget_count);
		_taget_count.text = string.Empty;
		fcUIEventButton.EventClick(gameObject, _taget_name, fcE_SOUND_TYPE.Button);

		// 제한 시간이 있을 경우에만 보이는 설명
		fcGameObject.FindComponent<UILabel>(gameObject, "Remain_Desc", ref _remain_desc);
		_remain_desc.gameObject.SetActive(false);
				
		// 재료 할당
		for (int index_m = 0; index_m < 5; index_m++)
		{
			fcGameObject.FindComponent<UITexture>(gameObject, _meterial_names[index_m], ref _meterial_texture[index_m]);
			fcGameObject.FindComponent<UILabel>(_meterial_texture[index_m].gameObject, "Count", ref _meterial_count[index_m]);
			_meterial_count[index_m].text = string.Empty;

			fcUIEventButton.EventClick(gameObject, _meterial_names[index_m], fcE_SOUND_TYPE.Button);
		}		

		// key 담기
		_lst_group_key = fcSingleton<fcDataManager>.Instance.GetCombineAlchemyKeyList();

		// 연금대 스크롤
		fcGameObject.FindComponent<UIScrollView2>(gameObject, "ScrollView", ref _scroll_view);
		// 아이템 슬롯
		fcGameObject.FindComponent<fcUIM_AlchemySlot>(gameObject, "UIM_AlchemySlot", ref _base_item_slot);
		// The base slot is only the template handed to the scroll view, so it is hidden and only
		// its copies show.
		_base_item_slot.gameObject.SetActive(false);


		// 타입 버튼
		string[] temp_type = Enum.GetNames(typeof(fcE_ALCHEMY_TYPE));
		// One filter button per alchemy type name except None; Event_Click maps a clicked name
		// back to the enum member with the same text, so the button objects must be named exactly
		// like the enum members.
		for (int index = 0; index < temp_type.Length; index++)
		{
			string type = temp_type[index];

			if (type == "None")
			{
				continue;
			}
			fcUIEventButton.EventClick(gameObject, type, fcE_SOUND_TYPE.Button);
		}		
		ResetUILabel();
	}

	/// <summary>
	/// On each enable it reads the new-alchemy list before calling SaveAlchemyItemList, then resets
	/// the filter to None, clears the selection and the animation flag, and redraws the empty state
	/// (price 0, button disabled).
	/// </summary>
	void OnEnable()
	{	
		{
			fcSingleton<fcPlayerInfo>.Instance.GetAlchemyItemList(ref _new_alchemy_list);
			fcSingleton<fcPlayerInfo>.Instance.SaveAlchemyItemList();

			_select_type = fcE_ALCHEMY_TYPE.None;
		}

		_ani_item_material.SetBool(_id_do_process, false);

		_selest_combine_group = null;

		UpdateInfo();
	}

	public List<int> p_new_alchemy_list
	{
		get
		{
			return _new_alchemy_list;
		}
	}
	List<int> _new_alchemy_list = new List<int>();
	#endregion

	#region Func
	/// <summary>
	/// Set as every slot's click callback in ChangeIndexDelegate. A null slot keeps the current
	/// selection data but unchecks every slot. Example: with a count of 4, picking a limited-time
	/// group saves 4 and uses 1; picking an ordinary group later restores 4, which UpdateCount may
	/// then lower.
	/// </summary>
	public void Call_SlotCallback(fcUIM_AlchemySlot slot)
	{
		// 애니 중지 중에는 스킵
		if (_ani_item_material.GetBool(_id_do_process))
		{
			return;
		}

		////////////////////////
		// 슬롯 선택처리
		//
		if (slot != null)
		{
			_selest_combine_group = slot.p_combine_group_info;

			_is_remain_time = slot.p_is_remain_time;	// 남은 시간으로 제작 할 수 있는지 여부

			if(_selest_combine_group.p_is_limit_time || slot._taget_data.p_is_equip_item || slot._taget_data.p_is_artifact)
			{	
				_make_count_save = _make_count;
				_make_count = 1;
			}
			else
			{	
				_make_count = _make_count_save;
			}

			// UpdateCount also calls UpdateInfo, so the panel is redrawn for the new selection
			// here.
			UpdateCount(_make_count);
		}

		////////////////////////
		// 선택된 것 이외 슬롯은 언체크 함
		//
		foreach( ListItem item in _scroll_view.p_items)
		{
			fcUIM_AlchemySlot temp_slot = item.Target.GetComponentInChildren<fcUIM_AlchemySlot>();
			if(temp_slot != null)
			{
				if(temp_slot == slot)
				{
					temp_slot.SetSelect(true);
				}
				else
				{
					temp_slot.SetSelect(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Applies localized text keys to the title, process, event and filter labels; called from
	/// Awake and after each list refresh.
	/// </summary>
	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(
			gameObject, 
			"Label_Title", 
			"GT_ITEM_ALCHEMY_TITLE");

		fcSingleton<fcUIManager>.Instance.SetUILabel(
			gameObject, 
			"Label_Process", 
			"GT_ITEM_SMITHING_ALCHEMY_PROCESS");

		fcSingleton<fcUIManager>.Instance.SetUILabel(
			gameObject, 
			"Label_Event", 
			"GT_Other");

		fcSingleton<fcUIManager>.Instance.SetUILabel (
			gameObject, 
			"Label_Grade", 
			"GT_ITEM_SMITHING_ALCHEMY_TYPE_Grade");

		fcSingleton<fcUIManager>.Instance.SetUILabel (
			gameObject, 
			"Label_Mold", 
			"GT_ITEM_SMITHING_ALCHEMY_TYPE_Mold");

		fcSingleton<fcUIManager>.Instance.SetUILabel (
			gameObject, 
			"Label_Skill", 
			"GT_ITEM_SMITHING_ALCHEMY_TYPE_Skill");
	}

	/// <summary>
	/// Clears the target and all five material widgets, then fills them from the selected group.
	/// The process button is enabled first and later turned off by any shortfall (gold, a material,
	/// or remain time), so that enable must stay before those checks.
	/// </summary>
	void UpdateInfo()
	{
		// 닫혀 있으면 스킵
		if (!gameObject.activeSelf)
		{
			return;
		}
		
		// 타겟 초기화
		_taget_data = null;
		_taget_texture.mainTexture = null;
		_taget_count.text = string.Empty;

		// 재료 초기화
		for(int index = 0; index<5; index++)
		{
			_meterial_data[index] = null;
			_meterial_texture[index].mainTexture = null;
			_meterial_count[index].text = string.Empty;
		}
			
		// 현재 선택된 제작 그룹이 있으면
		if (_selest_combine_group != null)
		{
			// 결과 데이터
			fcDataInfoCombine temp_result 
				= _selest_combine_group.GetResultItem_Alchemy();
			if (temp_result != null)
			{
				_taget_data = temp_result._value_item;
				fcSingleton<fcUIManager>.Instance.CreateTexture(
					_taget_texture, 
					_taget_data._resouce_icon,
					fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
				_taget_texture.color = Color.white;
				// Shown count is the result count times the make count, e.g. 2 per craft × 3
				// crafts = 6.
				_taget_count.text = (temp_result._count * _make_count).ToString();
			}
			
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(
				_go_process, true, true);


			// 제한 시간이 있는 경우에는 설명
			// 제한 시간이 장작 경우에는 제작 수량 표시하지 않음
			// 장비아이템, 유물 연금도 제작 수량 표시하지 않음
			if(_selest_combine_group.p_is_limit_time || _taget_data.p_is_equip_item || _taget_data.p_is_artifact)
			{	
				_go_count.SetActive(false);

				if(_selest_combine_group.p_is_limit_time)
				{
					_remain_desc.gameObject.SetActive(true);			

					// Kept in a field because Event_Click reuses it for the confirmation text when
					// process is pressed.
					_limit_time = fcSingleton<fcGameText>.Instance.GetOnePartTimeString(_selest_combine_group._limit_time);
					
					//제한 시간이 있는 연금의 경우에는 "제작 가능한 연금은 {Time} 동안 유효합니다."
					fcGameText.SetText("GT_Alchemy_Desc");


					fcGameText.Replace("{Time}", _limit_time);
					_remain_desc.text = fcGameText.p_temp_text;
				}
				else
				{	
					_remain_desc.gameObject.SetActive(false);
				}
			}
			else
			{
				_go_count.SetActive(true);
				_remain_desc.gameObject.SetActive(false);
			}

			// 제작 가격
			int taget_price = _selest_combine_group._use_gold * _make_count;
			string price_str = fcSingleton<fcGameText>.Instance.GetNumberComma(taget_price);
			if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < taget_price)
			{
				_label_price.text = "[ff0000]" + price_str;
				fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(
					_go_process, false, true);
				
				_taget_texture.color = Color.gray;
			}
			else
			{
				_label_price.text = price_str;

			}

			// A slot marked with remaining time disables the button even when gold and materials
			// are enough.
			if (_is_remain_time)
			{
				fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(
					_go_process, false,true);
			}

			for (int index = 0; index < _selest_combine_group.p_material_list.Count; index++)
			{
				_meterial_data[index] = _selest_combine_group.p_material_list[index]._value_item;

				// 소지 갯수	
				fcDataInfoItem temp_item
					= fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(
					_selest_combine_group.p_material_list[index]._value_key, fcE_DATAINFO_TYPE.Item);
				
				// The warehouse is checked first and the inventory only if nothing was found
				// there; the two counts are not added together.
				fcItemInfo have_item 
					= fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_warehouse_item_manamger.FindItem(temp_item._key);
					//창고를 확인 하고
				if (have_item == null)
				{
					//인벤토리를 확인한다
					have_item
						= fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_inven_item_manamger.FindItem(temp_item._key);
				}


				// 창고에 없으면 강화석인지 확인. 그럼 출력을 강화하는 횟수로 해줌.
				//창고에 없으면 옵션변경석인지 확인.
				if(have_item ==null)
				{	
					// Reinforce and option-change materials not held as items are counted from the
					// player's content points, wrapped in a temporary fcItemInfo so the comparison
					// below is the same.
					if(temp_item.p_is_reinforce)
					{					
						have_item = new fcItemInfo(temp_item._key);
						have_item._stack_count = (uint)fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.Reinforce);
										
					}
					else if(temp_item.p_is_item_option_change)
					{
						have_item = new fcItemInfo(temp_item._key);
						have_item._stack_count = (uint)fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.OptionChange);
					}
				}

				//화면갱신시 인터페이스 갯수가 보이는 문제가 도저히 완벽하게 잡히지 않아서 매번 갱신하도록 함
				fcSingleton<fcUIManager>.Instance.CreateTexture(
							_meterial_texture[index], 
							temp_item._resouce_icon,
							fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

							//갯수 비교
				int price = _selest_combine_group.p_material_list [index]._count * _make_count;
				if (have_item == null || have_item._stack_count < price)
				{
					_meterial_texture[index].color = Color.gray;
					_meterial_count [index].text = "[ff0000]" + price; 
					fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(
						_go_process, false, true);
					
					_taget_texture.color = Color.gray;
				}
				else
				{
					_meterial_texture[index].color = Color.white;
					_meterial_count[index].text 
						= price.ToString();
				}
			}

			
		}
		else
		{
			// With no selection the price reads 0 and the button stays disabled.
			_label_price.text = "0";
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(
					_go_process, false, true);
		}
	
	}

	/// <summary>
	/// Sort rule: groups the player can make at least once come before groups they cannot, and ties
	/// in that respect fall back to ascending _sort_order. Example: a_max 2, b_max 0 gives -1 (a
	/// first); both 0 or both positive compare by sort order.
	/// </summary>
	int Compare(fcDataInfoCombineGroup a, fcDataInfoCombineGroup b)
	{
		int a_max = GetMaxCount(a);
		int b_max = GetMaxCount(b);
		
		if (a_max > 0 && b_max == 0)
		{
			// a 를 앞으로
			return -1;
		}

		if (b_max > 0 && a_max == 0)
		{
			// b 가 앞으로
			return 1;
		}

		return a._sort_order - b._sort_order;



	}
	/// <summary>
	/// Redraws the info panel, rebuilds the filtered list and reinitializes the scroll view.
	/// reset_pos true (used by filter changes) calls ResetPosition; otherwise UpdatePosition keeps
	/// the current scroll.
	/// </summary>
	public void UpdateItemSlots (bool reset_pos = false)
	{
		if(!gameObject.activeSelf)
		{
			return;
		}

		UpdateInfo();

		// 각 타입에 맞춰 목록 갱신
		{
		_view_combine_group.Clear();

		List<fcDataInfoCombineGroup> match_group = new List<fcDataInfoCombineGroup>();
		
		// Keys come from the list read once in Awake; a group passes when the filter is None or
		// its type equals the filter.
		for (int index = 0; index < _lst_group_key.Length; index++)
		{
			fcDataInfoCombineGroup temp_group 
				= fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCombineGroup>(_lst_group_key[index], fcE_DATAINFO_TYPE.CombineGroup);	

			// 선택된 필터가 만드는 타입
			if(_select_type == fcE_ALCHEMY_TYPE.None || _select_type == temp_group._alchemy_type)
			{
				if(_new_alchemy_list.Contains(temp_group._key))
				{
					_view_combine_group.Add(temp_group);
				}
				else
				{
					match_group.Add(temp_group);
				}
			}
		}

		_view_combine_group.Sort(Compare);
		match_group.Sort(Compare);

		// New groups and the rest are sorted separately and then joined, so every new group
		// precedes every other one whatever their sort order.
		_view_combine_group.AddRange(match_group);

		}
		
		// 타겟 셋팅
		_scroll_view.Init(
			_view_combine_group.Count, 
			ChangeIndexDelegate, 
			_base_item_slot.gameObject);

		if (reset_pos)
		{
			_scroll_view.ResetPosition();
		}
		else
		{
			_scroll_view.UpdatePosition();
		}
		
		ResetUILabel();
		
		UpdateScrollItem();

		// Notifies the optional listener once the list and panel are refreshed.
		if (_on_update != null)
		{
			_on_update();
		}
	}
	
	/// <summary>
	/// Called by the scroll view for a pooled item and its data index. Items past the end are
	/// hidden and their slot cleared. Because items are reused for different groups, the click
	/// callback, slot data and check state are set again each time.
	/// </summary>
	void ChangeIndexDelegate(ListItem lst_item, int index)
	{
		if(index >= _view_combine_group.Count)
		{
            lst_item.Target.SetActive(false);
		}
		else
		{
            lst_item.Target.SetActive(true);
		}
		
		fcUIM_AlchemySlot create_slot = lst_item.Target.GetComponentInChildren<fcUIM_AlchemySlot>();

		if (create_slot == null)
		{
			return;
		}
		
		// Pooled items take the template's scale.
		lst_item.Target.transform.localScale = _base_item_slot.transform.localScale;
		
		if (_view_combine_group.Count > index)
		{
			create_slot._on_click_callback = Call_SlotCallback;
			
			// 리스트에서 즉접목록 갱신 시
			fcDataInfoCombineGroup temp_combine_group = _view_combine_group[index];
			
			create_slot.SetSlot (temp_combine_group);
			
			if(_selest_combine_group == create_slot.p_combine_group_info)
			{
				create_slot.SetSelect(true);
			}
			else
			{
				create_slot.SetSelect(false);
			}
		}
		else
		{
			create_slot.SetSlot (null);
		}
		
	}
	
	/// <summary>
	/// Reapplies ChangeIndexDelegate to every live item so visible slots reflect the rebuilt list
	/// and the current selection.
	/// </summary>
	void UpdateScrollItem()
	{
		foreach (ListItem item in _scroll_view.p_items)
		{
			ChangeIndexDelegate(item, item.Index);
		}
	}

	/// <summary>
	/// Polls animator layer 0 each frame and acts only outside transitions when the state hash
	/// differs from the last one handled. Start swaps in the effect and sound, Process sends the
	/// request, End removes the effect, clears do_process and shows the result box; Idle only
	/// updates the stored hash.
	/// </summary>
	void Update()
	{
		
		
		AnimatorStateInfo anim_info = _ani_item_material.GetCurrentAnimatorStateInfo(0);
		if(!_ani_item_material.IsInTransition(0) && anim_info.shortNameHash != _index_last_anim_state)
		{
			if(anim_info.IsName("Idle"))
			{
			}
			else if(anim_info.IsName("End"))
			{
				// 합성 완료 시 결과창 처리
				fcSingleton<fcEffectManager>.Instance.DestroyEffect(_smithing_effect);
				_ani_item_material.SetBool(_id_do_process, false);
				
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Show_Dismantle_MessageBox();
			}
			else if(anim_info.IsName("Process"))
			{
				// 합성 진행 요청
				Process_Alchemy();
			}
			else if(anim_info.IsName("Start"))
			{
				// Effect를 Smithing, Hammer 연출로 변경
				fcSingleton<fcEffectManager>.Instance.DestroyEffect(_smithing_effect);
				_smithing_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.Smithing_Alchemy, _go_effect_position, 70, 1f);
				fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.ResultSmithing_Dismantle, true);
			}

			_index_last_anim_state = anim_info.shortNameHash;			
		}
		
	}
	
	/// <summary>
	/// Sends the group key and make count, then clears the selection and redraws, so the panel
	/// shows its empty state afterward.
	/// </summary>
	void Process_Alchemy()
	{
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Item
			.Packet_CombinationConsumableReq(_selest_combine_group._key, _make_count);
		_selest_combine_group = null;
		UpdateInfo();
	}	

	/// <summary>
	/// An empty field is ignored, so the user can clear it while typing without the count snapping
	/// back to 1.
	/// </summary>
	void OnChangeCountValue()
	{
		if (_input.value.Length == 0)
		{
			return;
		}
		UpdateCount(int.Parse(_input.value));
	}

	/// <summary>
	/// Clamps to the range 1 to GetMaxCount: 7 with a max of 5 gives 5, 0 or less gives 1, and a
	/// group that cannot be made at all gives 1. The selected slot gets the count, every other
	/// pooled slot gets 1, and the panel is redrawn.
	/// </summary>
	void UpdateCount(int count)
	{	
		int max_value = GetMaxCount(_selest_combine_group);

		if (count <= 0)
		{
			_make_count = 1;
		}
		else if (max_value <= 0)
		{
			_make_count = 1;
		}
		else if(_selest_combine_group == null)
		{
			_make_count = 1;
		}
		else
		{
			_make_count = Mathf.Clamp(count, 1, max_value);
		}

		_input.value = _make_count.ToString();

		foreach (ListItem item in _scroll_view.p_items)
		{
			fcUIM_AlchemySlot temp_slot = item.Target.GetComponentInChildren<fcUIM_AlchemySlot>();
			if (temp_slot == null)
			{
				continue;
			}

			if (temp_slot.p_combine_group_info == _selest_combine_group)
			{
				temp_slot.SetMakeCount(_make_count);
			}
			else
			{
				temp_slot.SetMakeCount(1);
			}
		}

		UpdateInfo();
	}
	
	/// <summary>
	/// Returns how many crafts the owned materials cover: the minimum over materials of owned /
	/// required, starting at int.MaxValue. A null group, a material not found, or a required count
	/// of 0 gives 0. Example: owning 10 with 3 needed and 7 with 2 needed gives min(3, 3) = 3.
	/// </summary>
	int GetMaxCount(fcDataInfoCombineGroup group)
	{
		if (group == null)
		{
			return 0;
		}

		int temp_count = int.MaxValue;
		fcItemInfo have_item;
		foreach (fcDataInfoCombine item in group.p_material_list)
		{
			have_item = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_warehouse_item_manamger.FindItem(item._value_key);
			if (have_item == null)
			{
				have_item = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_inven_item_manamger.FindItem(item._value_key);
			}

			// 창고에 없으면 강화석인지 확인. 그럼 출력을 강화하는 횟수로 해줌.
			
			if(have_item ==null)
			{	
				if(item._value_item.p_is_reinforce)
				{					
					have_item = new fcItemInfo(item._value_key);
					have_item._stack_count = (uint)fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.Reinforce);
				}
				else if(item._value_item.p_is_item_option_change)
				{
					have_item = new fcItemInfo(item._value_key);
					have_item._stack_count = (uint)fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.OptionChange);
				}
			}
			if (have_item == null || item._count == 0)
			{
				return 0;
			}

			// Integer division rounds down, so owning 5 when 3 are needed counts as 1 craft.
			temp_count = Mathf.Min(temp_count, (int)have_item._stack_count / item._count);
			if (temp_count <= 0)
			{
				return 0;
			}
		}

		return temp_count;
	}
	#endregion

	#region Event_Func
	/// <summary>
	/// Routes clicks by name: process, up, down, tip, target, material, and then filter names. The
	/// target name also contains "Item_", so its branch must stay before the material branch.
	/// </summary>
	void Event_Click(string event_name)
	{
		// 연금 처리
		if (event_name == _btn_process)
		{
			// Limited-time groups first show an OK/CANCEL box with the time text, and OnBtnProcess
			// is called with the answer; other groups go straight on as if OK was pressed.
			if (_selest_combine_group.p_is_limit_time)
			{
				fcGameText.SetText("GT_Alchemy_Alert");
				fcGameText.Replace("{Time}", _limit_time);
				
				// 다른 곳 가서 제작가능
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(
					fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, OnBtnProcess);
			}
			else
			{
				OnBtnProcess(fcE_MESSAGE_BOX_CONFIRM_TYPE.OK);
			}

			
		}
		// [ + ] [ - ] 수량 제한
		else if (event_name == _btn_up)
		{
			UpdateCount(_make_count + 1);
		}
		else if (event_name == _btn_down)
		{
			UpdateCount(_make_count - 1);
		}

		//도움말
		else if (event_name == _btn_tip)
		{
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(
				fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_ALCHEMY") 
				);
		}
		// 완성 아이템
		else if (event_name == _taget_name)
		{
			if (_taget_data == null)
			{
				return;
			}

			// 일반 아이템
			fcItemInfo temp_item = new fcItemInfo(_taget_data._key);
			fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowSyncPopup(temp_item);
		
		}
		else if (event_name.Contains("Item_"))
		{
			// Finds the material index by name; an empty material slot does nothing.
			for (int index = 0; index < 5; index++)
			{
				if (event_name == _meterial_names[index])
				{
					if (_meterial_data[index] == null)
					{
						break;
					}

					fcItemInfo temp_item = new fcItemInfo(_meterial_data[index]._key);

					fcSingleton<fcUIManager>.Instance.p_smithing_ui._popup_result.ShowSyncPopup(temp_item);


					break;
				}
			}
		}
		else
		{
			// Any other name is matched against the alchemy type names; a match sets the filter
			// and rebuilds the list with the scroll position reset.
			Array enum_type = Enum.GetValues(typeof(fcE_ALCHEMY_TYPE));
			foreach (fcE_ALCHEMY_TYPE type in enum_type)
			{
				if (event_name == type.ToString())
				{
					_select_type = type;
					UpdateItemSlots(true);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Only OK proceeds: it shows the result screen, sets do_process so Update drives the rest of
	/// the sequence, and saves the alchemy list, which clears the new marks.
	/// </summary>
	private void OnBtnProcess(fcE_MESSAGE_BOX_CONFIRM_TYPE eType)
	{
		if (eType != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
		{
			return;
		}

		fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Show_Dismantle();			

		// 그 이후 애니로 처리			
		_ani_item_material.SetBool(_id_do_process, true);
		
		//연금할 때 나왔던 new마크를 삭제한다
		fcSingleton<fcPlayerInfo>.Instance.SaveAlchemyItemList();
	}
	#endregion

}
