/// <summary>
/// Models a skill deck: SkillStoneDeckInfo pairs a skill key with a slot, and SkillDeckListInfo
/// holds a type, ten such entries and a count.
/// </summary>
public class SkillStoneDeckInfo : fcSerializedObject
{
	public int					skill_key;
	public byte					slot;

	public SkillStoneDeckInfo()
	{
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.skill_key);
		base.Serialize(stream, this.slot);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this.skill_key		= base.Deserialize(stream, this.skill_key);
		this.slot			= base.Deserialize(stream, this.slot);
	}
}

public class SkillDeckListInfo : fcSerializedObject
{
	public ushort				type;
	public byte					count;
	/// <summary>
	/// Ten entries are created in the constructor because Deserialize fills each one in place.
	/// </summary>
	public SkillStoneDeckInfo[]	info					= new SkillStoneDeckInfo[10];

	public SkillDeckListInfo()
	{
		for (int i = 0; i < 10; ++i)
		{
			this.info[i] = new SkillStoneDeckInfo();
		}
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.type);

		// All ten entries are written even when count is smaller, and count comes after them, so a
		// reader cannot use it to stop early; a count of 3 still sends ten entries.
		for (int i = 0; i < 10; ++i)
		{
			this.info[i].Serialize(stream);
		}

		base.Serialize(stream, this.count);
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this.type			= base.Deserialize(stream, this.type);

		for (int i = 0; i < 10; ++i)
		{
			this.info[i].Deserialize(stream);
		}

		this.count			= base.Deserialize(stream, this.count);
	}
}
