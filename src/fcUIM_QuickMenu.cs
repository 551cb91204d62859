/*
 * A pop-up of dungeon shortcuts that lists either the PvE or the PvP entries from the data manager
 * as a grid of items under Items, with the next and previous buttons swapping between the two
 * lists. Show toggles the panel and CreateItem spawns and lays out the items. Close plays the
 * tween in reverse and only then destroys the items, clears the list, rewinds the tween, hides the
 * panel and refreshes the main UI's quick notice. EnterMission records the chosen mission and
 * moves to the stage scene, and NoticeMission reports whether a list holds a world boss or death
 * match entry with something to claim.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// 던전 바로가기
/// </summary>
public class fcUIM_QuickMenu : MonoBehaviour
{
    private const string _bg = "BackBG";
    private const string _exit = "Btn_Exit";
    private const string _next = "Btn_Next";
    private const string _prev = "Btn_Prev";

    protected fcUITween _ts;                                // tween 정보.
    private UIScrollView _scr;

    /// <summary>
    /// Records which list is currently shown, so UpdateScene can flip it and load the other one.
    /// </summary>
    private bool _is_pvp;
    private List<fcUIM_QuickMenu_Item> _list = new List<fcUIM_QuickMenu_Item>();

    // accessor.
    public bool p_active { get { return _ts.gameObject.activeSelf; } }

    // =================================================================================
    // base
    // =================================================================================
    private void Awake()
    {
        // Event 등록.
        fcUIEventButton.EventClick(gameObject, _bg, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _exit, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _next, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _prev, fcE_SOUND_TYPE.Button);

        // find UI Tween.
        fcGameObject.FindComponent(gameObject, "Base", ref _ts, true);
        fcGameObject.FindComponent(gameObject, "ScrollView", ref _scr, false);

        // diable
        _ts.gameObject.SetActive(false);
    }

    /// <summary>
    /// 버튼 이벤트.
    /// </summary>
    /// <param name="strName">[IN] button name</param>
    private void Event_Click(string strName)
    {
        if (_bg == strName || _exit == strName)
        {
            Close();
        }
        else if (_next == strName || _prev == strName)
        {
            // 다른 지역
            StartCoroutine (UpdateScene ());
        }
    }

    #region Show & Close
    /// <summary>
    /// 열기
    /// </summary>
    /// <param name="is_pvp">[IN] pvp 여부</param>
    public void Show(bool is_pvp = false)
    {
        // Lets Show be called before Unity has run Awake, since _ts is only assigned there.
        if (_ts == null)                    // 강려크한 Awake!!
            Awake();

        // 열려 있는 경우.
        if (_ts.gameObject.activeSelf == true)
            Close();
        else
        {
            _ts.gameObject.SetActive(true);
            CreateItem (is_pvp);

            // 열기.
            if(_ts != null)
                _ts.Forward();
        }
    }

    /// <summary>
    /// The result is decided by the world boss and death match entries in list order, and later
    /// entries overwrite earlier ones: a world boss entry can set it back to false, while a death
    /// match entry can only set it to true. Other sub-mission types never change it. When a type is
    /// given, the loop stops after the first entry of that type, so a list whose first DeathMatch
    /// entry meets reward type 0 returns true.
    /// </summary>
    public bool NoticeMission(bool is_pvp , fcE_SUB_MISSION_TYPE type = fcE_SUB_MISSION_TYPE.None)
    {
        bool result = false;
        foreach (fcOtherData.fcQuickMenuInfo data in is_pvp ? fcSingleton < fcDataManager >.Instance._other_data.p_pvp_menu_list : fcSingleton<fcDataManager>.Instance._other_data.p_pve_menu_list) {
            fcDataInfoMission mission_info = fcSingleton < fcDataManager >.Instance.GetDataInfo< fcDataInfoMission > (data._map_key , fcE_DATAINFO_TYPE.Mission);

            if (mission_info == null) {
                continue;
            }

            // 단일 타입만 체크
            if (type != fcE_SUB_MISSION_TYPE.None) {
                if (type != mission_info._sub_mission_type) {
                    continue;
                }
            }

            // 월드 보스는 따로 체크해서 넣어줌.
            if (mission_info._sub_mission_type == fcE_SUB_MISSION_TYPE.WorldBoss) {
                // A world boss counts only once the player's level is above the restriction level,
                // and then only while the rank reward is still unclaimed.
                if (fcSingleton <fcDataManager >.Instance._other_data.GetSubMissionRestrictionLevel (fcE_SUB_MISSION_TYPE.WorldBoss) < fcSingleton < fcPlayerInfo >.Instance.m_PlayerHero.p_level) {
                    // 보상 받았으면 false
                    result = fcSingleton < fcPlayerInfo >.Instance.p_worldboss_info._is_get_rank_reward == true ? false : true;
                }
            }
            else if (mission_info._sub_mission_type == fcE_SUB_MISSION_TYPE.DeathMatch) {
                if (fcSingleton<fcPlayerInfo>.Instance.p_death_match_reward_type == 0) {
                    result = true;
                }
            }

            // 단일 타입만 체크
            if (type != fcE_SUB_MISSION_TYPE.None) {
                break;
            }
        }

        return result;
    }

    private void CreateItem(bool is_pvp) {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject , "Title_Label" , is_pvp == true ? "GT_PVP" : "GT_PVE", true);
        _is_pvp = is_pvp;

        GameObject parent_item = fcGameObject.FindChild(gameObject, "Items");

        // 리스트 숫자 만큼 생성.
        foreach (fcOtherData.fcQuickMenuInfo data in is_pvp ? fcSingleton < fcDataManager >.Instance._other_data.p_pvp_menu_list : fcSingleton<fcDataManager>.Instance._other_data.p_pve_menu_list) {
            fcDataInfoMission mission_info = fcSingleton < fcDataManager >.Instance.GetDataInfo< fcDataInfoMission > (data._map_key , fcE_DATAINFO_TYPE.Mission);

            if (mission_info == null) {
                continue;
            }

            // Writes the resolved mission key back into the shared menu entry, so the stored list
            // is changed for later calls too.
            data._map_key = fcSingleton<fcPlayerInfo>.Instance.ChangeMoveMission (mission_info)._key;
            // 생성 및 세팅.
            fcUIM_QuickMenu_Item quick_menu_item = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_QuickMenu_Item>(parent_item.transform, "UIM_QuickMenu_Item", true);
            quick_menu_item.SetData (data);

            // 관리.
            if (_list.Contains(quick_menu_item) == false)
                _list.Add(quick_menu_item);
        }

        // 위치 셋팅
        int cnt = 0;
        float x_pos = 0;
        float y_pos = 0;
        // Lays children out in a grid of four columns 300 apart, with each new row 360 lower; for
        // example, the sixth child lands at (300, -360). Every child of Items is placed, not just
        // the ones created in this call.
        foreach (Transform item in parent_item.transform) {
            if (cnt >= 4) {
                x_pos = 0;
                cnt = 0;
                y_pos -= 360;
            }

            item.transform.localPosition = new Vector3(x_pos, y_pos, 0);

            x_pos += 300;
            cnt++;
        }

        // Moves the scroll view back to its top after the content has changed.
        _scr.contentPivot = UIWidget.Pivot.Top;
        _scr.ResetPosition();
    }

    private IEnumerator UpdateScene() {
        _DeleteItemAll ();

        // Destroy only takes effect at the end of the frame, so waiting one frame keeps the old
        // items out of the child loop that positions the new ones.
        yield return null;

        CreateItem (_is_pvp == true ? false : true);
    }

    public void EnterMission(fcDataInfoMission data) {
        fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data = data;

        // The UI part is first looked up from the mission type's enum name and then overridden:
        // BattleZone missions use the BattleZone part, and the listed sub-types always use Normal,
        // even over BattleZone.
        fcE_UI_PART ui_type = fcUIScene.GetUIPartType(data._mission_type.ToString ());

        if (data._mission_type == fcE_MISSION_TYPE.BattleZone) {
            ui_type = fcE_UI_PART.BattleZone;
        }

        if (data._sub_mission_type == fcE_SUB_MISSION_TYPE.MaxLevelMission ||
            data._sub_mission_type == fcE_SUB_MISSION_TYPE.Raid ||
            data._sub_mission_type == fcE_SUB_MISSION_TYPE.PartyMission ||
            data._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone) {
            ui_type = fcE_UI_PART.Normal;
        }

        fcSingleton<fcPlayerInfo>.Instance.SetMissionInfo(fcSingleton < fcPlayerInfo >.Instance.p_select_mission_data);
        fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)ui_type);

        Close ();
    }

    private void _DeleteItemAll() {
        List<GameObject> list = new List<GameObject> ();

        fcGameObject.FindChilds(gameObject, "UIM_QuickMenu_Item", ref list);

        foreach (var item in list) {
            Destroy (item);
        }
    }

    /// <summary>
    /// 닫기
    /// </summary>
    public void Close()
    {
        // Items are removed only after the closing tween finishes, so they stay visible while it
        // plays.
        _ts.Reverse(delegate () {
            _DeleteItemAll();
            _list.Clear ();
    
            _ts.ResetBeginnig(false);
    
            // disable
            _ts.gameObject.SetActive(false);

            fcSingleton<fcUIManager >.Instance.p_main_ui.SetQuickNotice ();
        });
    }
    #endregion
}
