/*
 * Records a player's world-boss progress: PlayerWorldBossDetail holds one boss map key with its
 * point, steps and attend count, and PlayerWorldBossInfo keeps five of these plus a reward flag, a
 * result grade and a reward time. PlayerWorldBossInfo streams the five details first and then its
 * three scalars, and both methods share that order.
 */
using System;

public class PlayerWorldBossDetail : fcSerializedObject
{
	public ushort							boss_map_key;
	public uint								point;
	public ushort							max_step;
	public ushort							receive_reward_step;
	public uint								attend_count;

	public PlayerWorldBossDetail()
	{}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.boss_map_key);
		base.Serialize(stream, this.point);
		base.Serialize(stream, this.max_step);
		base.Serialize(stream, this.receive_reward_step);
		base.Serialize(stream, this.attend_count);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this.boss_map_key				= base.Deserialize(stream, this.boss_map_key);
		this.point						= base.Deserialize(stream, this.point);
		this.max_step					= base.Deserialize(stream, this.max_step);
		this.receive_reward_step		= base.Deserialize(stream, this.receive_reward_step);
		this.attend_count			    = base.Deserialize(stream, this.attend_count);
	}
}


public class PlayerWorldBossInfo : fcSerializedObject
{
	/// <summary>
	/// Five slots created in the constructor; the loops use the literal 5, not _info.Length, so
	/// this array must keep at least five entries or both methods throw before reaching the
	/// scalars.
	/// </summary>
	public PlayerWorldBossDetail[]			_info					= new PlayerWorldBossDetail[5];
	public System.Boolean					is_rewarded;
	public byte								world_boss_result_grade;
	public int								reward_time_sec;
	
	public PlayerWorldBossInfo()
	{
		for (int i = 0; i < 5; ++i)
		{
			this._info[i] = new PlayerWorldBossDetail();
		}
	}
	
	public void Serialize(fcByteStream stream)
	{
		for (int i = 0; i < 5; ++i)
		{
			this._info[i].Serialize(stream);
		}
		base.Serialize(stream, this.is_rewarded);
		base.Serialize(stream, this.world_boss_result_grade);
		base.Serialize(stream, this.reward_time_sec);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		for (int i = 0; i < 5; ++i)
		{
			this._info[i].Deserialize(stream);
		}
		this.is_rewarded				= base.Deserialize(stream, this.is_rewarded);
		this.world_boss_result_grade	= base.Deserialize(stream, this.world_boss_result_grade);
		this.reward_time_sec			= base.Deserialize(stream, this.reward_time_sec);
	}
}
