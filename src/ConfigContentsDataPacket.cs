//각종 시간 정보 요청
public class fcGM_Packet_ConfigContentsDataAck : fcGameMessage
{
    public fcGM_Packet_ConfigContentsDataAck()
    {

    }

    /// <summary>
    /// Copies the server's UTC time, the normal and world boss shop reset times and the stamina
    /// receive info into player info. Update does nothing further.
    /// </summary>
    override public void SetData(byte[] pData)
    {
        fcPacket_ConfigContentsDataAck packet = new fcPacket_ConfigContentsDataAck();
        packet.ByteToPacket(pData);

        fcSingleton<fcPlayerInfo>.Instance.p_server_utc = packet.server_utc;
        fcSingleton<fcPlayerInfo>.Instance.p_normal_shop_reset_time = packet.normal_random_shop_times;
        fcSingleton<fcPlayerInfo>.Instance.p_worldboss_shop_reset_time = packet.worldboss_random_shop_times;
        fcSingleton<fcPlayerInfo>.Instance.p_receive_stamina_infos = packet.receive_stamina_infos;
    }

    override public bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_DailyRandomBoxOpenAck : fcGameMessage
{
    /// <summary>
    /// Filled by SetData and used by Update to build the reward shown in the shop effect.
    /// </summary>
    fcE_REWARD_TYPE _type;
    int _value;
    int _count;

    public fcGM_Packet_DailyRandomBoxOpenAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_DailyRandomBoxOpenAck p = new fcPacket_DailyRandomBoxOpenAck();
        p.ByteToPacket(pData);

        _type = (fcE_REWARD_TYPE)p.attach_type;
        _value = (int)p.attach_value;
        _count = (int)p.attach_cnt;

        // 시간 갱신
        fcSingleton<fcPlayerInfo>.Instance.p_shop_random_box_time = p.random_box_time;
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            // The reward effect plays only on the shop screen in the main scene. Otherwise nothing
            // is shown.
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Shop/*44*/)
            {
                fcRewardData data = new fcRewardData(_type, _value, _count);
                fcSingleton<fcUIManager>.Instance.p_shop_ui.SetRewardEffect(fcE_SHOP_SELL_TYPE.FreeBox, data, true);
            }
        }

        return false;
    }
}
