/*
 * Loads a guild skill row: its type, value, base and per-level point costs, a comma-separated list
 * of levels, icon and sort order, with name and contents text filled by Load_Trans. GetLevelUpCost
 * turns the two point columns into a cost for a given level.
 */
using System.Collections.Generic;


public class fcDataInfoGuildSkill : fcDataInfoBase
{
	public fcE_GUILD_SKILL				_type;
	public float						_value;
	public int							_point;
	public int							_plus_point;
	public int							_sort;
	public List<int>					_level_list = new List<int>();
	public string						_icon_name = string.Empty;
	public string						_contents = string.Empty;
	private string						_contents_key = string.Empty;



	public fcDataInfoGuildSkill()
	{
	}

	public override bool Load( fcDataSheet dataSheet )
	{
		if ( !base.Load( dataSheet ) )
			return false;

		string temp_string = string.Empty;

		if ( !dataSheet.GetData( "Type", ref temp_string, false ) )
			return false;
		_type = fcDataType.GetGuildSkillType( temp_string );

		if ( !dataSheet.GetData( "Value", ref _value, false ) )
			return false;

		if ( !dataSheet.GetData( "Point", ref _point, false ) )
			return false;

		if ( !dataSheet.GetData( "PlusPoint", ref _plus_point, false ) )
			return false;

		if ( !dataSheet.GetData( "LevelList", ref temp_string, false ) )
			return false;

		// An empty cell still yields one empty part, and text that is not a number fails the
		// row.
		string[] split = temp_string.Split( new char[] { ',' } );

		if ( 0 < split.Length )
		{
			foreach ( var temp_value in split )
			{
				int temp_int;
				if ( !int.TryParse( temp_value, out temp_int ) )
				{
					PrintError( "[LevelList] Parse level error : " + temp_value );
					return false;
				}

				// Levels are kept in sheet order, and each may appear only once.
				if ( !_level_list.Contains( temp_int ) )
					_level_list.Add( temp_int );
				else
				{
					PrintError( "[LevelList] Contains level error : " + temp_int.ToString() );
					break;
				}
			}
		}

		if ( !dataSheet.GetData( "Icon", ref _icon_name, false ) )
			return false;

		if ( !dataSheet.GetData( "Sort", ref _sort, false ) )
			return false;
		
		return true;
	}

	public override bool Load_Trans( fcDataSheet dataSheet, bool load_text = true )
	{
		Load_Trans_String( dataSheet, "Name", ref this._name_key, ref this._name, load_text );
		// Contents text goes through the same lookup as the name, using the private _contents_key
		// field.
		Load_Trans_String( dataSheet, "Contents", ref this._contents_key, ref this._contents, load_text );
		return true;
	}


	public int GetLevelUpCost( int level )
	{
		// The cost grows linearly: with _point 100, _plus_point 20 and level 3, the result is 100
		// + 3 × 20 = 160.
		return _point + level * _plus_point;
	}
}
