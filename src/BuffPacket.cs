/// <summary>
/// Handles buff, VIP contents and contents-point acks. SetData writes into the player info
/// singleton, and Update refreshes the matching UI. Buffs are kept in p_buff_list keyed by
/// buff_key: the list ack rebuilds it, the add ack replaces one entry and the remove ack deletes
/// one. The add and remove acks keep the decoded BuffInfo in a field so Update can pass it to the
/// main screen's buff scroll view. VIP contents are set per type through SetVipContents, and
/// contents points are set for the five point types in index order.
/// </summary>
public class fcGM_Packet_BuffListAck : fcGameMessage
{
    public fcGM_Packet_BuffListAck()
    {

    }
	public override void SetData(byte[] pData)
	{
        fcPacket_BuffListAck packet = new fcPacket_BuffListAck();
            packet.ByteToPacket(pData);

        // The list is cleared before filling, so buffs missing from this packet are dropped.
        fcSingleton<fcPlayerInfo>.Instance.p_buff_list.Clear();

        for( int i = 0; i < packet.buff_count; ++i )
        {
            BuffInfo buff_info = packet.buff_list[i];
            
            // Dictionary.Add throws on a duplicate key, so a repeated buff_key is skipped and the
            // first entry wins.
            if(fcSingleton<fcPlayerInfo>.Instance.p_buff_list.ContainsKey(buff_info.buff_key))
            {
                continue;
            }

            fcSingleton<fcPlayerInfo>.Instance.p_buff_list.Add( buff_info.buff_key, buff_info );
        }
	}

    public override bool Update()
    {
        return false;
    }
}


public class fcGM_Packet_BuffAddAck : fcGameMessage
{
    /// <summary>
    /// Set in SetData and read in Update, so Update relies on SetData having run first.
    /// </summary>
    BuffInfo data;

    public fcGM_Packet_BuffAddAck()
    {

    }
    public override void SetData(byte[] pData)
    {
        fcPacket_BuffAddAck packet = new fcPacket_BuffAddAck();
        packet.ByteToPacket(pData);

        // Removing first lets a buff with an existing key be replaced instead of making Add throw.
        if(fcSingleton<fcPlayerInfo>.Instance.p_buff_list.ContainsKey(packet.buff_list.buff_key))
        {
            fcSingleton<fcPlayerInfo>.Instance.p_buff_list.Remove(packet.buff_list.buff_key);
        }

        fcSingleton<fcPlayerInfo>.Instance.p_buff_list.Add(packet.buff_list.buff_key, packet.buff_list);

        data = packet.buff_list;
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            // On the main screen the buff goes into the scroll view. On any other screen, a
            // shop-buff message may be shown instead.
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main/*46*/)
            {
                fcSingleton<fcUIManager>.Instance.p_main_ui.p_buff_scrollview.AddBuff(data);
            }
            else
            {
                // buff 데이터
                fcDataInfoPlayerBuff buff_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoPlayerBuff>((int)data.buff_key, fcE_DATAINFO_TYPE.PlayerBuff);
                // A buff with no table entry ends Update without showing anything.
                if (buff_data == null)
                    return false;

                // 상점의 버프인 경우
                if (buff_data._is_shop_buff && fcSingleton<fcUIManager>.Instance.m_iCurUIType == 44)
                {
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_PurchaseItem", fcE_MESSAGE_BOX_TYPE.OK);
                }
            }
        }

        return false;
    }
}

public class fcGM_Packet_BuffRemoveAck : fcGameMessage
{
    BuffInfo data;

    public fcGM_Packet_BuffRemoveAck()
    {

    }
    public override void SetData(byte[] pData)
    {
        fcPacket_BuffRemoveAck packet = new fcPacket_BuffRemoveAck();
        packet.ByteToPacket(pData);

        if (fcSingleton<fcPlayerInfo>.Instance.p_buff_list.ContainsKey(packet.buff_list.buff_key))
        {
            fcSingleton<fcPlayerInfo>.Instance.p_buff_list.Remove(packet.buff_list.buff_key);
        }

        data = packet.buff_list;
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Main/*46*/)
            {
                // The scroll view is updated only on the main screen. Elsewhere, only the
                // p_buff_list entry is removed.
                fcSingleton<fcUIManager>.Instance.p_main_ui.p_buff_scrollview.RemoveBuff(data);
            }
        }

        return false;
    }
}

