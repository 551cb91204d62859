/*
 * Drives the stage sector screen, where the player drags a path of sectors from a start sector to
 * an end sector before a battle. Awake collects the numbered sector objects once. ChangePart then
 * binds them to the selected mission's sector data, or hides the map for raid and non-PVP zone
 * missions. While dragging, the selector and CheckSector decide which sectors may join the path,
 * using adjacency and a depth-first search that checks an end sector is still reachable.
 * StartBattle sends the finished list. ChangePart must run first, because it sets _mi, the sector
 * bindings and the start and end names that the press handlers compare against.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
public class fcUIM_Stage_Sector : fcUIPart
{
	/// <summary>
	/// Depth handed to CreateUIEffect when the line head effect is spawned on pressing a start
	/// sector.
	/// </summary>
	public static int EFFECT_DEPTH = 30;
	
	const string _btn_close = "Btn_Exit";	
	const string _btn_tip = "Btn_Tip";
		
	fcDataInfoMission _mi;
	/// <summary>
	/// Sector indices are kept in selection order: CheckSector treats the last entry as the current
	/// end of the path, and StartBattle sends the list unchanged.
	/// </summary>
	List<int> _selected = new List<int>();		//drag로 선택된 섹터 리스트	
	public List<int> p_selected {get{return _selected;}}
	public int p_select_count {get{return _selected.Count;}}
	/// <summary>
	/// Created once and reused for every mission: ChangePart calls Clear on it and Clear() calls
	/// Reset on it.
	/// </summary>
	fcUIM_Sector_Selector _selector = new fcUIM_Sector_Selector();	
	public fcUIM_Sector_Selector p_selector {get { return _selector; } }
	fcEffectObject _line_head;
	/// <summary>
	/// Offset from screen space to this panel's local space; Update subtracts it from the mouse
	/// position to place the line head.
	/// </summary>
	Vector3 _parent_pos;	
	public Vector3 p_parent_pos {get {return _parent_pos;}}
	fcUITween _tp;
	
	UITexture _bg;
	/// <summary>
	/// Holds only the sectors whose reward type is not None; ChangePart rebuilds it, ClosePart
	/// empties it, and it drives the reward tooltips and both refresh methods.
	/// </summary>
	List<fcInner_Sector_info> _desc_buttons = new List<fcInner_Sector_info>();
	List<fcInner_Sector_info> _sector_infos = new List<fcInner_Sector_info>();
	
	GameObject _go_sector_stage;
	GameObject _go_bg_line;
	GameObject _go_btn_tip;
	
	GameObject _go_party_guide;
	
	/// <summary>
	/// These stay empty when the mission's start or end index matches no sector slot, so press
	/// events can never match them.
	/// </summary>
	string _start_sector_name = string.Empty;
	string _start_sector_name2 = string.Empty;
	
	string _end_sector_name = string.Empty;
	string _end_sector_name2 = string.Empty;
	
	void Awake()
	{
		_go_bg_line = fcGameObject.FindChild(this.gameObject, "Line");
		
		GameObject go_ui = fcGameObject.FindChild(this.gameObject, "UI");
		_go_btn_tip = fcGameObject.FindChild(this.gameObject, _btn_tip);
		
		fcUIEventButton.EventClick(this.gameObject, _btn_close, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(this.gameObject, _btn_tip, fcE_SOUND_TYPE.Button);
		
		_tp = go_ui.GetComponent<fcUITween>();
		if(_tp == null)
			_tp = go_ui.AddComponent<fcUITween>();		
		
		// _bg is both the texture target for the mission map and the parent under which the party
		// guide is created.
		fcGameObject.FindComponent(this.gameObject, "SectorMap", ref _bg);
		
		_go_sector_stage = fcGameObject.FindChild(this.gameObject, "Sector_Stage");
		if(_go_sector_stage == null)
			return;
		
		// Children are looked up as "1", "2", "3"… and the search stops at the first missing name,
		// so with children 1, 2 and 4 only sectors 1 and 2 are collected.
		int _sector_index = 0;
		GameObject go = null;
		do
		{
			++_sector_index;
			string find_name = _sector_index.ToString();
			go = fcGameObject.FindChild(_go_sector_stage, find_name);
			if(go != null)
			{
				fcInner_Sector_info info = new fcInner_Sector_info();
				info._sector_index = _sector_index;
				info._sector_obj = go;
				// Each slot gets its own SectorItem UI under the sector object, tagged with the
				// same index.
				info._sector_item = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_SectorItem>(go.transform, "SectorItem", true);			
				info._sector_item.p_index = _sector_index;
				
				_sector_infos.Add(info);
			}
			
		}while(go != null);
	}
	
	void OnFinishTween()
	{
		// Adds the local position of this object and of every ancestor, e.g. this at (10,0) under
		// a parent at (100,50) gives (110,50); it runs only after the opening tween, so the final
		// position is used.
		_parent_pos = this.gameObject.transform.localPosition;
		for(Transform parent = this.gameObject.transform.parent; parent != null; parent = parent.parent)
			_parent_pos += parent.localPosition;	
		
		fcDataInfoMission mission_data = fcPlayerInfo.Instance.p_select_mission_data;
		if( mission_data == null)
			return;
		
		// For raids the line effect is drawn only if ChangePart already created a party guide,
		// since CreatePartyMapLineEffect returns without one.
		if(mission_data._mission_type == fcE_MISSION_TYPE.Raid)
		{
			CreatePartyMapLineEffect();
		}
		
	}
	
	void OnEnable()
	{
		// The opening tween replays on every enable, and _parent_pos is recomputed when it
		// finishes.
		_tp.Forward(new Callback(OnFinishTween));		
	}
	
	void ResetUILabel()
	{
		fcDataInfoMission mission_data = fcPlayerInfo.Instance.p_select_mission_data;
		if( mission_data == null)
			return;
		
		string title_text = string.Empty;
		if(mission_data._mission_type == fcE_MISSION_TYPE.Normal)
		{
			title_text = mission_data._name;
			
			// The second Replace continues on the text built by the first, so the order matters,
			// and the label then reads the result from p_temp_text.
			fcGameText.Replace("GT_Reward_Desc_End", "{s}", fcUIManager.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Sector_Start));
			fcGameText.Replace("{e}", fcUIManager.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Sector_End));			
			
			fcUIManager.Instance.SetUILabel(this.gameObject, "SectorDesc", fcGameText.p_temp_text);
		}
		else if(mission_data._mission_type == fcE_MISSION_TYPE.Raid && mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.Raid)
		{
			// The title key is built from the stage level, so each raid level needs its own
			// GT_Raid_Title_ text entry.
			title_text = fcGameText.Instance.GetText("GT_Raid_Title_"+mission_data._stage_level);
			
			fcUIManager.Instance.SetUILabel(this.gameObject, "SectorDesc", string.Empty);
		}
		else
		{
			title_text = fcGameText.Instance.GetText("GT_Stage_boss_"+mission_data._stage_level);	
			
			fcUIManager.Instance.SetUILabel(this.gameObject, "SectorDesc", string.Empty);
			
		}		
		fcUIManager.Instance.SetUILabel(this.gameObject, "StageTitle", title_text);
	}
	
	public override bool OnBack()
	{
		// Back is handled only while the scene's current part is 3; confirm, mission info and raid
		// info each get the first chance in that order, then a reserved scene, then the close
		// animation.
		if( p_scene.p_cur_part != 3)
			return false;
		
		if( fcUIManager.Instance.p_stage_ui.p_confirm.OnBack() )
			return true;
		
		if( fcUIManager.Instance.p_stage_ui.p_mission_info.Onback() )
			return true;

		if( fcUIManager.Instance.p_stage_ui.RaidInfoOnBack() )
			return true;
		
		if(fcUIManager.Instance.p_reservation_scene != fcE_UI_TYPE.None)
		{
			fcUIManager.Instance.MovePrevScene();
			return true;
		}
		
		if( this.gameObject.activeSelf )
		{
			fcUIManager.Instance.p_stage_ui.p_mission.CloseAni();	
			return true;
		}		
				
		return false;
	}
	
	public override void ChangePart()
	{		
		fcDataInfoMission mi = fcPlayerInfo.Instance.p_select_mission_data;	
		if(mi == null)
			return;

		// The tip button is hidden for every mission type and turned back on only for Normal
		// missions.
		_go_btn_tip.SetActive(false);

		switch(mi._mission_type)
		{
		case fcE_MISSION_TYPE.Raid:
			fcUIManager.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.Raid);
			break;
		case fcE_MISSION_TYPE.Normal:
			{
				fcUIManager.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.Normal);
					_go_btn_tip.SetActive(true);
			}
			break;

		case fcE_MISSION_TYPE.BattleZone:
			if(mi._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
			{
				fcUIManager.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.NonePVPZone);
				fcUIManager.Instance.p_titlebar.p_buff_potion.SetInfo();
			}				
			break;		
		}
		
		if(mi._sub_mission_type == fcE_SUB_MISSION_TYPE.Raid || mi._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone )
		{
			_go_bg_line.SetActive(false);
		}
		else
		{
			_go_bg_line.SetActive(true);
		}
		
		_desc_buttons.Clear();
		if(mi._bg_map.Length > 0)
		{
			// The texture is reloaded only when the map name differs from the loaded one, and it
			// is cleared before the new load starts.
			if(_bg.mainTexture == null || _bg.mainTexture.name != mi._bg_map )
			{
				_bg.mainTexture = null;
				fcUIManager.Instance.CreateTexture(_bg, mi._bg_map, fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);
			}	
		}
		
		ResetUILabel();
		
		if(_go_sector_stage == null)
			return;
			
		
		
		// Raid and non-PVP zone missions have no sector map: the selection is cleared and confirm
		// is shown at once. The method returns before _mi and the sector bindings are updated.
		if(mi._mission_type == fcE_MISSION_TYPE.Raid || mi._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
		{
			_go_sector_stage.SetActive(false);
			Clear();
			fcUIManager.Instance.p_stage_ui.p_confirm.Show(true);
			
			if(mi._sub_mission_type == fcE_SUB_MISSION_TYPE.PartyMission)
			{
				// The guide prefab name uses the last two digits of the stage level, e.g. level
				// 1203 gives "PartyStage3"; an existing guide with a different name is destroyed
				// first.
				string party_pop_name = "PartyStage" + mi._stage_level%100;
				
				if(_go_party_guide != null && _go_party_guide.name != party_pop_name)
				{
					Destroy(_go_party_guide);
					_go_party_guide = null;
				}
				
				if(_go_party_guide == null)
					_go_party_guide = fcUIManager.Instance.CreateUI(_bg.gameObject.transform, party_pop_name);
			}
			else
			{
				if(_go_party_guide != null)
					Destroy(_go_party_guide);
			}
			
			return;
		}
		else
		{
			if(_go_party_guide != null)
				Destroy(_go_party_guide);
			
			// An open confirm is hidden at once here and shown again at the end, after the sectors
			// are rebound.
			if( fcUIManager.Instance.p_stage_ui.p_confirm.p_show)
				fcUIManager.Instance.p_stage_ui.p_confirm.ImmediatelyHide();
		}			
		
		_go_sector_stage.SetActive(true);		
		
		// _mi is updated only on this path, and CheckSector, StartBattle and the path search read
		// it.
		_mi = mi;
		_selected.Clear();
		_selector.Clear();
		_start_sector_name = string.Empty;
		_start_sector_name2 = string.Empty;
		
		_end_sector_name = string.Empty;
		_end_sector_name2 = string.Empty;
		
		// Each slot looks up the mission's sector by its own index; slots with no data get their
		// collider disabled, so they cannot be pressed or selected.
		foreach(fcInner_Sector_info info in _sector_infos)
		{
			info.Clear();
			fcDataInfoMissionSector data = null;
			mi._sector_list.TryGetValue(info._sector_index, out data);
			info._sector_data = data;
			if(data != null)
			{
				info._sector_item.SetData(mi, data);
				info._sector_obj.GetComponent<Collider>().enabled = true;
				
				_selector.AddSector( info );
				
				// Only sectors that give a reward get a press-up event and a place in
				// _desc_buttons for the tooltip.
				if(data._sector_reward_type != fcE_SECTOR_REWARD_TYPE.None)
				{
					_desc_buttons.Add(info);
					fcUIEventButton.EventPressUp(this.gameObject, info._sector_obj.name, fcE_SOUND_TYPE.Button);
				}
				
			}
			else
			{				
				info._sector_obj.GetComponent<Collider>().enabled = false;
			}
		}
		
		// Up to two start and two end sectors are registered; an index that matches no slot, such
		// as 0 since slots start at 1, is simply skipped.
		fcInner_Sector_info start_info = _sector_infos.Find(item => item._sector_index == mi._start_sector_index);		
		if(start_info != null)
		{			
			_selector.AddStart(start_info, this);
			_start_sector_name = start_info._sector_obj.name;
			fcUIEventButton.EventPressUp(this.gameObject, _start_sector_name, fcE_SOUND_TYPE.Btn_Mission_Start);
		}

		start_info = _sector_infos.Find(item=>item._sector_index == mi._start_sector_index2);
		if(start_info != null)
		{			
			_selector.AddStart(start_info, this);
			_start_sector_name2 = start_info._sector_obj.name;
			fcUIEventButton.EventPressUp(this.gameObject, _start_sector_name2 , fcE_SOUND_TYPE.Btn_Mission_Start);
		}
		
		fcInner_Sector_info end_info = _sector_infos.Find(item => item._sector_index == mi._end_sector_index);		
		if(end_info != null)
		{
			_selector.AddEnd(end_info);
			_end_sector_name = end_info._sector_obj.name;
			fcUIEventButton.EventPressUp(this.gameObject, _end_sector_name, fcE_SOUND_TYPE.Button);
		}

		end_info = _sector_infos.Find(item => item._sector_index == mi._end_sector_index2);		
		if(end_info != null)
		{
			_selector.AddEnd(end_info);
			_end_sector_name2 = end_info._sector_obj.name;
			fcUIEventButton.EventPressUp(this.gameObject, _end_sector_name2, fcE_SOUND_TYPE.Button);
		}
		
		fcUIManager.Instance.p_stage_ui.p_confirm.Show(true);
	}
	
	//파티지역 튜토리얼 용
	//스테이지 상관없이 스테이지 001 의 섹터를 이용한다고 가정하고 코드를 작성함
	void CreatePartyMapLineEffect()
	{
		if(_go_party_guide == null)
			return;
		
		GameObject go_sector_stage = fcGameObject.FindChild(_go_party_guide, "Sector_Stage");
		if(go_sector_stage == null)
			return;
		
		List<Transform> sector_list = new List<Transform>();
		// Collects children named "1" to "9" in numeric order; any missing name is skipped, so the
		// list can hold fewer than nine entries.
		for(int i=0;i<9;++i)
		{
			foreach(Transform tf in go_sector_stage.transform)
			{
				string sector_name = tf.name;
				if( sector_name == (i+1).ToString())
				{
					sector_list.Add(tf);
					break;
				}
			}
		}
		
		// Lines follow the order of the list, so sector 1 links to 2, then 3, and so on.
		_selector.CreateLineBySectorList(this, sector_list);
	}
	
	public override void ClosePart()
	{		
		// The skip UI may be absent, so its panels are closed only when it exists.
		if(fcUIManager.Instance.p_stage_ui.p_skip != null)
		{
			fcUIManager.Instance.p_stage_ui.p_skip.ShowSkipExapndUI(false);
			fcUIManager.Instance.p_stage_ui.p_skip.CloseReslutUI();
		}
		
		_desc_buttons.Clear();
		RemoveLineHead();
	}
	
	public void Clear()
	{
		_selector.Reset();
		_selected.Clear();
	}
	
	void Event_Click(string name)
	{
		if( _btn_close == name )
		{
			CloseSceneMove();
		}
		else if(_btn_tip == name && fcPlayerInfo.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Normal)
		{
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_StartEnd"));
		}
	}
	
	void CloseSceneMove(bool close_by_mission = false)
	{
		Clear();
		fcUIManager.Instance.p_stage_ui.p_confirm.Show(false);
		// Once the tween has reversed, the scene changes to the stage part only when the close did
		// not come from the mission; CloseAni passes true to prevent that change.
		_tp.Reverse(()=>	{
								if(close_by_mission == false)
									fcUIManager.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 2);
							});
	}	
	
	public void CloseAni()
	{
		CloseSceneMove(true);
		fcUIManager.Instance.p_stage_ui.p_mission_info.Onback();
	}
	
    public void Event_Press(string name)
    {
		// Pressing a start sector replaces any old line head and begins the drag; pressing an end
		// sector shows the start/end help; any other name looks for a rewarded sector.
		if( _start_sector_name == name || _start_sector_name2 == name)
		{
			if( _line_head != null )
				Destroy(_line_head.gameObject);			
			_line_head = fcEffectManager.Instance.CreateUIEffect(fcE_EFFECT_TYPE.UILineHead, this.gameObject, EFFECT_DEPTH);
			
			_selector.Drag();
		}
		else if( _end_sector_name == name || _end_sector_name2 == name)
		{
			fcGameText.Replace("GT_Reward_Desc_End", "{s}", fcUIManager.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Sector_Start));
			fcGameText.Replace("{e}", fcUIManager.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Sector_End));
			
			fcUIManager.Instance.p_tooltip.ShowToolTip(fcGameText._temp_text.ToString());	
		}
		else
		{
			foreach(fcInner_Sector_info info in _desc_buttons)
			{
				if( name == info._sector_obj.name)
				{
					fcUIManager.Instance.p_tooltip.ShowToolTip( GetRewardDesc(info._sector_data) );	
					break;
				}			
			}		
		}		
    }

    public void Event_Up(string name)
    {
		// Only releasing a start sector ends the drag; releases on other sectors do nothing here.
		if( _start_sector_name == name || _start_sector_name2 == name)
		{
			if(_line_head != null )
				Destroy(_line_head.gameObject);			
			_line_head = null;			
			_selector.DragEnd();
		}
	}
	
	public static string GetRewardDesc(fcDataInfoSkill data)
	{
		if(data == null)
			return string.Empty;
	
		// The result is the angel stone name and count, then a newline, then the skill
		// description.
		string reward_name = fcGameText.Instance.GetAngelStoneNameCount(data);
		fcSkill skill =fcPlayerInfo.Instance.m_PlayerHero.p_skill_controller.FindSkill(data._key);
		string skill_level;
		string desc = data.ToGameText_Skill(fcPlayerInfo.Instance.m_PlayerHero.p_level, skill, out skill_level);//스킬 레벨이 없으므로 플레이어 레벨로 대체함
				
		reward_name += "\n" + desc;
		
		return reward_name;
	}
	
	public static string GetRewardDesc(fcDataInfoItem data)
	{
		if(data == null)
			return string.Empty;
		
		// The item name is wrapped in its grade color, and "[-]" closes the color tag in NGUI
		// markup.
		fcGameText.Replace("GT_Reward_Item_Desc", "{name}", fcItemManager.GetItemGradeColorString(data.p_item_grade, false) + data._name + "[-]");
		return fcGameText.p_temp_text;
	}
	
	/// <summary>
	/// Example: Ring at level 3 gives "Lv.3 " plus the accessory text with {item} set to the Ring
	/// type name; level 0 leaves out the prefix. The result fills {reward}, {add} is blanked, and a
	/// non-empty equipment description is appended.
	/// </summary>
	public static string GetRewardDesc(fcE_SECTOR_REWARD_TYPE type, int level)
	{
		string reward_name = string.Empty;
		if(level > 0)
			reward_name = "Lv." + level + " ";
		
		if(type == fcE_SECTOR_REWARD_TYPE.Weapon || type == fcE_SECTOR_REWARD_TYPE.SubWeapon)
		{
			reward_name += fcGameText.Instance.GetText("GT_Reward_Desc_Weapon");			
		}
		else if(type == fcE_SECTOR_REWARD_TYPE.Necklace || type == fcE_SECTOR_REWARD_TYPE.Bracelet || type == fcE_SECTOR_REWARD_TYPE.Ring)
		{
			reward_name += fcGameText.Instance.GetText("GT_Reward_Desc_Accessary");			
		}
		else
		{
			reward_name += fcGameText.Instance.GetText("GT_Reward_Desc_Defense");						
		}
		
		reward_name = reward_name.Replace("{item}", fcGameText.Instance.GetText("GT_ITEM_EQUIP_TYPE_" + type));
		fcGameText.Replace("GT_Reward_Desc", "{reward}", reward_name);		
		fcGameText.Replace("{add}", string.Empty);		
			
		
		string desc = fcGameText.Instance.GetEquipItemString((byte)type);
		if( desc.Length > 0 )
			fcGameText.Append("\n" + desc);
		
		return fcGameText.p_temp_text;
	}
	
	/// <summary>
	/// The checks run in a fixed order: angel stone first, then equipment, then combine material,
	/// and otherwise a generic reward text that keeps the {add} line.
	/// </summary>
	public static string GetRewardDesc(fcDataInfoMissionSector data)
	{		
		if(data == null)
			return string.Empty;

		if( data.p_is_angelstone_reward_type )			
		{
			// The angel stone reward is picked for the player hero's character type, so the text
			// matches that character.
			fcDataInfoSkill skill_data = data.GetAngelstoneRewardDataOne(fcPlayerInfo.Instance.m_PlayerHero.p_data_character._character_type);
			
			return GetRewardDesc(skill_data);			
		}
		else if( data.p_is_equip_item_reward_type)
		{			
			return GetRewardDesc(data._sector_reward_type, data._euip_item_level);			
		}
		else if(data.p_is_combinematerial_reward_type)
		{
			return fcGameText.Instance.GetText("GT_Reward_Desc_CombineMaterial");
		}		
		else
		{			
			fcGameText.Replace("GT_Reward_Desc", "{reward}", fcGameText.Instance.GetText("GT_Reward_" + data._sector_reward_type));	
			fcGameText.Replace("{add}", fcGameText.Instance.GetText("GT_Reward_Desc_Add"));	
			
			return fcGameText.p_temp_text;
		}
	}
	
	void Update()
	{
		// The line head follows the mouse, converted into this panel's local space.
		if(_line_head != null)
			_line_head.gameObject.transform.localPosition = fcUIManager.Instance.GetScreenMousePos() - _parent_pos;	
		
		_selector.Update();
	}
	
	/// <summary>
	/// Returns false when nothing is selected, when the path already ends on an end sector, when
	/// the clicked sector is not next to the last one (GetAroundSectorType gives Count) or when it
	/// was already picked. An adjacent end sector is accepted at once; otherwise an end must still
	/// be reachable.
	/// </summary>
	public bool CheckSector(fcDataInfoMissionSector click_sector)
	{
		if( _selected.Count == 0)
			return false;
		
		int last_sector = _selected[_selected.Count -1];		
		if( last_sector == _mi._end_sector_index)
			return false;
		
		// A second end index counts only when it is above 0, so 0 means the mission has no second
		// end.
		if( _mi._end_sector_index2 > 0 && last_sector == _mi._end_sector_index2)
			return false;
		
		if(click_sector.GetAroundSectorType(last_sector) == fcE_AROUND_SECTOR_TYPE.Count)
			return false;	
		
		//이미 찍혔나 체크
		var x = from dataInfo in _selected
				where dataInfo == click_sector._sector_index
				select dataInfo;
		if(x.Count() > 0)
			return false;
		
		
		if(click_sector._sector_index == _mi._end_sector_index)
			return true;

		if(_mi._end_sector_index2 > 0 && click_sector._sector_index == _mi._end_sector_index2)
			return true;

		
		// The search works on a copy so that its trial additions never touch _selected.
		List<int> make_sector_list = new List<int>(_selected);
		if(_CheckEndPath(make_sector_list, click_sector) == false)
			return false;	
		
		return true;
	}
	
	//클릭한 섹터가 도착섹터 까지 갈수 있는지 체크	
	bool _CheckEndPath(List<int> make_sector_list, fcDataInfoMissionSector check_sector)
	{		
		if(check_sector == null)
			return false;
		
		foreach(int around_index in check_sector._around_sector_index)
		{
			if( around_index == _mi._start_sector_index)
				continue;
			
			if( _mi._start_sector_index2 > 0 && around_index == _mi._start_sector_index2)
				continue;
			
			var x = from dataInfo in make_sector_list
					where dataInfo == around_index
					select dataInfo;
			if(x.Count() > 0)
				continue;
			
			if( around_index == _mi._end_sector_index)
				return true;

			if(_mi._end_sector_index2 > 0 && around_index == _mi._end_sector_index2)
				return true;
			
			make_sector_list.Add(around_index);
						
			// GetSector's result goes straight into the recursion, where a null returns false at
			// the top.
			if( _CheckEndPath(make_sector_list, _mi.GetSector(around_index)) == true )
				return true;

			make_sector_list.Remove(around_index);
		}
		
		return false;
	}
	
	public void RemoveLineHead()
	{
		if(_line_head != null)
		{
			Destroy(_line_head.gameObject);
			_line_head = null;
		}
	}
	
	//start 에서 end 까지 선택됐으면 true
	public bool CheckSectorSelect()
	{		
		// Passes when the selection contains either end index; otherwise it shows an error message
		// and returns false, so callers need no message of their own.
		var x = from find_info in _selected
				where find_info == _mi._end_sector_index ||  find_info == _mi._end_sector_index2
				select find_info;
		
		if( _selected.Count > 0 && x.Count() > 0)
			return true;
			
		fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.Instance.GetText("GT_Sector_Select_Error"));		
		return false;
	}
	
	public void StartBattle(bool skip=false)
	{
		if( CheckSectorSelect() == true )
		{					
			if(skip == false)
			{				
				// Only the normal battle request clears the selector afterwards; the skip request
				// leaves the selection and lines in place.
				fcNetManager.Instance.m_PacketHandler_Battle.Packet_StartBattleReq( _mi._key, _selected);
				_selector.Clear();
			}
			else
			{
				fcNetManager.Instance.m_PacketHandler_System.Packet_SkipMissionReq( _mi._key, _selected);
			}
		}		
	}
	
	public void UpdateSectorData()
	{
		fcDataInfoMission mi = fcPlayerInfo.Instance.p_select_mission_data;	
		if(mi == null)
			return;
		
		foreach(fcInner_Sector_info info in _desc_buttons)
		{
			// Only equipment-reward sectors are refreshed, since only their display is rebound
			// here.
			if(info._sector_data.p_is_equip_item_reward_type)
			{
				info._sector_item.SetData(mi, info._sector_data);
			}
		}	
	}	

	//주사위 이펙트 탬프 갱신용
	public void UpdateMileageEffect()
	{
		fcDataInfoMission mi = fcPlayerInfo.Instance.p_select_mission_data;	
		if(mi == null)
			return;
		
		foreach(fcInner_Sector_info info in _desc_buttons)
		{
			if(info._sector_data.p_is_equip_item_reward_type)
			{
				// Uses the same equipment-reward filter as UpdateSectorData, but refreshes only
				// the effect and not the whole item.
				info._sector_item.UpdateMileageEffect();
			}
		}		
	}
}
