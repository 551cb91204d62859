/*
 * Holds the loading logic shared by the sheet-row types that derive from it, plus two small value
 * structs for random-group lookups. Load reads and range-checks the key, and subclasses extend it
 * after calling the base. Load_Trans fills localized text. DoAfterLoad and DoSubAfterLoad are
 * hooks that subclasses override to look up other rows, as fcDataInfoCharacter does. Each step
 * reports success as a bool, and the helpers report problems through the virtual PrintError.
 */
using System.Collections.Generic;
using UnityEngine;

public struct fcRandomGroupParam
{
	public fcE_CHARACTER_TYPE	character_type;		// 캐릭터 타입
	public int					character_level;	// 캐릭터 레벨
	public bool					apply_level;		// 캐릭터 레벨 적용 여부
	public bool					is_item_mileage;	// 아이템 마일리지 여부
	public fcE_ITEM_GRADE		except_grade;		// 제외 등급

	public fcRandomGroupParam( fcE_CHARACTER_TYPE param_type = fcE_CHARACTER_TYPE.None, int param_level = 0, bool param_apply_level = true, bool param_is_item_mileage = false,
		fcE_ITEM_GRADE param_except_grade = fcE_ITEM_GRADE.Count )
	{
		character_type = param_type;
		character_level = param_level;
		apply_level = param_apply_level;
		is_item_mileage = param_is_item_mileage;
		except_grade = param_except_grade;
	}
}

public struct fcRandomGroupData
{
	public fcE_RANDOM_GROUP_TYPE	type;
	public int						value;
	public int						count;

	public fcRandomGroupData( fcE_RANDOM_GROUP_TYPE type_param = fcE_RANDOM_GROUP_TYPE.None, int value_param = 0, int count_param = 0 )
	{
		type = type_param;
		value = value_param;
		count = count_param;
	}

	public void Reset()
	{
		type = fcE_RANDOM_GROUP_TYPE.None;
		value = 0;
		count = 0;
	}
}



public class fcDataInfoBase
{
	/// <summary>
	/// 고유 키
	/// </summary>
	public int		_key;

	/// <summary>
	/// 이름 값
	/// </summary>
	public string	_name = string.Empty;

	/// <summary>
	/// 이름 키
	/// </summary>
	public string	_name_key = string.Empty;


	public fcDataInfoBase()
	{
	}

	public virtual bool Load( fcDataSheet dataSheet )
	{
		if ( !dataSheet.GetData( "Key", ref _key, false ) )
			return false;

		// Key 값이 3만을 넘지 않도록.
		if ( _key > 30000 )
		{
			// Only the upper end is checked: a key of 30001 fails the row, while 30000, zero and
			// negative keys pass.
			PrintError( "Key value is more than 30000" );
			return false;
		}

		return true;
	}

	/// <summary>
	/// 문서 로드.
	/// </summary>
	/// <param name="dataSheet"></param>
	/// <param name="load_text"></param>
	/// <returns></returns>
	public virtual bool Load_Trans( fcDataSheet dataSheet, bool load_text = true )
	{
		return true;
	}

	public virtual bool Load_Trans_String( fcDataSheet dataSheet, string name, ref string key_name, ref string name_value, bool load_text = true )
	{
		// With a null sheet the column read is skipped, so the key already held in key_name is
		// resolved.
		if ( null != dataSheet && !dataSheet.GetData( name, ref key_name, true ) )
			return false;

		if ( load_text )
		{
			// An empty key is allowed and leaves name_value unchanged.
			if ( string.Empty == key_name )
				return true;

			name_value = fcSingleton<fcGameText>.Instance.GetText( key_name );
			// An empty string from GetText is treated as a missing entry.
			if ( string.Empty == name_value )
			{
				PrintError( "Can not find key string : " + key_name + " (field : " + name + ")" );
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// 인덱스값이 여러개 들어갈 수 있는 열 그룹 파싱.
	/// </summary>
	/// <param name="dataSheet">지정 시트</param>
	/// <param name="name">열 이름</param>
	/// <param name="index_list">여러 인덱스가 들어갈 리스트</param>
	/// <returns>파싱 성공 여부</returns>
	public bool LoadGroupIndex( fcDataSheet dataSheet, string name, ref List<int> index_list, bool check_empty = true )
	{
		string temp_string = string.Empty;

		if ( !dataSheet.GetData( name, ref temp_string, false ) )
			return false;

		// An empty cell fails only when check_empty is set; otherwise the method succeeds with
		// index_list left as passed in.
		if ( 0 >= temp_string.Length )
		{
			if ( check_empty )
			{
				PrintError( "[" + name + "] value is error" );
				return false;
			}
			else
				return true;
		}

		try
		{
			// Any exception thrown while splitting becomes a logged error and a false result.
			index_list = temp_string.GetSplitIntList( this );
		}
		catch ( System.Exception )
		{
			PrintError( "[" + name + "] value is error" );
			return false;
		}

		return true;
	}

	public virtual void SetConvertData( fcDataInfoBase base_data )
	{
	}

	public virtual bool DoAfterLoad()
	{
		return true;
	}

	public virtual bool DoSubAfterLoad()
	{
		return true;
	}

	/// <summary>
	/// The base version does nothing; messages appear only where a subclass overrides it.
	/// </summary>
	public virtual void PrintError( string strError, bool print_name = true )
	{
	}
}
