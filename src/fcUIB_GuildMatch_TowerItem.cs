/*
 * Shows one guild match tower with an HP slider, a percentage label, a name followed by the
 * tower's name in parentheses, and a flag and bar color that depend on team. SetData(int) turns a
 * tower number into a battle uid and character, then SetData(fcCharacter) fills the widgets.
 * Clicking the item passes its uid to the battle UI's tower info ping request.
 */
using UnityEngine;

public class fcUIB_GuildMatch_TowerItem : MonoBehaviour
{
	int _index;
	int _battle_uid;
	
	UISlider _hp;
	UILabel _progress_label;
	UILabel _name;
	UISprite _icon;
	UISprite _hp_color;

	/// <summary>
	/// _my colors the HP bar for towers on the player hero's team, and _em colors all others.
	/// </summary>
	Color _my;
	Color _em;

	public int p_battle_uid
	{
		get { return _battle_uid; }
		set { _battle_uid = value; }
	}

    void Awake()
	{
		fcGameObject.FindComponent<UISlider>( gameObject, "HP", ref _hp );
		_hp.value = 1;

		fcGameObject.FindComponent<UILabel>( gameObject, "Progress_Label", ref _progress_label );
		_progress_label.text = string.Empty;
		
		fcGameObject.FindComponent<UILabel>( gameObject, "Name_Label", ref _name );
		_name.text = string.Empty;
		
		fcGameObject.FindComponent<UISprite>( gameObject, "State", ref _icon );
		fcGameObject.FindComponent<UISprite>( gameObject, "Foreground", ref _hp_color );

		_em = new Color( 248f / 255f, 66f / 255f, 66f / 255f );
		_my = new Color( 79f / 255f, 248f / 255f, 66f / 255f );
	}

	public void OnClick()
	{
		// A uid of zero or less means no tower is bound yet, so the click is ignored.
		if ( _battle_uid <= 0 )
		{
			return;
		}

		if ( null == fcSingleton<fcUIManager>.Instance.p_battle_ui )
			return;
		if ( null == fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui )
			return;
		if ( null == fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.p_tower_info )
			return;

		fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.p_tower_info.TowerPingReq( _battle_uid );
	}

	public void SetData( int index )
	{
		// The index is stored before the check so that _GetTowerNumber can use it. An unknown
		// index leaves the uid and widgets unchanged.
		_index = index;
		if ( !fcSingleton<fcPlayerInfo>.Instance.p_guild_info._tower_info.ContainsKey( _index ) )
		{
			return;
		}

		_battle_uid = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._tower_info[_index];
		fcCharacter tower = fcSingleton<fcBattleManager>.Instance.GetCharacter(_battle_uid);

		SetData( tower );
	}

	public void SetData( fcCharacter data )
	{
		_battle_uid = data.p_battle_uid;
		// Fill ratio from HP: 750 of 1000 gives a slider value of 0.75 and the label "75%", since
		// F0 rounds to a whole number.
		float per = (float)data.p_hp / (float)data.p_max_hp;

		_hp.value = per;
		per *= 100;
		_progress_label.text = per.ToString("F0") + "%";
		_name.text = data.p_data_character._name + _GetTowerNumber();
		_icon.spriteName = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id == data.p_team_id ? "MapIcon_GreenFlag" : "MapIcon_RedFlag";
		_hp_color.color = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id == data.p_team_id ? _my : _em;
	}

	string _GetTowerNumber()
	{
		// Matches the stored tower number against the tower table and returns that tower's name in
		// parentheses. It returns an empty string when no entry matches.
		foreach ( fcOtherData.fcGuildMatchTower tower in fcSingleton<fcDataManager>.Instance._other_data.p_guildmatch_tower )
		{
			if ( tower._no != _index )
				continue;

			return " ( " + tower._tower_name + " ) ";
		}
		
		return string.Empty;
	}

}
