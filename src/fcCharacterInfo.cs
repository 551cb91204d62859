// State of one character (hero, monster, summon) as held by fcCharacter.
public class fcCharacterInfo
{
	public fcDataInfoCharacter			_data_character;
	public string						_name = string.Empty;
	public int							_level;
	public uint							_exp;
	public uint							_max_exp;
	public int							_hp;
	public int							_mana;
	public fcE_CHARACTER_SEX			_sex;
	public ulong						_serial_no;
	public int							_battle_uid;
	public int							_team_id;
	public uint							_max_inven_slot;
	public fcE_CREATE_CHARACTER_TYPE	_create_type;

	/// <summary>
	/// Takes the battle state sent by the server; a character sent without a name keeps its own.
	/// </summary>
	public void Set( CharacterBattleInfo info )
	{
		_serial_no = info.hero_no;
		_battle_uid = info.battle_id;
		_team_id = info.team_id;
		_level = info.level;
		_sex = (fcE_CHARACTER_SEX)( info.sex ? 1 : 0 );
		_hp = info.hp;
		_mana = info.mana;
		_create_type = (fcE_CREATE_CHARACTER_TYPE)info.create_type;

		string name = fcNetManager.ConvertString( info.name );
		if ( name.Length > 0 )
			_name = name;
	}

	public fcCharacterInfo Copy()
	{
		return (fcCharacterInfo)MemberwiseClone();
	}
}
