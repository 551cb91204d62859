/// <summary>
/// Applies an item slot expansion by type: 1 sets the hero's maximum inventory, 2 the warehouse
/// slot size narrowed to byte, and 3 the slot count followed by a hero select scene reset. The type
/// constructor precomputes type 3 locally as the current count plus one, e.g. 4 becomes 5. SetData
/// takes both the type and the size from the packet, and other types change nothing.
/// </summary>
public class fcGM_Packet_ExpandItemSlotAck : fcGameMessage
{
    private byte expand_type;
    private uint expand_size;

    public fcGM_Packet_ExpandItemSlotAck()
    {

    }

    public fcGM_Packet_ExpandItemSlotAck(byte type)
    {
        expand_type = type;

        if (expand_type == 3)
        {
            expand_size = (uint)(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_slot_count + 1);
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ExpandItemSlotAck packet = new fcPacket_ExpandItemSlotAck();
        packet.ByteToPacket(pData);

        expand_type = packet.expand_type;
        expand_size = packet.result_expand_size;
    }

    public override bool Update()
    {
        if (expand_type == 1)
        {
            fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_info_max_inven = expand_size;
            fcSingleton<fcUIManager>.Instance.UpdateItemSlot(false);
        }
        else if (expand_type == 2)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_base_info._warehouse_slot_size = (byte)expand_size;
            fcSingleton<fcUIManager>.Instance.UpdateItemSlot(false);
        }
        else if (expand_type == 3)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_slot_count = (int)expand_size;
            fcSingleton<fcUIManager>.Instance.p_select_hero_ui.ResetScene();
        }

        return false;
    }
}
