/*
 * Shows the single first-purchase quest and its reward list. ChangePart loads the quest definition
 * into _data, lets RefleshUI set the button colour, the button label and the completed marker from
 * the quest manager, and then fills the scroll view with the quest's rewards. Event_Click relies
 * on that refresh, because it reads the completed marker's active state as its "reward already
 * taken" flag. A click leads either to the carat shop or to a reward request, depending on whether
 * the quest is complete.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_Reward_PartFirstPurchaseQuest : fcUIPart
{
    private const string _btn_get = "Btn_GetReward";

    /// <summary>
    /// Stays null until ChangePart runs, and again when no first-purchase quest is defined; every
    /// method here returns early in that case.
    /// </summary>
    private fcDataInfoQuest       _data;
    private GameObject            _go_complete;
    private fcUIM_Reward_FirstQuest_ScrollView _scr;

    void Awake()
    {
        fcUIEventButton.EventClick(this.gameObject, _btn_get, fcE_SOUND_TYPE.Button);

        _go_complete = fcGameObject.FindChild(this.gameObject, "Complete");

        fcGameObject.FindComponent<fcUIM_Reward_FirstQuest_ScrollView>(this.gameObject, "ScrollView", ref _scr);

        this.ResetUILabel();
    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Contents_Label", "GT_FirstPurchase_Quest_Contents");
    }

    public override void ChangePart()
    {
        _data = this._GetQuestData();

        this.RefleshUI();

        if (_data != null)
        {
            _scr.CreateItem(_data.reward_data);
        }
    }

    public override void ClosePart()
    {
        
    }

    public void RefleshUI()
    {
        if (_data == null)
        {
            return;
        }

        bool get_reward = false;
        bool complete   = false;

        fcQuestInfo questInfo;
        // The reward status is only queried when the player's quest list holds this quest's key,
        // so a quest missing from that list counts as not rewarded.
        if (fcSingleton<fcQuestManager>.Instance.p_quest_list.TryGetValue(_data._key, out questInfo))
        {
            get_reward = fcSingleton<fcQuestManager>.Instance.GetStatusQuest(_data._sub_type, fcE_QUEST_STATUS.Reward);
        }

        // Once the reward has been taken, complete is forced false, so the two flags are never
        // both true.
        complete = get_reward ? false : fcSingleton<fcQuestManager>.Instance.GetStatusQuest(_data, fcE_QUEST_STATUS.Complete);

        // The button is coloured as enabled unless the reward was taken. Traced: not complete
        // gives enabled and GT_SendShop; complete but not taken gives enabled and GT_Get; taken
        // gives disabled and GT_Get.
        fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(fcGameObject.FindChild(this.gameObject, _btn_get), (!get_reward));        
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_get, (!get_reward && !complete) ? "GT_SendShop" : "GT_Get");

        // 보상 받았음
        _go_complete.SetActive(get_reward);
    }

    public override bool OnBack()
    {
        return false;
    }



    /// <summary>
    /// Receives the name of the clicked object and acts only on the get-reward button.
    /// </summary>
    private void Event_Click(string strName)
    {
        if (strName == _btn_get)
        {
            // 퀘스트 데이터가 없으면 진행 불가
            if (_data == null)
            {
                return;
            }

            // 보상을 받았다면 진행 불가
            if (_go_complete.activeSelf)
            {
                return;
            }

            // 아직 완료 조건이 달성안되었으면 구매창 이동
            if (!fcSingleton<fcQuestManager>.Instance.GetStatusQuest(_data, fcE_QUEST_STATUS.Complete))
            {
                // The main UI switches to the shop scene first, and only then can the shop UI
                // switch to the part mapped for the carat shop type.
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, 0);
                
                fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Carat));
            }
            // 완료면 보상 받기.
            else
            {
                fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_RewardCompleteQuestReq(_data._key);
            }
        }
    }

    /// <summary>
    /// Returns the first value enumerated from the first-purchase entry, or null when that entry is
    /// missing or empty. If several quests are stored there, which one comes back depends on the
    /// dictionary's enumeration order.
    /// </summary>
    private fcDataInfoQuest _GetQuestData()
    {
        Dictionary<fcE_QUEST_TYPE, fcDataInfoQuest> quest_data;
        if (!fcSingleton<fcDataManager>.Instance._other_data.p_quests.TryGetValue(fcE_SUB_QUEST_TYPE.FirstPurchase, out quest_data))
        {
            return null;
        }

        foreach (fcDataInfoQuest data in quest_data.Values)
        {
            return data;
        }

        return null;
    }
}
