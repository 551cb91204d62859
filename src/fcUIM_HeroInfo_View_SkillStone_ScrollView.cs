/*
 * Builds a scrolling list of skill-stone slots, treating every three entries as a row. Each slot
 * shows a skill's icon, grade, level and gauge, grays out skills the hero lacks, and marks the
 * selected one. Init creates one slot per list entry and tells each slot whether it is a row
 * placeholder, is hidden, or holds a skill. A bound slot then looks up the hero's skill and has
 * the parent skill-stone screen fill its widgets. Clicking a slot passes its data to that parent,
 * clears all markers and changes scene, and the scroll view's lookups find slots by skill key.
 */
using UnityEngine;
using System.Collections.Generic;

// #. 저항력
public class fcUIM_HeroInfo_StoneSlot_New : MonoBehaviour
{
    UITexture _skill_icon        = null;
    UILabel   _skill_level       = null;
    UISprite  _skill_grade       = null;
    UISprite  _skill_type_icon   = null;
    UILabel   _skill_name        = null;
    UISlider  _stone_progress    = null;
    UISprite  _forground_image   = null;
    UISprite  _background_plane  = null;
    UILabel   _reinforce         = null;

    // 스톤에서 스킬 장착 창
    fcUIM_HeroInfo_Scene_SkillStone _parent_ui   = null;
    fcSkill                         _skill       = null;               // 스킬 오브젝트
    fcDataInfoSkill                 _data_skill  = null;               // 스킬 데이터
    // 선택했을 때 마커 -> 가지고 있는 스킬 갯수에 따라서, 숫자 표시
    GameObject                      _marker      = null;
    GameObject                      _notify      = null;               // 랩업 / 상위 스킬 업데이트 알림
    Material                        _org         = null;               // 원본 머티리얼
    Material                        _gray        = null;               // 잠긴 스킬 컬러 변환
    GameObject                      _disable_obj = null;
    GameObject                      _go_info     = null;

    UILabel                         _transcendence_text = null;

    // 스킬 key
    public int p_skill_key { get { return (_data_skill != null) ? _data_skill._key : 0; } }

    void Awake()
    {
        // 이미지
        fcGameObject.FindComponent<UITexture>(gameObject, "SkillIcon"         , ref _skill_icon       );
        fcGameObject.FindComponent<UILabel  >(gameObject, "SkillLevel"        , ref _skill_level      );
        fcGameObject.FindComponent<UISprite >(gameObject, "Grade"             , ref _skill_grade      );     
        fcGameObject.FindComponent<UISprite >(gameObject, "SkillType"         , ref _skill_type_icon  );      
        fcGameObject.FindComponent<UILabel  >(gameObject, "SkillNameLabel"    , ref _skill_name       );
        fcGameObject.FindComponent<UISlider >(gameObject, "GradeGaugeInfo"    , ref _stone_progress   );
        fcGameObject.FindComponent<UISprite >(gameObject, "SkillForeground"   , ref _forground_image  );
        fcGameObject.FindComponent<UISprite >(gameObject, "DescBG"            , ref _background_plane );
        fcGameObject.FindComponent<UILabel  >(gameObject, "SkillReinforce"    , ref _reinforce        );      

        _marker     = fcGameObject.FindChild(gameObject, "Marker");
        _marker.SetActive(false);

        _notify     = fcGameObject.FindChild(gameObject, "Notify");
        _notify.SetActive(false);

        _go_info    = fcGameObject.FindChild(gameObject, "Info");

        // The Disable child is optional here, but SetStoneInfo uses it without a check when a slot
        // becomes a row placeholder.
        _disable_obj = fcGameObject.FindChild(gameObject, "Disable");
        if (_disable_obj != null)
        {
            _disable_obj.SetActive(false);
        }

        // 이미지 변경
        _org = _skill_icon.material;
        // The gray material is a copy of the icon's original with the shader named after the
        // original plus "_Gray". UpdateInfo swaps between the two instead of changing the
        // original.
        _gray = Instantiate(_org) as Material;
        _gray.shader = Shader.Find(_org.shader.name + "_Gray");
        fcGameObject.FindComponent<UILabel  >(gameObject, "UltimateLabel"     , ref _transcendence_text);
        if(_transcendence_text != null)
        {
            _transcendence_text.text = string.Empty;
        }

        ResetUILabel();
    }

