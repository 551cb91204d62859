// Packet ids under the names fcGamePacket_07/10/19/20/37.cs use; each is the fcPacketType id of the packet class that uses it.
public static class NetPackType
{
	/// <summary>
	/// Each member's value is its fcPacketType constant cast to int, so a type7 value cast back to
	/// fcPacketType gives the same packet id. Because every value is set explicitly, reordering,
	/// adding or removing members never shifts another member's number.
	/// </summary>
	public enum type7
	{
		sell_equip_item_multi_req = (int)fcPacketType.Packet_SellEquipItemMultiReq,
		sell_equip_item_multi_ack = (int)fcPacketType.Packet_SellEquipItemMultiAck,
		artifact_level_up_req = (int)fcPacketType.Packet_ArtifactLevelUpReq,
		artifact_level_up_ack = (int)fcPacketType.Packet_ArtifactLevelUpAck,
		artifact_combination_req = (int)fcPacketType.Packet_ArtifactCombinationReq,
		artifact_combination_ack = (int)fcPacketType.Packet_ArtifactCombinationAck,
		artifact_grade_up_req = (int)fcPacketType.Packet_ArtifactGradeUpReq,
		artifact_grade_up_ack = (int)fcPacketType.Packet_ArtifactGradeUpAck,
		artifact_trans_req = (int)fcPacketType.Packet_ArtifactTransReq,
		artifact_trans_ack = (int)fcPacketType.Packet_ArtifactTransAck,
		combination_consumable_req = (int)fcPacketType.Packet_CombinationConsumableReq,
		combination_consumable_ack = (int)fcPacketType.Packet_CombinationConsumableAck,
		/// <summary>
		/// Only the request side of the ranking hero info exchange has a name in type7. There is no
		/// matching ack member here.
		/// </summary>
		get_ranking_hero_info_req = (int)fcPacketType.Packet_GetRankingHeroInfoReq,
		avatar_combination_req = (int)fcPacketType.Packet_AvatarCombinationReq,
		avatar_combination_ack = (int)fcPacketType.Packet_AvatarCombinationAck,
		avatar_option_change_req = (int)fcPacketType.Packet_AvatarOptionChangeReq,
		avatar_option_change_ack = (int)fcPacketType.Packet_AvatarOptionChangeAck,
		/// <summary>
		/// This ack is listed before its request. That changes nothing, since both take their
		/// numbers from fcPacketType and not from their position.
		/// </summary>
		avatar_select_reoption_info_ack = (int)fcPacketType.Packet_AvatarSelectReOptionInfoAck,
		avatar_select_reoption_info_req = (int)fcPacketType.Packet_AvatarSelectReOptionInfoReq,
		avatar_option_relocation_req = (int)fcPacketType.Packet_AvatarOptionRelocationReq,
		avatar_option_relocation_ack = (int)fcPacketType.Packet_AvatarOptionRelocationAck,
	}

	/// <summary>
	/// type10 names only two acks and no requests, so it can label incoming packets here but not
	/// outgoing ones.
	/// </summary>
	public enum type10
	{
		jumping_box_purchase_cash_ack = (int)fcPacketType.Packet_JumpingBoxPurchaseCashAck,
		reward_list_ack = (int)fcPacketType.Packet_RewardListAck,
	}

	/// <summary>
	/// Of the four gateway and waiting ids, only get_gateway_info_req is a request. The other three
	/// are acks.
	/// </summary>
	public enum type19
	{
		get_gateway_info_req = (int)fcPacketType.Packet_GetGatewayInfoReq,
		get_gateway_info_ack = (int)fcPacketType.Packet_GetGatewayInfoAck,
		waiting_info_ack = (int)fcPacketType.Packet_WaitingInfoAck,
		move_to_gameplay_ack = (int)fcPacketType.Packet_MoveToGameplayAck,
	}

