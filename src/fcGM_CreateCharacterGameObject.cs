/*
 * Gathers a list of characters and two flags, then asks the battle manager to build each
 * character's object and UI during Update. Nothing is built unless the current scene is the battle
 * scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcGM_CreateCharacterGameObject : fcGameMessage
{
	private bool						_create_character;
	private bool						_create_ui;
	private List<fcCharacter>			_character_list = new List<fcCharacter>();

	//--------------------------------------------------------------------------
	public fcGM_CreateCharacterGameObject() :
	base()
	{
	}
	//--------------------------------------------------------------------------
	public fcGM_CreateCharacterGameObject(List<fcCharacter> char_list, bool create_character, bool create_ui) :
	base()
	{
		// AddRange copies the entries of the caller's list into this message's own list, so later
		// changes to the caller's list do not change which characters get built.
		_character_list.AddRange(char_list);
		_create_character = create_character;
		_create_ui = create_ui;
	}
	//--------------------------------------------------------------------------
	public override bool	p_is_battle_message
	{
		get { return true; }
	}
	//--------------------------------------------------------------------------
	public override bool	Update()
	{
		if( fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene ) return false;

		foreach( fcCharacter creature in _character_list ) {
			fcSingleton<fcBattleManager>.Instance.CreateCharacterObject(creature, _create_character, _create_ui);
		}

		return false;
	}
}