    public void ResetUILabel()
    {
        if (_disable_obj != null)
        {
            fcSingleton<fcUIManager>.Instance.SetUILabel(_disable_obj, "Title", "GT_Hero_Info_View_Skill_Incomplete");
        }
    }

    // 터치 이벤트
    public void OnClick()
    {
        // Slots without data, placeholders included, ignore clicks.
        if (_data_skill == null) return;

        // The marker is turned on last, after the parent has cleared all markers, so this slot
        // stays marked.
        if (_parent_ui != null)
        {
            // 스킬 데이터 전달하기 
            _parent_ui.SelectedSkillData(_data_skill);
            
            // 마커 모두 끄기
            _parent_ui.ResetMarkerStoneSlot();
            
            // 새 화면 빌드
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_SkillStone, 48);

            // 마커 표시하기
            _marker.SetActive(true);
        }
    }

    // 스킬 정보 설정 / 
    // #.v2.39
    // 하나를 비울 때마다, 다음 줄은 총 3줄로 해야함
    public void SetStoneInfo(fcDataInfoSkill data_skill,fcUIM_HeroInfo_Scene_SkillStone parent_ui,bool is_line)
    {
        // 빈줄은 비원둔다.
        if (data_skill == null && is_line == false) { gameObject.SetActive(false); return; }

        // A line entry shows the Disable overlay, hides the info, turns the collider off and keeps
        // no data. Any other entry shows the info and enables the collider before binding.
        if(is_line)
        {
            _go_info.SetActive(false);
            _disable_obj.SetActive(true);
            gameObject.GetComponent<Collider>().enabled = false;
            return;
        }
        else
        {
            _go_info.SetActive(true);
            _disable_obj.SetActive(false);
            gameObject.GetComponent<Collider>().enabled = true;
        }

        _parent_ui    = parent_ui;
        _data_skill   = data_skill;
        // _skill can be null, and UpdateInfo treats null like grade 0.
        _skill        = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(data_skill._key);

        fcUIM_HeroInfo_Scene_SkillStone.SetSkillBaseInfo(_skill_icon, _skill_type_icon, _skill_name, _skill, data_skill);

        // 스킬스톤 정보 설정 
        UpdateInfo();
    }

    // 스킬스톤 정보 갱신
    public void UpdateInfo()
    {
        // _data_skill and _parent_ui are assigned together in SetStoneInfo, so this check also
        // covers the later use of the parent.
        if (_data_skill == null) return;

        fcUIM_HeroInfo_Scene_SkillStone.SetSkillMyInfo(_skill_grade, _skill_level, _stone_progress, _reinforce, _transcendence_text, _skill, _data_skill);


        // 게이지
        UILabel progress_label = null;
        // The gauge must have a ValueLabel child, which is looked up on every refresh.
        fcGameObject.FindComponent<UILabel>(_stone_progress.gameObject, "ValueLabel", ref progress_label);
        Color color      = Color.white;
        Color color_slot = Color.white;
        Material mat     = _org;

        // A missing skill, or a grade of 0 or less, gets the gray material and a gray tint, with
        // the name and gauge label at 0.8 gray. Otherwise the slot uses the original material and
        // white.
        if (_skill == null || _skill.p_skill_grade <= 0)
        {
            mat       = _gray;
            color     = Color.gray;
            color_slot = new Color(0.8f,0.8f,0.8f);
        }
        _skill_icon.material     = mat;
        _forground_image.color   = color;
        _background_plane.color  = color;
        _skill_type_icon.color   = color;
        _skill_grade.color       = color;
        _skill_name.color        = color_slot;

        progress_label.color     = color_slot;

        // 마커 표시
        if (_parent_ui.p_selected_skill_data == _data_skill)
        {
            _marker.SetActive(true);
        }
        else
        {
            _marker.SetActive(false);
        }

        // 등급업 알림 표시  
        bool show_notify = false;
        // The grade-up notice needs a next grade within the data's max grade and a full gauge
        // (value 1 or more). A next grade above 6 also needs the transcendence check. For example,
        // grade 4 with a full gauge notifies if the max is at least 5, while grade 6 needs
        // IsSkillTranscendence for grade 7.
        if(_skill != null && _skill.p_skill_grade + 1 <= fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade && 
           _stone_progress.value >= 1f)
        {
            if (_skill.p_skill_grade + 1 > 6)
            {
                if (fcUIM_HeroInfo_Scene_SkillStone.IsSkillTranscendence(_skill.p_skill_grade + 1, _skill.p_data_skill._item_skillstone_type))
                {
                    show_notify = true;
                }
            }
            else
            {
                show_notify = true;
            }
        }
		_notify.SetActive(show_notify);

        // v5.8v 스킬레벨이 용병레벨보다 낮으면 알림 보여줌
        int playerLv = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level;
        // This rule can only turn the notice on. With the hero below level 10, an owned skill
        // (grade above 0) whose level is under the hero's also shows it, for example hero level 7
        // with skill level 5.
        if(playerLv < 10 && _skill != null && _skill.p_skill_grade > 0 && _skill.p_skill_level < playerLv)
		{
			_notify.SetActive(true);
        }
    }

    public void ResetMarker(bool active = false)
    {
        if (_marker != null)
        {
            _marker.SetActive(active);
        }
    }
}

