/*
 * Fills one row of the continuity quest list and sends the reward request from it. SetData runs
 * the base setup, clears the selection and refreshes, and hides the Arrow on the row whose quest
 * has the highest order in its subtype. _SetInfo writes the title with {Value} and {Point} filled
 * in, and the description with a recommended battle point for world-map mission quests. It also
 * writes the clamped progress and highlights the row the continuity screen has selected.
 */
using UnityEngine;

public class fcUIG_Quest_ContinuityQuest_Item : fcUIM_Quest_ItemBase
{
    #region EVENT

    /// <summary>
    /// The request goes out only when GetReward accepts the button name and the click came from the
    /// reward button.
    /// </summary>
    void Event_Click(string strName)
    {
        if (GetReward(strName) == false) return;

        if (strName == _btn_reward)
        {
            fcNetManager.Instance.m_PacketHandler_System.Packet_RewardCompleteQuestReq(_data._key);
        }
    }

    #endregion

    public override void SetData(fcDataInfoQuest data, bool ui_disble = false)
    {
        base.SetData(data, ui_disble);
        Select(false);
        Reflesh();

        fcDataInfoQuest last_data = _GetLastQuestData(_data._sub_type);
        if (last_data != null && last_data._key == _data._key)
        {
            fcUIManager.Instance.SetGameObjectActive(gameObject, "Arrow", false);
        }
    }

    protected override void _SetInfo(int step, int count, int reward_step)
    {
        base._SetInfo(step, count, reward_step);
        fcGameText.Reset();
        fcGameText.Append(_data.title); // {Value}
        fcGameText.Replace("{Value}", fcGameText.Instance.GetNumberComma(_data.value));
        fcGameText.Replace("{Point}", fcDataManager.Instance._other_data._helper_battle_point.ToString());
        fcUIManager.Instance.SetUILabel(gameObject, "Title_Label", fcGameText.p_temp_text);

        fcUIManager.Instance.SetGameObjectActive(gameObject, "Desc", _data.contents.Length > 0 ? true : false);
        if (_data.contents.Length > 0)
        {
            string contents = _data.contents;
            // The recommended battle point is added only for WorldMap quests tied to a mission
            // that exists in the data.
            if (_data.ch_part == "WorldMap" && _data._clear_mission_key > 0)
            {
                fcDataInfoMission info = fcDataManager.Instance.GetDataInfo<fcDataInfoMission>(_data._clear_mission_key, fcE_DATAINFO_TYPE.Mission);
                if (info != null)
            {
                    contents += "\n"; //추천 전투력 : 5085
                    contents += fcGameText.Instance.GetText("GT_RecommendPoint", true);
                    contents += " : [ffc321]";
                    contents += fcUIManager.Instance.GetEmoticon(fcE_EMOTICON_TYPE.BattleScore);
                    contents += info._recommend_battle_point.ToString();
                    contents += "[-]";
                }
            }
            fcUIManager.Instance.SetUILabel(gameObject, "Contents_Label", contents);
        }
        // Progress is clamped to the target, so count 20 with value 15 shows 15/15.
        int count2 = count >= _data.value ? _data.value : count;
        fcUIManager.Instance.SetUILabel(gameObject, "Complete_Label", count2 + "/" + _data.value);


        // Only the row for the screen's selected quest hides its Disable overlay and is marked
        // selected; every other row shows the overlay.
        if (fcUIManager.Instance.p_continuity_quest_ui.p_select != null &&
            fcUIManager.Instance.p_continuity_quest_ui.p_select._key == _data._key)
        {
            fcUIManager.Instance.SetGameObjectActive(gameObject, "Disable", false);
            Select(true);
        }
        else
            fcUIManager.Instance.SetGameObjectActive(gameObject, "Disable", true);
    }

    /// <summary>
    /// The highest order wins, and with equal orders the first one enumerated stays because the
    /// test is strictly less-than; null when the subtype is missing.
    /// </summary>
    fcDataInfoQuest _GetLastQuestData(fcE_SUB_QUEST_TYPE type)
    {
        fcDataInfoQuest return_data = null;
       
        if (fcDataManager.Instance._other_data.p_quests.ContainsKey(type) == false) return null;
        foreach (fcDataInfoQuest data in fcDataManager.Instance._other_data.p_quests[type].Values)
        {
            if (return_data == null || return_data.order < data.order)
                return_data = data;
        }
        return return_data;
    }
}
