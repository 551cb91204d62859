/*
 * Collects a nickname and an optional referrer name for a new character, checks the nickname, asks
 * for confirmation and sends the create request. Event_Click checks the length and the name
 * filter. ConfirmCreate then builds the prompt in fcGameText.p_temp_text and sends
 * Packet_CreatePlayerReq only when OK is picked. Back, from the button or OnBack, ends the game,
 * closes the connection toward character selection and requests the world list.
 */
using UnityEngine;
using System;


public class fcUIM_NickName : fcUIScene {
    UIInput _nick_name;
    UIInput _recommand_name;

    const string _create = "CreateButton";
    const string _back = "BTN_Back";

    
    void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _create, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _back, fcE_SOUND_TYPE.Button);
        // Both inputs are looked up once here; Event_Click and the confirm callback read their
        // current values.
        fcGameObject.FindComponent<UIInput>(gameObject, "InputNickName", ref _nick_name, false);
        fcGameObject.FindComponent<UIInput>(gameObject, "InputRecommandName", ref _recommand_name, false);

        ResetUILabel();
    }



    public override void _ChangeScene(int iPartType)
    {
        // Only logs a tracking step when the scene is shown; the labels are set once in Awake.
        fcTrackEvent.TrackEvent("Process", "CharacterCreate", "03.NicknameUI", string.Empty, 0, true);
    }

    public override void _CloseScene()
    {
    }


    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "SelectTitle", "GT_CreateNickName", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title", "GT_CreateNickName", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "NickNameLabel", "GT_NickName", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "RecommandNameLabel", "GT_RecommandName", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _create, "GT_Create", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, "ServerName", "Label", fcSingleton<fcPlayerInfo>.Instance.p_server_name,false);
        // Replace puts the reward amount into fcGameText.p_temp_text, which the next line reads,
        // so these two calls must stay in this order.
        fcGameText.Replace("GT_Recommand_Reward", "{n}", fcSingleton<fcDataManager>.Instance._other_data._recommand_reward_carat.ToString());
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "DescLabel", fcGameText.p_temp_text, false);
        
    }

    public override bool OnBack()
    {
        // Back takes the same path as the back button and is always reported as handled.
        Event_Click(_back);
        return true;
    }
    void Event_Click(string name)
    {
        if(_create == name)
        {
            // Length counts UTF-16 code units, so names of 2 to 12 units pass. A 13-unit name
            // shows message 01 with 12 filled in, and a 1-unit name shows message 02 with 2.
            if(_nick_name.value.Length > 12)
            {
                fcGameText.SetText("GT_Name_System_Message_01");
                fcGameText.Replace("{Value}",12.ToString());
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text,fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            if(_nick_name.value.Length < 2)
            {
                fcGameText.SetText("GT_Name_System_Message_02");
                fcGameText.Replace("{Value}",2.ToString());
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text,fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            if(fcSingleton<fcGameText>.Instance.IsFilterName(_nick_name.value))
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Filtered_Name", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            // An empty referrer field gets the plain confirmation; any text, even spaces, gets the
            // referrer confirmation.
            if(_recommand_name.value.Length == 0)
            {
                CheckRecommand();
            }
            else
            {
                ConfirmCreate(_recommand_name.value);
            }
        }
        else if(_back == name)
        {
            fcSingleton<fcGameManager>.Instance.GameEnd();
            fcSingleton<fcNetManager>.Instance.NetClose(fcE_NET_CLOSE.CharacterSelect);
            fcSingleton<fcNetManager>.Instance.m_WebHandler_WorldManager.GetWorldList();
        }
    }

    void CheckRecommand()
    {
        ConfirmCreate(string.Empty);
    }

    void ConfirmCreate(string recommand)
    {
        if(recommand.Length == 0)
        {
            fcGameText.Replace("GT_Create_NickName_Confirm","{n}",_nick_name.value);
        }
        else
        {
            fcGameText.Replace("GT_Create_NickName_Recommand_Confirm","{n}",_nick_name.value);
            // Replaces "{r}" in the text that the previous call left in p_temp_text, adding the
            // referrer to the same prompt.
            fcGameText.Replace("{r}",recommand);
        }

        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text,fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE type) {
            if(type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
            {
                // Both values are read when OK is pressed, not when Create was clicked; the
                // referrer is sent from the input even when it is empty.
                fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_CreatePlayerReq(_nick_name.value, _recommand_name.value);
            }
        });
    }
}