	/// <summary>
	/// Every member of type20 is an ack. Several names come as a plain ack and a notify_ ack with
	/// the same stem, such as party_player_battle_ack and notify_party_player_battle_ack, and each
	/// takes its own fcPacketType constant.
	/// </summary>
	public enum type20
	{
		notify_party_changed_ack = (int)fcPacketType.Packet_NotifyPartyChangedAck,
		notify_party_master_changed_ack = (int)fcPacketType.Packet_NotifyPartyMasterChangedAck,
		notify_party_player_ready_ack = (int)fcPacketType.Packet_NotifyPartyPlayerReadyAck,
		party_player_battle_ack = (int)fcPacketType.Packet_PartyPlayerBattleAck,
		notify_party_player_battle_ack = (int)fcPacketType.Packet_NotifyPartyPlayerBattleAck,
		party_player_connected_ack = (int)fcPacketType.Packet_PartyPlayerConnectedAck,
		notify_party_player_connected_ack = (int)fcPacketType.Packet_NotifyPartyPlayerConnectedAck,
	}

	/// <summary>
	/// With 22 members, type37 is the largest of these enums. It covers shop, random shop, cash and
	/// carat packet ids.
	/// </summary>
	public enum type37
	{
		purchase_shop_item_req = (int)fcPacketType.Packet_PurchaseShopItemReq,
		purchase_shop_item_ack = (int)fcPacketType.Packet_PurchaseShopItemAck,
		exchange_carat_to_gold_ack = (int)fcPacketType.Packet_ExchangeCaratToGoldAck,
		charge_activity_ack = (int)fcPacketType.Packet_ChargeActivityAck,
		purchase_cash_item_req = (int)fcPacketType.Packet_PurchaseCashItemReq,
		/// <summary>
		/// purchase_cash_item_ack and the purchase_cash_item_xsolla_ack below are two separate ack
		/// names for the one purchase_cash_item_req.
		/// </summary>
		purchase_cash_item_ack = (int)fcPacketType.Packet_PurchaseCashItemAck,
		purchase_cash_item_xsolla_ack = (int)fcPacketType.Packet_PurchaseCashItemXsollaAck,
		/// <summary>
		/// There are three consume requests, one per store name, plus fail_purchase_cash_item_req.
		/// consume_purchase_cash_item_ack is the only consume ack named in type37.
		/// </summary>
		consume_google_play_cash_item_req = (int)fcPacketType.Packet_ConsumeGooglePlayCashItemReq,
		consume_app_store_cash_item_req = (int)fcPacketType.Packet_ConsumeAppStoreCashItemReq,
		consume_xsolla_cash_item_req = (int)fcPacketType.Packet_ConsumeXsollaCashItemReq,
		fail_purchase_cash_item_req = (int)fcPacketType.Packet_FailPurchaseCashItemReq,
		consume_purchase_cash_item_ack = (int)fcPacketType.Packet_ConsumePurchaseCashItemAck,
		random_shop_list_req = (int)fcPacketType.Packet_RandomShopListReq,
		random_shop_list_ack = (int)fcPacketType.Packet_RandomShopListAck,
		random_shop_purchase_req = (int)fcPacketType.Packet_RandomShopPurchaseReq,
		random_shop_purchase_ack = (int)fcPacketType.Packet_RandomShopPurchaseAck,
		random_shop_refresh_req = (int)fcPacketType.Packet_RandomShopRefreshReq,
		random_shop_refresh_ack = (int)fcPacketType.Packet_RandomShopRefreshAck,
		random_shop_expand_slot_req = (int)fcPacketType.Packet_RandomShopExpandSlotReq,
		random_shop_expand_slot_ack = (int)fcPacketType.Packet_RandomShopExpandSlotAck,
		/// <summary>
		/// The two carat purchase info ids have no request members here, only acks.
		/// </summary>
		carat_purchase_info_list_ack = (int)fcPacketType.Packet_CaratPurchaseInfoListAck,
		add_carat_purchase_info_ack = (int)fcPacketType.Packet_AddCaratPurchaseInfoAck,
	}
}
