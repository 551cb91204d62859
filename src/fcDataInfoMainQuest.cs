/*
 * Loads a main quest row: its name, mission key and up to three lines each of start, battle and
 * end talk. Any missing column fails Load, and once loading finishes the quest registers itself
 * with fcMainQuestManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcDataInfoMainQuest : fcDataInfoBase
{
	public List<string> _start_talk = new List<string>();
	public List<string> _battle_talk = new List<string>();
	public List<string> _end_talk = new List<string>();

	public	int				_mission_key = 0;

    public fcDataInfoMainQuest() : base() { }

    // 기본 로딩함수, 로딩 성공여부값 리턴
    public override bool Load( fcDataSheet dataSheet )
    {
		if( !base.Load( dataSheet ) ) return false;

        if (!dataSheet.GetData<string>("Name", ref this._name, false))
            return false;

		string itemKeys = string.Empty;
		if( !dataSheet.GetData<int>("Mission_Key", ref this._mission_key, false ) ) return false;

		// Load appends to the talk lists without clearing them and drops empty cells, so a list
		// can hold fewer than three entries.
		for(int i = 0;i < 3;++i)
		{
			itemKeys = string.Empty;
			if( !dataSheet.GetData<string>("Start_Talk" + (i + 1).ToString(), ref itemKeys, false ) ) return false;
			if(itemKeys.Length > 0) _start_talk.Add(itemKeys);

			itemKeys = string.Empty;
			if( !dataSheet.GetData<string>("Battle_Talk" + (i + 1).ToString(), ref itemKeys, false ) ) return false;
			if(itemKeys.Length > 0) _battle_talk.Add(itemKeys);

			itemKeys = string.Empty;
			if( !dataSheet.GetData<string>("End_Talk" + (i + 1).ToString(), ref itemKeys, false ) ) return false;
			if(itemKeys.Length > 0) _end_talk.Add(itemKeys);
		}
        
        return true;
    }

	/// <summary>
	/// Translation does nothing here because Load reads the name directly.
	/// </summary>
	public override bool Load_Trans(fcDataSheet dataSheet, bool load_text = true)
	{
		return	true;
	}

	public override	bool	DoAfterLoad()
	{
		fcSingleton<fcMainQuestManager>.Instance.AddMainQuest( this );

		return	true;
	}
}
