using System.Collections.Generic;

// One hero of the account as listed on the hero select screen.
public class fcHeroSimpleInfo
{
	public ulong				_no;
	public int					_key;
	public ushort				_level;
	public string				_name = string.Empty;
	public fcE_CHARACTER_SEX	_sex;
	public bool					_reader;
	public ulong				_remain_time;
	public List<int>			_equip_item_list = new List<int>();
}
