using System;

/// <summary>
/// 배틀존 점수 정보.
/// </summary>
public class BattleZoneScore : fcSerializedObject
{
	public UInt16 battle_uid = 0;					///< 배틀존 UID
	public UInt16 kill = 0;							///< 사냥 점수
	public UInt32 gold = 0;							///< 드랍한 골드

	public BattleZoneScore()
	{
	}
	
	/// <summary>
	/// 직렬화
	/// </summary>
	public void Serialize(ref fcByteStream stream) {
		Serialize(ref stream, battle_uid);
		Serialize(ref stream, kill);
		Serialize(ref stream, gold);
	}
	
	/// <summary>
	/// Reads fields in the same order Serialize writes them; changing one side alone shifts every
	/// later field.
	/// </summary>
	public void Deserialize(ref fcByteStream stream) {
		this.battle_uid = (UInt16)Deserialize(ref stream, this.battle_uid);
		this.kill = (UInt16)Deserialize(ref stream, this.kill);
		this.gold = (UInt32)Deserialize(ref stream, this.gold);
	}
}
