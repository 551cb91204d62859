/*
 * Defines an item set bonus made of five member items and four tiers of options, where tier index
 * n applies when n + 2 of the set's items are present. Load resolves the item and option keys
 * through fcDataManager, which must already hold those entries, and then registers the finished
 * set with the manager's other data. IsApplyOption and GetApplyOption count how many keys in a
 * given list belong to the set and pick the highest tier that has options.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcDataInfoItemSetOption : fcDataInfoBase
{
	public Dictionary<int,fcDataInfoItem> _item_list = new Dictionary<int, fcDataInfoItem>();
	public List<fcDataInfoItemOption>[] _option_list = new List<fcDataInfoItemOption>[4];

    public fcDataInfoItemSetOption() : base() { }

    // 기본 로딩함수, 로딩 성공여부값 리턴
    public override bool Load( fcDataSheet dataSheet )
    {
		// The tier lists are created before base.Load so they exist even when loading fails.
		for( int i = 0; i < 4; i++ )
			_option_list[i] = new List<fcDataInfoItemOption>();

		if( !base.Load( dataSheet ) ) return false;

		int	key = 0;
		for( int i = 0; i < 5; i++ )
		{
			if( !dataSheet.GetData<int>("ItemKey" + (i + 1).ToString(), ref key, false ) )
				return false;

			// A repeated item key, or a key with no loaded item, fails the whole load.
			if(!this._AddItemList(key)) return false;
		}

		List<int> list_key;
		for( int i = 0; i < 4; i++ )
		{
			list_key = new List<int>();
			if( !this.LoadGroupIndex( dataSheet,"ItemOption" + (i + 1).ToString(),ref list_key, true ) )
				return false;

			foreach(int o_key in list_key)
				if( !this._AddSetOptionList(o_key,i) ) return false;
		}

		fcSingleton<fcDataManager>.Instance._other_data.AddSetOption(this);

        return true;
    }

	bool _AddItemList(int key)
	{
		if( this._item_list.ContainsKey(key) ) return false;
		
		fcDataInfoItem item = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>( key,fcE_DATAINFO_TYPE.Item );
		if( item == null ) return false;

		this._item_list.Add(key,item);

		return true;
	}

	bool _AddSetOptionList(int option_key,int index)
	{
		fcDataInfoItemOption	option = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItemOption>( option_key,fcE_DATAINFO_TYPE.ItemOption );
		if( option == null ) return false;

		this._option_list[index].Add(option);
		return true;
	}

	public override bool Load_Trans(fcDataSheet dataSheet, bool load_text = true)
	{
		this.Load_Trans_String( dataSheet, "Name", ref this._name_key, ref this._name, load_text );

		return	true;
	}

	public bool IsApplyOption(List<int> item_key_list)
	{
		int item_cnt = 0;

		foreach(int key in item_key_list)
		{
			if( _item_list.ContainsKey(key) ) ++item_cnt;
		}

		// Example: four matching keys check tiers 2, 1 and 0 in that order, so a set with options
		// only in tier 0 still applies. A key repeated in the list is counted each time it
		// appears.
		if(item_cnt > 1 && item_cnt <= 5)
		{
			for(int i = item_cnt;i > 1;--i)
			{
				if( this._option_list[i - 2].Count > 0 ) return true;
			}
		}

		return false;
	}

	public void GetApplyOption(List<int> item_key_list,ref List<fcDataInfoItemOption> apply_list)
	{
		int item_cnt = 0;

		foreach(int key in item_key_list)
		{
			if( _item_list.ContainsKey(key) ) ++item_cnt;
		}

		if(item_cnt > 1 && item_cnt <= 5)
		{
			for(int i = item_cnt;i > 1;--i)
			{
				if( this._option_list[i - 2].Count > 0 )
				{
					foreach(fcDataInfoItemOption option in this._option_list[i - 2])
					{
						// Only the highest non-empty tier is added, with no lower tiers combined
						// in, and options already in apply_list are not added twice.
						if(!apply_list.Contains(option)) apply_list.Add(option);
					}

					break;
				}
			}
		}
	}
}
