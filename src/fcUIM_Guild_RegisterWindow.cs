/*
 * Runs the window for requesting to join a guild. SetGuildInfo opens it with a tween and stores
 * the guild number. Send submits the join request with the message typed in the input and closes
 * at once without waiting for a reply. Exit or the background close it, and Close re-enables the
 * title bar collider after the reverse tween.
 */
using System;
using UnityEngine;


public class fcUIM_Guild_RegisterWindow : MonoBehaviour
{
    #region variable

    private const string _btn_exit = "Btn_Exit";
    private const string _btn_send = "Btn_Send";

    private const string _bg = "FullBG";

    /// <summary>
    /// Set only by SetGuildInfo; Send uses whatever value it holds.
    /// </summary>
    private long _guild_no;

    private UIInput _input;

    protected fcUITween _ts;

    #endregion

    #region event

    private void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _btn_exit, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_send, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _bg, fcE_SOUND_TYPE.Button);
        
        fcGameObject.FindComponent<UIInput>(gameObject, "Input", ref _input, false);
        // Message is capped at 64 characters.
        _input.characterLimit = 64;
        _ts = fcGameObject.FindComponent<fcUITween>(gameObject, "BG", ref _ts, true);

        _SetLabel();
    }

    void Event_Click(string strName)
    {
        if(strName == _btn_exit || _bg == strName)
        {
            Close();
        }
        else if(strName == _btn_send)
        {
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_RequestToJoinGuildReq(_guild_no, _input.value);
            Close();
        }
    }

    void _SetLabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", "GT_Guild_Register", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_send, "GT_Chat_Send", true);
        // The input starts with a default request message, which is sent unchanged if the player
        // types nothing.
        _input.value = fcSingleton<fcGameText>.Instance.GetText("GT_Guild_Message_5" , true);
    }

    #endregion

    #region interface

    public void SetGuildInfo(GuildInfo data)
    {
        if (_ts != null)
        {
            _ts.Forward(null);
        }

        _guild_no = data.public_info.no;
    }

    public void Close()
    {
        _ts.Reverse(() =>
        {
            fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(true);
            gameObject.SetActive(false);
        });
    }

    #endregion
}
