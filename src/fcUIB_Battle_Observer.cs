/*
 * Runs the spectator screen of the training zone from the training-zone manager's hero list and
 * the character being watched. Opening the screen rebuilds both team grids. UpdateTeamScroll finds
 * a row only by the name "Team_" plus battle uid that ResetTeamScroll gave it, so it must follow a
 * reset that included that hero.
 */
using UnityEngine;

/// <summary>
/// The spectator's screen in the training zone: the watched hero's skills, both teams' lists and
/// the host's invite button.
/// </summary>
public class fcUIB_Battle_Observer : MonoBehaviour
{
	const string _TEAM_ITEM_PREFAB = "UIB_Observer_TeamItem";

	public void Show(bool show)
	{
		gameObject.SetActive(show);
		if (show)
		{
			ResetTeamScroll();
		}
	}

	public void ShowInviteButton(bool show)
	{
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Invite", show);
	}

	// The skill icons of the hero being watched.
	public void UpdateSkillUI(fcCharacter character)
	{
		// Slots are named Skill1, Skill2, ... in battle-skill-list order; the loop stops at the
		// first missing slot, so extra skills get no icon.
		int index = 1;
		foreach (fcSkill skill in character.p_skill_controller.GetBattleSkillList().Values)
		{
			GameObject slot = fcGameObject.FindChild(gameObject, "Skill" + index.ToString());
			if (slot == null)
			{
				break;
			}
			UITexture icon = null;
			fcGameObject.FindComponent<UITexture>(slot, "Icon", ref icon);
			if (icon != null)
			{
				fcSingleton<fcUIManager>.Instance.CreateTexture(icon, skill.p_data_skill._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
			}
			++index;
		}
	}

	public void UpdateTeamScroll(fcCharacter character)
	{
		GameObject item = fcGameObject.FindChild(gameObject, "Team_" + character.p_battle_uid.ToString());
		if (item == null)
		{
			return;
		}
		UISlider hp = null;
		fcGameObject.FindComponent<UISlider>(item, "HP", ref hp);
		if (hp != null)
		{
			// 300 HP of 1200 gives 0.25; a max HP of 0 shows an empty bar instead of dividing by
			// zero.
			hp.value = character.p_max_hp > 0 ? (float)character.p_hp / character.p_max_hp : 0.0f;
		}
	}

	// One row per training-zone hero, under the red or the blue team.
	public void ResetTeamScroll()
	{
		foreach (string team in new string[] { "RedTeam", "BlueTeam" })
		{
			GameObject grid = fcGameObject.FindChild(gameObject, team);
			if (grid == null)
			{
				continue;
			}
			while (grid.transform.childCount > 0)
			{
				GameObject child = grid.transform.GetChild(0).gameObject;
				// Destroy only takes effect at frame end, so without detaching first childCount
				// would never drop and this loop would not end.
				child.transform.SetParent(null);
				Destroy(child);
			}
		}

		foreach (fcCharacter character in fcSingleton<fcTrainingzoneManager>.Instance.p_hero_list.Values)
		{
			// Any team other than TRAINING_TEAM1 goes to the red list.
			bool is_red = character.p_team_id != (int)fcE_TEAM.TRAINING_TEAM1;
			GameObject grid = fcGameObject.FindChild(gameObject, is_red ? "RedTeam" : "BlueTeam");
			if (grid == null)
			{
				continue;
			}
			GameObject item = fcSingleton<fcUIManager>.Instance.CreateUI(grid.transform, _TEAM_ITEM_PREFAB);
			item.name = "Team_" + character.p_battle_uid.ToString();
			fcSingleton<fcUIManager>.Instance.SetUILabel(item, "Name", character.p_name, false);
			UpdateTeamScroll(character);
		}
	}
}
