using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Skill deck choice before a battle (G_SelectSkill): the equip panel "UI_SelectSkill" edits the
/// deck; once the server has the deck, the callback given to Show runs (e.g. the battle start).
/// </summary>
public class fcUIG_SelectSkill : fcUIGlobal
{
	fcE_DECK_TYPE _deck = fcE_DECK_TYPE.Normal;
	Callback _call = null;
	fcUIG_SelectSkill_Equip _equip_ui = null;

	public fcUIG_SelectSkill_Equip p_equip_ui
	{
		get
		{
			if (_equip_ui == null)
			{
				fcGameObject.FindComponent<fcUIG_SelectSkill_Equip>(gameObject, "UI_SelectSkill", ref _equip_ui, true);
				_equip_ui.p_owner = this;
			}
			return _equip_ui;
		}
	}

	public void Show(bool show = true, fcE_DECK_TYPE deck = fcE_DECK_TYPE.None, Callback call_back = null)
	{
		if (show)
		{
			if (deck != fcE_DECK_TYPE.None)
			{
				_deck = deck;
			}
			_call = call_back;
			gameObject.SetActive(true);
			p_equip_ui.SetDeck(_deck);
		}
		else
		{
			_call = null;
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// True when the deck holds a skill; otherwise, with show set, opens the choice for that deck.
	/// </summary>
	public bool CheckSkillStone(fcE_DECK_TYPE deck, bool show)
	{
		List<fcSkillSlotInfo> list = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.GetSkillDeckList(deck);
		if (list != null && list.Count > 0)
		{
			return true;
		}
		if (show)
		{
			Show(true, deck, null);
		}
		return false;
	}

	/// <summary>
	/// The deck was saved: closes and runs the callback.
	/// </summary>
	public void OnDeckSaved()
	{
		Callback call = _call;
		Show(false);
		if (call != null)
		{
			call();
		}
	}

	public override bool OnBack()
	{
		if (!gameObject.activeSelf)
		{
			return false;
		}
		Show(false);
		return true;
	}
}
