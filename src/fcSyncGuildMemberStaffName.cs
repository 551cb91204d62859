/*
 * Defines guild-member sync records built by inheritance: SyncGuildMember streams a player name
 * and then a player number, and each subclass calls the base method first and appends its own
 * fields. SyncGuildMemberStaffName adds a staff name, SyncGuildMemberGrade a grade, and
 * SyncGuildMemberLevel a leader hero number and level, which SyncGuildMemberLeader extends with a
 * hero key and sex. Writer and reader must use the same class so the appended fields line up.
 */
using System;

public class SyncGuildMember : fcSerializedObject
{
	public ulong		player_no;
	public char[]		player_name						= new char[13];

	public SyncGuildMember()
	{
	}

	public virtual void Serialize(fcByteStream stream)
	{
		// The name is written before player_no although player_no is declared first, and
		// Deserialize reads in that same order.
		this.Serialize(stream, this.player_name, -1);
		base.Serialize(stream, this.player_no);
	}

	public virtual void Deserialize(fcByteStream stream)
	{
		this.player_name		= this.Deserialize(stream, this.player_name, -1);
		this.player_no			= base.Deserialize(stream, this.player_no);
	}
}


public class SyncGuildMemberStaffName : SyncGuildMember
{
	public char[]		staff_name							= new char[13];

	public SyncGuildMemberStaffName()
	{
	}

	public override void Serialize(fcByteStream stream)
	{
		base.Serialize(stream);
		this.Serialize(stream, this.staff_name, -1);
	}

	public override void Deserialize(fcByteStream stream)
	{
		base.Deserialize(stream);
		this.staff_name			= this.Deserialize(stream, this.staff_name, -1);
	}
}


public class SyncGuildMemberGrade : SyncGuildMember
{
	public	Byte	grade;

	public SyncGuildMemberGrade()
	{
	}

	public override void Serialize(fcByteStream stream)
	{
		base.Serialize(stream);
		base.Serialize(stream, this.grade);
	}

	public override void Deserialize(fcByteStream stream)
	{
		base.Deserialize(stream);
		this.grade				= base.Deserialize(stream, this.grade);
	}
}


public class SyncGuildMemberLevel : SyncGuildMember
{
	public	UInt64		leader_hero_no;
	public	Int16		leader_hero_level;

	public SyncGuildMemberLevel()
	{
	}

	public override void Serialize(fcByteStream stream)
	{
		base.Serialize(stream);

		base.Serialize(stream, this.leader_hero_no);
		base.Serialize(stream, this.leader_hero_level);
	}

	public override void Deserialize(fcByteStream stream)
	{
		base.Deserialize(stream);

		this.leader_hero_no		= base.Deserialize(stream, this.leader_hero_no);
		this.leader_hero_level	= base.Deserialize(stream, this.leader_hero_level);
	}
}


public class SyncGuildMemberLeader : SyncGuildMemberLevel
{
	public	Int16		leader_hero_key;
	public	bool		sex;

	public SyncGuildMemberLeader()
	{
	}

	public override void Serialize(fcByteStream stream)
	{
		// For this class the full wire order is player_name, player_no, leader_hero_no,
		// leader_hero_level, leader_hero_key, sex, since each level runs its parent's method
		// first.
		base.Serialize(stream);

		base.Serialize(stream, this.leader_hero_key);
		base.Serialize(stream, this.sex);
	}

	public override void Deserialize(fcByteStream stream)
	{
		base.Deserialize(stream);

		this.leader_hero_key	= base.Deserialize(stream, this.leader_hero_key);
		this.sex				= base.Deserialize(stream, this.sex);
	}
}
