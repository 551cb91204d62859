/*
 * Builds the outgoing shop and purchase request packets, and turns incoming shop acknowledgement
 * packet types into message objects. FindPaketMessage is the receiving side: for a packet type it
 * creates the matching fcGameMessage and sets its _hide_indicator flag. The Packet_*Req methods
 * read state from the player, data manager and shop UI singletons, fill in a packet, and pass its
 * bytes to fcNetManager.Send with a flag and a timeout in seconds. Some requests first check local
 * limits and return without sending anything.
 */
using UnityEngine;

public class fcPacketHandler_Shop : fcPacketHandler
{
	/// <summary>
	/// Each call creates a new message object. A packet type not listed in the switch leaves kRetGM
	/// null, so the caller gets null and no flag is set.
	/// </summary>
	public override fcGameMessage	FindPaketMessage( fcPacketType eType )
	{
		fcGameMessage	kRetGM = null;
		// Cases that never set bHide keep it false: the shop item purchase, the free and package
		// purchase lists, the multi purchases and the jumping box. Their messages therefore carry
		// _hide_indicator false.
		bool			bHide = false;
		switch( eType )
		{
			
		case fcPacketType.Packet_PurchaseShopItemAck :
			{
				kRetGM = new fcGM_Packet_PurchaseShopItemAck() ;				
			}
			break ;

		case fcPacketType.Packet_ExchangeCaratToGoldAck :
			{
				kRetGM = new fcGM_Packet_ExchangeCaratToGoldAck() ;		
				bHide = true ;
			}
			break ;

		case fcPacketType.Packet_ChargeActivityAck:
			{
				kRetGM = new fcGM_Packet_ChargeActivityAck();
				bHide = true;
			}
			break;

		//! 캐시 아이템 (구매)
		case fcPacketType.Packet_PurchaseCashItemAck :
			{
				kRetGM = new fcGM_Packet_PurchaseCashItemAck() ;
				bHide = true ;
			}
			break;
			
		case fcPacketType.Packet_PurchaseCashItemXsollaAck :
			{
				kRetGM = new fcGM_Packet_PurchaseCashItemXsollaAck() ;
				bHide = true ;
			}
			break;
			
		case fcPacketType.Packet_ConsumePurchaseCashItemAck :
			{
				kRetGM = new fcGM_Packet_ConsumePurchaseCashItemAck() ;
				bHide = true ;
			}
			break;
			
		case fcPacketType.Packet_RandomShopListAck :
			{
				kRetGM = new fcGM_Packet_RandomShopListAck() ;
				bHide = true ;
			}
			break;
			
		case fcPacketType.Packet_RandomShopPurchaseAck :
			{
				kRetGM = new fcGM_Packet_RandomShopPurchaseAck() ;
				bHide = true ;
			}
			break;
			
		case fcPacketType.Packet_RandomShopRefreshAck :
			{
				kRetGM = new fcGM_Packet_RandomShopRefreshAck() ;
				bHide = true ;
			}
			break;
			
		case fcPacketType.Packet_RandomShopExpandSlotAck :
			{
				kRetGM = new fcGM_Packet_RandomShopExpandSlotAck() ;
				bHide = true ;
			}
			break;
			
		//! 캐럿 구매 정보
		case fcPacketType.Packet_CaratPurchaseInfoListAck :
			{
				kRetGM = new fcGM_Packet_CaratPurchaseInfoListAck() ;
				bHide = true ;
			}
			break;
			
		case fcPacketType.Packet_AddCaratPurchaseInfoAck :
			{
				kRetGM = new fcGM_Packet_AddCaratPurchaseInfoAck() ;
				bHide = true ;
			}
			break;
			
		case fcPacketType.Packet_FreePurchaseListAck :
			{
				kRetGM = new fcGM_FreePurchaseListAck() ;
			}
			break;
			
		case fcPacketType.Packet_UpdateFreePurchaseAck :
			{
				kRetGM = new fcGM_UpdateFreePurchaseAck() ;
			}
			break;

		case fcPacketType.Packet_PackagePurchaseListAck :
			{
				kRetGM = new fcGM_PackagePurchaseListAck() ;
			}
			break;

		case fcPacketType.Packet_UpdatePackagePurchaseAck :
			{
				kRetGM = new fcGM_UpdatePackagePurchaseAck() ;
			}
			break;

		case fcPacketType.Packet_ArtifacePurchaseMultiAck :
			{
				kRetGM = new fcGM_ArtifacePurchaseMultiAck() ;
			}
			break;
			
		case fcPacketType.Packet_ItemPurchaseMultiAck :
			{
				kRetGM = new fcGM_Packet_ItemPurchaseMultiAck() ;
			}
			break;

		case fcPacketType.Packet_JumpingBoxPurchaseCashAck:
			{
				kRetGM = new fcGM_Packet_JumpingBoxPurchaseCashAck();
			}
			break;

		}

		if( kRetGM != null )
		{
			kRetGM._hide_indicator = bHide ;
		}
	
		return kRetGM;
	}

