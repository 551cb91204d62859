/*
 * Sets a new state on an item. SetData keeps the whole parsed packet. Update searches the player
 * hero's inventory, then its equipment, then its warehouse for the uid. It sets the state on the
 * first match and refreshes the slots.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_UpdateStateItemAck : fcGameMessage
{
    private fcPacket_UpdateStateItemAck _ack;

    public fcGM_Packet_UpdateStateItemAck()
    {
    }

	public override void SetData(byte[] pData)
	{
        _ack = new fcPacket_UpdateStateItemAck();
        _ack.ByteToPacket(pData);
    }

	public override bool Update()
	{
        // _ack stays null when SetData has not run, and Update then does nothing.
        if(_ack != null)
        {
            fcItemInfo item = fcPlayerInfo.Instance.m_PlayerHero.p_inven_item_manamger.FindItem(_ack.item_no);
            if(item == null)
            {
                item = fcPlayerInfo.Instance.m_PlayerHero.p_equip_manager.FindItem(_ack.item_no);
            }
            if (item == null)
            {
                item = fcPlayerInfo.Instance.m_PlayerHero.p_warehouse_item_manamger.FindItem(_ack.item_no);
            }

            // An item found in none of the three lists is left alone and the slots are not
            // refreshed.
            if (item != null)
            {
                item.SetState(_ack.state);
                fcUIManager.Instance.UpdateItemSlot(false);
            }
            else
            {
                
            }
        }

		return false;
	}
}