public class fcGM_Packet_VipContentsListAck : fcGameMessage
{
    /// <summary>
    /// Seeds every VIP contents type with the table value for level 0, skipping the None, Count and
    /// PacketCount markers, before any server values arrive.
    /// </summary>
    public fcGM_Packet_VipContentsListAck()
    {
        fcSingleton<fcPlayerInfo>.Instance.p_vip_info.Clear();

        for (int conts = 0; conts < (int)fcE_VIP_CONTENTS_TYPE.PacketCount; conts++)
        {
            fcE_VIP_CONTENTS_TYPE type = (fcE_VIP_CONTENTS_TYPE)conts;

            if (type == fcE_VIP_CONTENTS_TYPE.None
                || type == fcE_VIP_CONTENTS_TYPE.Count
                || type == fcE_VIP_CONTENTS_TYPE.PacketCount)
            {
                continue;
            }

            int td_value = fcSingleton<fcDataManager>.Instance.GetVipContentsValue(0, type);
            fcSingleton<fcPlayerInfo>.Instance.SetVipContents(type, td_value);
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_VipContentsListAck packet = new fcPacket_VipContentsListAck();
        packet.ByteToPacket(pData);

        // Overwrites only the types present in the packet. Types the packet omits keep their
        // earlier values.
        for (int i = 0; i < packet.vip_contents_count; i++)
        {
            fcE_VIP_CONTENTS_TYPE vip_contents_type = (fcE_VIP_CONTENTS_TYPE)packet.vip_contents_info[i]._vip_type;
            int vip_contents_value = packet.vip_contents_info[i]._value;

            // Written on every iteration, so the refresh day of the last entry is the one that
            // remains.
            fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_vip_contents_refresh_day = packet.vip_contents_info[i]._refresh_day;
            fcSingleton<fcPlayerInfo>.Instance.SetVipContents(vip_contents_type, vip_contents_value);
        }
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_VipContentsAck : fcGameMessage
{
    public fcGM_Packet_VipContentsAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_VipContentsAck packet = new fcPacket_VipContentsAck();
        packet.ByteToPacket(pData);

        // Updates a single contents type. Other types are left as they are.
        fcSingleton<fcPlayerInfo>.Instance.SetVipContents((fcE_VIP_CONTENTS_TYPE)packet.vip_contents_info._vip_type, packet.vip_contents_info._value);
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_VipRefreshListAck : fcGameMessage
{
    public fcGM_Packet_VipRefreshListAck()
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_VipRefreshListAck packet = new fcPacket_VipRefreshListAck();
        packet.ByteToPacket(pData);
    }

    public override bool Update()
    {
        // The retry message is shown only when a message box exists.
        if (fcSingleton<fcUIManager>.Instance.p_message_box != null)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Please_Retry", fcE_MESSAGE_BOX_TYPE.OK);
        }

        return false;
    }
}

public class fcGM_Packet_ContentsPointAck : fcGameMessage
{
    public fcGM_Packet_ContentsPointAck()
    {

    }

    /// <summary>
    /// Sets point types 0 through 4 in order, so contents_point must hold at least five values.
    /// </summary>
    public fcGM_Packet_ContentsPointAck(int[] contents_point)
    {
        for (int i = 0; i < 5; i++)
        {
            fcSingleton<fcPlayerInfo>.Instance.SetContentsPoint((fcE_CONTENTS_POINT_TYPE)i, contents_point[i]);
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ContentsPointAck packet = new fcPacket_ContentsPointAck();
        packet.ByteToPacket(pData);

        for (int i = 0; i < 5; i++)
        {
            fcSingleton<fcPlayerInfo>.Instance.SetContentsPoint((fcE_CONTENTS_POINT_TYPE)i, (int)packet.point[i]);
        }

        // The item slot UI is refreshed here in SetData, while the shop point display waits for
        // Update.
        fcSingleton<fcUIManager>.Instance.UpdateItemSlot(false);

    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
        {
            // The point display is refreshed only when the shop is the current UI in the main
            // scene.
            if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Shop/*44*/)
            {
                fcSingleton<fcUIManager>.Instance.p_shop_ui.UpdatePointUI();
            }
        }

        return false;
    }
}