	/// <summary>
	/// A cost of zero means the shop data's listed price is used; any other cost replaces it. For
	/// example, with _shop_buy_value 300, cost 0 sends 300 and cost 250 sends 250.
	/// </summary>
	public void Packet_PurchaseShopItemReq( fcDataInfoShop data, int cost = 0 )
	{
		fcPacket_PurchaseShopItemReq packet = new fcPacket_PurchaseShopItemReq();

		// A single gamble needs room for one more warehouse item. With a count of 99 and a max of
		// 100, 99+1 is not over 100, so the request goes ahead. With a count of 100 the error box
		// is shown and nothing is sent.
		if( data._is_gamble )
		{
			if( fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.p_item_count + 1 > fcSingleton<fcDataManager>.Instance._other_data._purchase_item_max_warehouse_count )
			{
				fcGameText.SetText( "GT_PurchaseMaxInven_Error" );
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage( fcGameText.p_temp_text , fcE_MESSAGE_BOX_TYPE.OK, null );			
				return;
			}
		}

		// A multi gamble reserves ten slots in the same way. If both gamble flags are set, both
		// checks run.
		if( data._is_multi_gamble )
		{
			if( fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.p_item_count + 10 > fcSingleton<fcDataManager>.Instance._other_data._purchase_item_max_warehouse_count )
			{
				fcGameText.SetText( "GT_PurchaseMaxInven_Error" );
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage( fcGameText.p_temp_text , fcE_MESSAGE_BOX_TYPE.OK, null );			
				return;
			}
		}

		packet.product_type = data._key;

		int price = 0 == cost ? data._shop_buy_value : cost;

		// Only the field for the item's currency receives the price; the other fields keep their
		// packet defaults. A GamePoint item whose point type is not DeathMatchPoint sends no price
		// at all.
		switch( data._shop_buy_type )
		{
		case fcE_SHOP_BUY_TYPE.Gold:
			packet.gold = price;
			break;
		case fcE_SHOP_BUY_TYPE.Carat:
			packet.carat = price;
			break;
		case fcE_SHOP_BUY_TYPE.Mileage:
			packet.mileage = price;
			break;
		case fcE_SHOP_BUY_TYPE.GamePoint:
			if( data._point_type == fcE_ITEM_GAMEPOINT_TYPE.DeathMatchPoint )
				packet.deathmatch = price;
			break;
		}

		// Passes false as the flag and a 5-second timeout, whereas every other request in this
		// class passes true.
		fcSingleton<fcNetManager>.Instance.Send( packet.PacketToByte() , false , 5f );
	}

	public void Packet_PurchaseCashItemReq( int item_key )
	{
		fcPacket_PurchaseCashItemReq packet = new fcPacket_PurchaseCashItemReq();

		// store_type is fixed at 1 for every cash purchase, whatever the login type.
		packet.store_type = 1;

		// Each login type pairs a provider code with its own account id source. Any login type not
		// listed falls back to provider 1 and the player's _valrelio_id.
		switch( fcSingleton<fcPlayerInfo>.Instance.p_login_type )
		{
		case eLOGIN_TYPE.GUEST:
			packet.provider = 5;
			// Each branch encodes its account id with the same length argument of 33.
			fcNetManager.EncodeString( ref packet.account_id , fcGetPhoneStatus.GetUUID() , 33 );
			break;
		case eLOGIN_TYPE.FACEBOOK:
			packet.provider = 2;
			fcNetManager.EncodeString( ref packet.account_id , fcFacebook.p_user_id , 33 );
			break;
		case eLOGIN_TYPE.NAVER:
			packet.provider = 7;
			fcNetManager.EncodeString( ref packet.account_id , fcNaver.p_instance.p_id , 33 );
			break;
		case eLOGIN_TYPE.LINE:
			packet.provider = 8;
			fcNetManager.EncodeString( ref packet.account_id , fcLineGame.p_instance.p_id , 33 );
			break;
		case eLOGIN_TYPE.PLATFORM:
			packet.provider = 4;
			fcNetManager.EncodeString(ref packet.account_id, fcGooglePlayGames.p_account_uid, 33);
			break;
		default:
			packet.provider = 1;
			fcNetManager.EncodeString( ref packet.account_id , fcSingleton<fcPlayerInfo>.Instance._valrelio_id.ToString() , 33 );
			break;
		}

		// item_key is narrowed to short, so a key outside the short range wraps instead of being
		// rejected.
		packet.product_type = (short)item_key;
		packet.credentials = fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials ;
		
		// The 180-second timeout is much longer than the 5 seconds used by the shop and random
		// shop requests.
		fcSingleton<fcNetManager>.Instance.Send( packet.PacketToByte() , true , 180f );
	}

