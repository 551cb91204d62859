/*
 * One slot in the hero list, in one of three modes: a hero, an empty slot, or a paid
 * slot-expansion slot. SetData fills the icon, name and level, the deletion countdown, the in-use
 * marker, the cost and the leader marker. OnClick dispatches on that mode: an empty slot opens
 * hero creation, a paid slot goes through a carat check and a confirmation to an expand request, a
 * hero pending deletion offers a restore, and a normal hero either requests its equipment or is
 * selected. Select publishes the hero to the selection scene and rebuilds the displayed model.
 */
using UnityEngine;

public class fcUIM_SelectHero_Slot_Item : MonoBehaviour 
{
    private fcHeroSimpleInfo _data;
    public fcHeroSimpleInfo p_data
    {
        get
        {
            return _data;
        }
    }
    private UILabel _name;
    private UITexture _icon;
    private UISprite _using_hero;
    public bool p_using_hero
    {
        get
        {
            // Reads the active state of the "Select" sprite, so the visual marker itself is the
            // in-use flag.
            return _using_hero.gameObject.activeSelf;
        }
    }
    
    private bool _cash_slot;
    /// <summary>
    /// True while the hero has remaining deletion time, which routes clicks to the restore prompt.
    /// </summary>
    private bool _delete;

    private GameObject _leader;

    void Awake()
    {
        fcGameObject.FindComponent<UILabel>(this.gameObject, "Label", ref _name);
        fcGameObject.FindComponent<UITexture>(this.gameObject, "Icon", ref _icon);
        fcGameObject.FindComponent<UISprite>(this.gameObject, "Select", ref _using_hero);

        _leader = fcGameObject.FindChild(this.gameObject, "Leader");
        // The leader marker stays hidden until SetLeaderHero finds a match.
        _leader.gameObject.SetActive(false);
    }
    
    public void SetData(object data, bool cash_slot = false)
    {
        // A null data value selects the empty or paid slot mode; a non-null value that is not
        // fcHeroSimpleInfo throws InvalidCastException.
        _data       = (fcHeroSimpleInfo)data;
        _cash_slot  = cash_slot;

        UISprite background = null;
        fcGameObject.FindComponent<UISprite>(this.gameObject, "Background", ref background);
        // The background and cost label are reset on every call, so a slot that showed as paid
        // before goes back to the normal look.
        background.spriteName = "Slot_Normal_3";

        // 추가 슬롯 지급 캐럿으로 변경
        UILabel label = null;
        fcGameObject.FindComponent<UILabel>(this.gameObject, "Cost", ref label);
        label.gameObject.SetActive(false);

        if (_data != null)
        {
            fcDataInfoCharacter data_character = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(_data._key, fcE_DATAINFO_TYPE.Character);
            if (data_character != null)
            {
                fcE_CHARACTER_TYPE type = data_character._character_type;

                // The texture name is built as "UIH_" plus the character type name, "_" and the
                // sex name.
                fcSingleton<fcUIManager>.Instance.CreateTexture(_icon,"UIH_" + type.ToString() + "_" + _data._sex.ToString(), fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);
                _icon.color = Color.white;
            }

            _name.text = data_character._name + "\n" + "Lv." + _data._level.ToString();
			
			// A positive remaining time greys the icon and adds a countdown line; the placeholder
			// is only replaced when the localized text is not empty.
			if (_data._remain_time > 0)
			{
                _icon.color = Color.gray;
				string remain = fcSingleton<fcGameText>.Instance.GetText("GT_Delete_RemainTime");
				if ( remain.Length > 0 )
				{
					remain = remain.Replace("{time}", fcSingleton<fcGameText>.Instance.GetOnePartTimeString(_data._remain_time));
				}
				
				_name.text += "\n" + remain;
                _delete = true;
			}
            else
            {
                _delete = false;
            }

            // 사용중인 캐릭터
            _using_hero.gameObject.SetActive(_data._reader);
        }
        else
        {
            _icon.mainTexture = null;

            _name.text = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Add_Slot") + "\n";

            // 캐시 슬롯이면 비용 보이기
            if (cash_slot == true)
            {
                label.gameObject.SetActive(true);
                background.spriteName = "Slot_Normal_4";

                label.text = fcSingleton<fcDataManager>.Instance._other_data._hero_slot_expand_cost.ToString();
            }
            
            _using_hero.gameObject.SetActive(false);
        }

        // 리더 설정
        this.SetLeaderHero();
    }

    private void OnClick()
    {
        // 빈 슬롯인 경우
        if (_data == null)
        {
            if(_cash_slot == true)
            {
                int cost = fcSingleton<fcDataManager>.Instance._other_data._hero_slot_expand_cost;

                // ConsumeCarat is called here and again in ConfirmCashSlot, and the confirmation
                // only opens when it returns true.
                if (fcBuyUtil.ConsumeCarat(cost))
                {
                    fcGameText.SetText("GT_Hero_Add_Cash_Slot");
                    fcGameText.Replace("{n}", cost.ToString());

                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, ConfirmCashSlot);
                }


            }
            else
            {
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_CreateHero, 0);
            }
        }
        // 삭제 대기중인 영웅의 경우
        else if(_delete == true)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Cancel_DeleteHero", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, CancelConfirmDelete);
        }
        // 캐릭터를 선택했다면
        else
        {
            // 장착 아이템 데이터가 있는지 검사
            if ( _data._equip_item_list.Count == 0 )
            {
                this.EquipItemListReq();
            }
            else
            {
                this.Select();
            }
        }
    }

    public void CancelConfirmDelete(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
    {
        if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
        {
            if (p_data != null)
            {
                fcSingleton<fcNetManager>.Instance.m_PacketHandler_Hero.Packet_RestoreHeroReq(p_data._no);
            }
        }
    }

    public void ConfirmCashSlot(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
    {
        if(type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
        {
            // 슬롯 추가   
            if (fcBuyUtil.ConsumeCarat(fcSingleton<fcDataManager>.Instance._other_data._hero_slot_expand_cost) == true)
            {
                fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_ExpandItemSlotReq(3);
            }
        }
    }

    public void Select()
    {
        // The selection is written even when no main scene object exists; only the model and the
        // sex change button depend on that object.
        fcSingleton<fcUIManager>.Instance.p_select_hero_ui.select_hero = _data;

        if (fcSingleton<fcUIManager>.Instance.p_main_scene_object != null)
        {
            fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.ClearHero();
            fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.SetHero((fcE_CHARACTER_TYPE)_data._key, _data._sex, _data._equip_item_list);

            // The sex change button is visible only when this slot shows the in-use marker.
            fcSingleton<fcUIManager>.Instance.p_select_hero_ui.SetVisibleChangeSexButton(p_using_hero);
        }        
    }

    public void SetLeaderHero()
    {
        if (_data == null)
        {
            return;
        }

        // A match also writes the scene's leader_hero_info; a mismatch only hides the marker and
        // leaves that field unchanged.
        bool is_leader_hero = (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_leader_hero_no == _data._no) ? true : false;
        if (is_leader_hero)
        {
            fcSingleton<fcUIManager>.Instance.p_select_hero_ui.leader_hero_info = _data;
        }

        _leader.SetActive(is_leader_hero);
    }
    public void ChangeHeroInfo(fcHeroSimpleInfo info)
    {
        // Data is applied first so that Select publishes and displays the updated hero.
        this.SetData(info);

        this.Select();
    }

    public void EquipItemListReq()
    {
        // Uses the hero number, so this must only be called on a slot that holds a hero.
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_CharacterEquipListReq(_data._no);
    }
}
