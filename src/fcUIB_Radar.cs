using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The radar of the battle screen: keeps the units shown on the minimap (its child), picks each
/// unit's icon and hides or shows the hero's own icon. _RADIUS_1 is the range around the hero or
/// an ally in which enemies show.
/// </summary>
public class fcUIB_Radar : MonoBehaviour
{
	public static float _RADIUS_1 = 15.0f;

	fcUIB_Minimap _minimap = null;
	List<fcCharacter> _character_list = new List<fcCharacter>();

	public fcUIB_Minimap p_minimap { get { return _minimap; } }

	public void InitMinimap()
	{
		if (_minimap == null)
		{
			_minimap = GetComponentInChildren<fcUIB_Minimap>(true);
			if (_minimap == null)
			{
				_minimap = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIB_Minimap>(transform, "UIB_MiniMap");
			}
			_minimap.m_radar = this;
			foreach (fcCharacter character in _character_list)
			{
				_minimap.AddData(character);
			}
		}
		gameObject.SetActive(true);
	}

	public void AddData(fcCharacter character)
	{
		if (_character_list.Contains(character))
		{
			return;
		}
		_character_list.Add(character);
		if (_minimap != null)
		{
			_minimap.AddData(character);
		}
	}

	public void DeleteData(fcCharacter character)
	{
		_character_list.Remove(character);
		if (_minimap != null)
		{
			_minimap.DeleteData(character);
		}
	}

	public void ResetData()
	{
		_character_list.Clear();
		if (_minimap != null)
		{
			_minimap.ResetData();
		}
	}

	public void ShowHeroIcon(bool is_show)
	{
		if (_minimap != null)
		{
			_minimap.ShowHeroIcon(is_show);
		}
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	// Allies, enemy heroes, bosses and other enemies each have their own icon.
	public string GetSprite(fcCharacter character)
	{
		bool is_my_team = character.p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id;
		fcE_CHARACTER_TYPE type = character.p_data_character._character_type;
		if (is_my_team)
		{
			return "Radar_Team";
		}
		if (type <= fcE_CHARACTER_TYPE.PlayerHero)
		{
			return "Radar_EnemyHero";
		}
		if (type >= fcE_CHARACTER_TYPE.MidBoss)
		{
			return "Radar_Boss";
		}
		return "Radar_Enemy";
	}
}