	public void Packet_FailPurchaseCashItemReq()
	{
		// The request carries no fields; only its packet type is sent.
		fcPacket_FailPurchaseCashItemReq packet = new fcPacket_FailPurchaseCashItemReq();
		fcSingleton<fcNetManager>.Instance.Send( packet.PacketToByte() , true , 5f );
	}

	public void Packet_ConsumePurchaseCashItemReq( int item_key, string token, int payload, string currency, float price, string order_id = "" )
	{
		// A null order_id is replaced with an empty string before encoding. token and currency are
		// passed on without such a check.
		if( null == order_id )
			order_id = string.Empty;

		fcPacket_ConsumeGooglePlayCashItemReq packet = new fcPacket_ConsumeGooglePlayCashItemReq();
		
		// The length arguments here are 1024 for the token, 50 for the order id and 3 for the
		// currency.
		fcNetManager.EncodeString( ref packet.token , token , 1024 );
		fcNetManager.EncodeString( ref packet.order_id , order_id , 50 );
		
		packet.credentials = fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials ;

		packet.product_type = (short)item_key;
		packet.payload = payload;
		packet.price = price;
		fcNetManager.EncodeString( ref packet.currency , currency , 3 );
		
	
		fcSingleton<fcNetManager>.Instance.Send( packet.PacketToByte() , true , 180f );
	}

	public void Packet_RandomShopListReq( ushort shop_type )
	{
		fcPacket_RandomShopListReq packet = new fcPacket_RandomShopListReq();

		packet.shop_type = shop_type;
		fcSingleton<fcNetManager>.Instance.Send( packet.PacketToByte() , true , 5f );
	}

	public void Packet_RandomShopPurchaseReq( RandomShopInfoDetail data, int buy_value )
	{
		fcPacket_RandomShopPurchaseReq packet = new fcPacket_RandomShopPurchaseReq();
		
		// The shop type comes from the shop UI's current random key, not from data. The UI must
		// therefore be showing the intended random shop when this is called.
		packet.shop_type = fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_key;
		// data.index is narrowed to byte.
		packet.index = (byte)data.index;
		packet.purchase_type = data.type;
		packet.value = data.value;
		packet.buy_value = buy_value;

		fcSingleton<fcNetManager>.Instance.Send( packet.PacketToByte() , true , 5f );
	}

	public void Packet_RandomShopRefreshReq()
	{
		fcPacket_RandomShopRefreshReq packet = new fcPacket_RandomShopRefreshReq();

		// Refreshes whichever random shop the shop UI currently has selected.
		packet.shop_type = fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_key;
		fcSingleton<fcNetManager>.Instance.Send( packet.PacketToByte() , true , 5f );
	}

	public void Packet_RandomShopExpandSlotReq()
	{
		fcPacket_RandomShopExpandSlotReq packet = new fcPacket_RandomShopExpandSlotReq();
		// Maximum and default slot counts are looked up by the shop UI's current random key.
		int maxSlot = fcSingleton<fcDataManager>.Instance._other_data.GetShopMaxSlot( fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_key);
		int defaultSlot = fcSingleton<fcDataManager>.Instance._other_data.GetShopDefaultSlot( fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_key);
		// The already-expanded count is read from p_random_info, indexed by the same random key
		// cast to int.
		int expandedSlot = fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_info[(int)fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_key].able_random_shop_index;

		// The request is sent only while default plus expanded slots is still below the maximum.
		// For example, with max 8 and default 4, an expanded count of 3 gives 7, which is below 8,
		// so the request is sent. An expanded count of 4 gives 8, so the method returns without
		// sending and without showing any message.
		if(maxSlot <= defaultSlot + expandedSlot)
			return;

		packet.shop_type = fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_key;
		fcSingleton<fcNetManager>.Instance.Send( packet.PacketToByte() , true , 5f );
	}

}
