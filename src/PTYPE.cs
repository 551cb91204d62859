// Packet ids under the names Packet_SkillList_BattleReward_MovePath.cs assigns to the ushort packet type; each is the fcPacketType id of the packet class that uses it.
public static class PTYPE
{
	public const ushort CS_UPGRADE_SKILL_LIST_ACK = (ushort)fcPacketType.Packet_SkillListInfoAck;
	public const ushort CS_BATTLE_REWARD_ACK = (ushort)fcPacketType.Packet_BattleRewardAck;
	public const ushort CS_BATTLE_REWARD_LIST_ACK = (ushort)fcPacketType.Packet_BattleRewardListAck;
	public const ushort CS_BATTLE_REWARD_EXP_ACK = (ushort)fcPacketType.Packet_BattleRewardExpAck;
	public const ushort CS_MOVE_PATH_ACK = (ushort)fcPacketType.Packet_MovePathAck;
}
