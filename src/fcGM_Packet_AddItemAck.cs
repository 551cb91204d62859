/*
 * Applies a server notice that an item was added or its stack changed. The packet, or the second
 * constructor, builds an fcItemInfo, and Update files it in the warehouse when its hero uid is 0
 * and in the inventory otherwise. For the two purchase reasons, while the main scene shows UI type
 * 44, a shop reward effect is played, sized by the change in stack count. An endless reason
 * records the item key instead. The item is then flagged new, the notify checks of whichever UIs
 * exist are run, the item slots are refreshed, and Update returns false on every path.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_AddItemAck : fcGameMessage
{
	private fcItemInfo _new_item = null;
    private fcE_CHANGE_ITEM_REASON _reason;

    public fcGM_Packet_AddItemAck()
	{

	}

    public fcGM_Packet_AddItemAck(ItemProperty info, fcE_CHANGE_ITEM_REASON reason)
	{
        // An item key with no entry in the item data table leaves _new_item null, and Update then
        // returns at once without touching any list. SetData builds the item without this check.
        if (fcDataManager.Instance.GetDataInfo<fcDataInfoItem>(info.key, fcE_DATAINFO_TYPE.Item) != null)
        {
            _new_item = new fcItemInfo(info);
        }
        _reason = reason;
	}

	public override void SetData(byte[] pData)
	{
		fcPacket_AddItemAck Packet = new fcPacket_AddItemAck();
		Packet.ByteToPacket(pData);

		_new_item = new fcItemInfo(Packet.item);
        _reason = (fcE_CHANGE_ITEM_REASON)Packet.reason;
	}

	public override bool Update()
	{
        fcItemInfo old_item = null;

        if (_new_item == null)
        {
            return false;
        }
        else if (_new_item.p_hero_uid == 0)
        {
            // Looked up before AddItem, so the previous stack count is still known for the
            // purchase effect below.
            old_item = fcPlayerInfo.Instance.p_warehouse_item_manamger.FindItem(_new_item.p_uid);
            fcPlayerInfo.Instance.p_warehouse_item_manamger.AddItem(_new_item);
        }
        else
        {
            old_item = fcPlayerInfo.Instance.p_inven_item_manamger.FindItem(_new_item.p_uid);
            fcPlayerInfo.Instance.p_inven_item_manamger.AddItem(_new_item);
        }

        if(_reason == fcE_CHANGE_ITEM_REASON.ADD_DEATH_MATCH_POINT_PURCHASE || _reason == fcE_CHANGE_ITEM_REASON.ADD_ITEM_PURCHASE)
        {
            if( fcGameManager.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene &&
                fcUIManager.Instance.m_iCurUIType == 44 )
            {
                // With no earlier item, the whole new stack is shown as the reward count.
                uint new_cnt = _new_item._stack_count;
                if(old_item != null)
                {
                    // Example: an old stack of 5 and a new stack of 8 give a reward count of 3.
                    // Both counts are uint, so this assumes the new count is not below the old
                    // one.
                    new_cnt = _new_item._stack_count - old_item._stack_count;
                }

                fcRewardData reward = new fcRewardData(fcE_REWARD_TYPE.Item, _new_item.p_key, (int)new_cnt);
                fcUIManager.Instance.p_shop_ui.SetRewardEffect(fcE_SHOP_SELL_TYPE.Item, reward, false);
            }
        }
        else if(_reason == fcE_CHANGE_ITEM_REASON.ADD_ENDLESS)
        {
            // 무한의탑에서 한바퀴 돌때마다 보상을 출력해주기 위해서 저장.
            fcPlayerInfo.Instance.p_endless_dungeon_reward_item_key = _new_item.p_key;
        }
        
        _new_item.p_is_new_item = true;

        // Each of these UIs may be absent in the current scene, so each is null-checked before its
        // notify check runs.
        if (fcUIManager.Instance.p_base_view != null)
        {
            fcUIManager.Instance.p_base_view.Check_Notify();
        }

        if (fcUIManager.Instance.p_stage_ui != null)
        {
            fcUIManager.Instance.p_stage_ui.Check_HeroInfoNotify();
        }

        if (fcUIManager.Instance.p_main_ui != null)
        {
            fcUIManager.Instance.p_main_ui.Check_HeroInfoNotify();
        }
        
        fcUIManager.Instance.UpdateItemSlot(false);

		return false;
	}
}