// #. 저항력 획득
public class fcUIM_HeroInfo_View_SkillStone_ScrollView : fcUIScrollView
{
    fcUIM_HeroInfo_StoneSlot_New item = null;

    // 스텟 스크롤 초기화
    public void Init(List<fcDataInfoSkill> stone_list)
    {
        // 삭제하기 
        DeleteItemAll();

        // The same parent screen is handed to every slot.
        fcUIM_HeroInfo_Scene_SkillStone skill_stone_ui = fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui;

        // #.v2.39 -> 하나를 비울 때마다, 다음 줄은 총 3줄로 처리해야함 (스캔하면서 비어있으면 다음 3줄 Flag On)
        int stone_list_Count = stone_list.Count;
        
        // 아이템 만들기
        for (int i = 0; i < stone_list_Count; i++)
        {
            bool is_line = false;
            item = AddItem<fcUIM_HeroInfo_StoneSlot_New>("Slot_Skill");
            item.name = "Skill" + i.ToString();
            // A null at a row start (index divisible by 3) becomes a placeholder only if the next
            // two entries exist and are null too; any other null slot is hidden. For example, [A,
            // B, C, null, null, null, D] makes index 3 a placeholder and hides 4 and 5. In [A, B,
            // C, null, null] nothing qualifies, since index 5 does not exist.
            if(stone_list[i] == null && (i % 3 == 0))
            {
                int check = i + 1;
                int check2 = check + 1;
                if(check < stone_list_Count && stone_list[check] == null && check2 < stone_list_Count && stone_list[check2] == null)
                {
                    is_line = true;
                }
            }
            item.SetStoneInfo(stone_list[i],skill_stone_ui, is_line);
        }

        // 시작: 왼쪽 상단
        SetPivot(UIWidget.Pivot.TopLeft, -1);
    }

    public void ResetSelect()
    {
        // Turns off the marker of every slot under the grid.
        Transform grid = p_go_grid.transform;
        if (grid != null)
        {
            for (int i = 0; i < grid.childCount; i++)
            {
                fcUIM_HeroInfo_StoneSlot_New slot = GetChild<fcUIM_HeroInfo_StoneSlot_New>(i);
                if (slot != null)
                {
                    slot.ResetMarker(false);
                }
            }
        }
    }

    // 해당하는 data의 slot index
    public int GetSlotIndex(fcDataInfoSkill data)
    {
        // Returns the child index of the first slot whose key matches, or -1. data must not be
        // null, since its key is read.
        Transform grid = p_go_grid.transform;
        if (grid != null)
        {
            for (int i = 0; i < grid.childCount; i++)
            {
                fcUIM_HeroInfo_StoneSlot_New slot = GetChild<fcUIM_HeroInfo_StoneSlot_New>(i);
                if (slot != null)
                {
                    if (slot.p_skill_key == data._key)
                    {
                        return i;
                    }
                }
            }
        }

        return -1;
    }

    // 해당하는 data의 information update
    public void UpdateInfo(fcDataInfoSkill data)
    {
        // Refreshes only the first slot with a matching key and then stops. Nothing happens when
        // no slot matches.
        Transform grid = p_go_grid.transform;
        if (grid != null)
        {
            for (int i = 0; i < grid.childCount; i++)
            {
                fcUIM_HeroInfo_StoneSlot_New slot = GetChild<fcUIM_HeroInfo_StoneSlot_New>(i);
                if (slot != null)
                {
                    if (slot.p_skill_key == data._key)
                    {
                        slot.UpdateInfo();
                        break;
                    }
                }
            }
        }
    }
}
