/*
 * Shows a hero's ten equipment slots with stat and score labels, a battle-point tip and a helmet
 * visibility toggle. Awake creates one item slot per equip type, with array index i holding type
 * i+1, and binds the labels and the toggle. After SetHeroCharacter supplies the hero,
 * UpdateItemSlots fills the slots from the hero's equip manager, calls the callback set by
 * SetClickCallback and rewrites the labels. The marker methods highlight or disable slots, and the
 * Prev and Next lookups step between filled slots in array order.
 */
using UnityEngine;

public class fcUIM_HeroInfo_View_Equip : UnityEngine.MonoBehaviour {

    public	delegate void UpdateCallback( );

	/// <summary>
	/// Index i holds the slot for equip type i+1, so the array covers types 1 to 10.
	/// </summary>
	fcUIM_ItemSlot[]				_equip_slots	= new fcUIM_ItemSlot[10];
	/// <summary>
	/// Background sprites named Slot_ plus the equip type name; the item slots are created inside
	/// them, and SetEquipItemType swaps the sprites at indices 8 and 9.
	/// </summary>
	UISprite[]						_base_slots		= new UISprite[10];
	fcCharacter						_hero_character;
	/// <summary>
	/// Passed to GetBattlePoint when the battle point label is written.
	/// </summary>
	int								_player_level;

	const string		_btn_tip 					= "Btn_Tip";
	UILabel				_labal_hero_attack;
	UILabel				_labal_hero_defance;
	UILabel				_labal_hero_hp;
	UILabel				_labal_hero_equip_point;
	UILabel				_labal_hero_artifact_point;
	UILabel				_labal_hero_battle_point;
	UILabel				_labal_hero_avatar_point;

	UIToggle			_toggle_helmet;

	/// <summary>
	/// Set by SetClickCallback; UpdateItemSlots calls it after the slots are refilled and before
	/// the labels are written.
	/// </summary>
	UpdateCallback				_on_update;

	/// <summary>
	/// Subtracts one because the types start at 1; for example, the type with value 9 returns
	/// _equip_slots[8].
	/// </summary>
	public	fcUIM_ItemSlot	GetEquipItemSlot( fcE_ITEM_EQUIP_TYPE type )
	{
		return _equip_slots[ (int)type - 1 ];
	}

	void Awake() {
        fcUIEventButton.EventClick( this.gameObject, _btn_tip				, fcE_SOUND_TYPE.Button );

		for( int i = 0; i < _equip_slots.Length; ++i )
		{
            fcGameObject.FindComponent< UISprite >(this.gameObject, "Slot_" + ((fcE_ITEM_EQUIP_TYPE)(i+1)).ToString(), ref _base_slots[i], false );

			// The item slot is created under the background's Slot child; its click handler stays
			// null until SetClickCallback assigns one.
			_equip_slots[i]											= fcSingleton< fcUIManager >.Instance.CreateUI< fcUIM_ItemSlot >( fcGameObject.FindChild( _base_slots[i].gameObject, "Slot" ).transform, "UIM_ItemSlot", true );
			_equip_slots[i]._on_click_callback						= null;
			// UpdateItemSlots passes this stored position to FindItem.
			_equip_slots[i].SetPosition( (byte)( i + 1 ) );
		}

     
 
       fcGameObject.FindComponent< UILabel >(this.gameObject,   "HeroOffensiveLabel"            , ref _labal_hero_attack, false );
		fcGameObject.FindComponent< UILabel >(this.gameObject,   "HeroDefensiveLabel"            , ref _labal_hero_defance, false );
		fcGameObject.FindComponent< UILabel >(this.gameObject,   "HeroHitPointLabel"             , ref _labal_hero_hp, false );
		fcGameObject.FindComponent< UILabel >(this.gameObject,   "HeroEquipScoreLabel"           , ref _labal_hero_equip_point, false );
		fcGameObject.FindComponent< UILabel >(this.gameObject,   "HeroArtifactScoreLabel"        , ref _labal_hero_artifact_point, false );
		fcGameObject.FindComponent< UILabel >(this.gameObject,   "HeroBattlePowerLabel"          , ref _labal_hero_battle_point, false );
		fcGameObject.FindComponent< UILabel >(this.gameObject,   "HeroCostumeLabel"              , ref _labal_hero_avatar_point, false );

		fcGameObject.FindComponent< UIToggle >(this.gameObject,  "Toggle_Helmet"                 , ref _toggle_helmet, false );

		// A true toggle value means the helmet is shown, so the stored hide flag is its negation.
		_toggle_helmet.onChange.Add( new EventDelegate( delegate() 
		{
			if( _hero_character != null )
			{
				bool hide = false;
				// While another window is active, the flag is written to that window; otherwise it
				// goes to the user options.
				if(fcSingleton<fcUIManager>.Instance.p_titlebar.p_active_other_window)
				{
					fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_back_hide_helmet = !_toggle_helmet.value;
					hide = fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_back_hide_helmet;
				}
				else
				{
					fcSingleton<fcUserConfig>.Instance._option_info._hide_helmet = !_toggle_helmet.value;
					hide = fcSingleton<fcUserConfig>.Instance._option_info._hide_helmet;
				}
				// The saved value is always read from the user options, so in the other-window
				// case it stores the unchanged option.
				fcGameConfig.Set("HideHelmet", fcSingleton<fcUserConfig>.Instance._option_info._hide_helmet);

				fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.HideHelmat(hide);
			}
		}));
	}

    void	Event_Click( string strName )
	{
		if( strName == _btn_tip )
		{
			// The tip text holds a {decktype} placeholder, which is replaced by the localized name
			// of the hero's best battle-point deck, or removed when that deck type is None.
			string tooltip = fcSingleton<fcGameText>.Instance.GetText( "GT_Tip_BattlePoint", true );

			fcE_DECK_TYPE best_battle_deck_type	= fcSingleton< fcPlayerInfo >.Instance.GetBestBattlePointDeckType(_hero_character);

            if (best_battle_deck_type != fcE_DECK_TYPE.None)
			{
				string deck_type = fcGameText.GetDeckName( best_battle_deck_type );

				tooltip = tooltip.Replace( "{decktype}", fcSingleton< fcGameText >.Instance.GetText(deck_type, true) );
			}
			else
			{
				tooltip = tooltip.Replace( "{decktype}", string.Empty );
			}

			fcSingleton< fcUIManager >.Instance.p_tooltip.ShowToolTip( tooltip, string.Empty );
		}
	}

    /// <summary>
    /// Null entries are skipped; the slot handler replaces the null set in Awake.
    /// </summary>
    public	void	SetClickCallback( UpdateCallback callback_update, fcUIM_ItemSlot.OnClickCallback callback_slot )
	{
		_on_update						= callback_update;

        for( int i = 0; i < _equip_slots.Length; ++i )
        {
			if( _equip_slots[i] == null )
				continue;

			_equip_slots[i]._on_click_callback		= callback_slot;
        }
    }

	/// <summary>
	/// Walks the slots in array order, remembering the last filled slot, and returns it on reaching
	/// the slot that holds item. Example: slots 1 and 3 hold A and B and slot 2 is empty, so the
	/// call for B returns slot 1. It returns null for the first filled slot or an absent item; a
	/// null item matches the first empty slot.
	/// </summary>
	public  fcUIM_ItemSlot 	GetPrevItemSlot( fcItemInfo item )
	{
		fcUIM_ItemSlot			prev_slot		= null;
        
		foreach( fcUIM_ItemSlot slot in _equip_slots )
        {
			if( slot == null )
                continue;

			if( slot.p_item_info == item )				return prev_slot;

			if( slot.p_item_info != null )				prev_slot	= slot;
        }

        return null;
	}

	/// <summary>
	/// Returns the first filled slot after the one holding item. The filled check runs before the
	/// match check, so the matching slot itself is never returned. Example: A in slot 1, slot 2
	/// empty, B in slot 3, so the call for A returns slot 3.
	/// </summary>
	public  fcUIM_ItemSlot 	GetNextItemSlot( fcItemInfo item )
	{
		fcUIM_ItemSlot			prev_slot		= null;

        foreach( fcUIM_ItemSlot slot in _equip_slots )
        {
			if( slot == null )
                continue;

			if( prev_slot != null && slot.p_item_info != null )
				return slot;

			if( slot.p_item_info == item )
				prev_slot	= slot;
        }

        return null;
    }

	/// <summary>
	/// The two weapon backgrounds, indices 8 and 9 for equip types 9 and 10, take a sprite chosen
	/// by the hero's character type, and the slots are then refreshed.
	/// </summary>
	void	SetEquipItemType()
	{
		_base_slots[ 8 ].spriteName = "ItemBase_Weapon_"+_hero_character.p_data_character._character_type.ToString();
		_base_slots[ 9 ].spriteName = "ItemBase_SubWeapon_"+_hero_character.p_data_character._character_type.ToString();

        this.UpdateItemSlots();
	}

	/// <summary>
	/// A null hero is stored but leaves the slots untouched, and UpdateItemSlots then returns at
	/// once until a hero is set.
	/// </summary>
	public	void		SetHeroCharacter( fcCharacter hero, int player_level )
	{
		_hero_character			= hero;
		_player_level			= player_level;

		if( _hero_character != null )
			this.SetEquipItemType();
	}

	public 	void			UpdateItemSlots()
	{
		if( _hero_character == null )
            return;

		for( int i = 0; i < _equip_slots.Length; ++i )
        {
			if( _equip_slots[i] == null )
				continue;

			fcItemInfo		item		= _hero_character.p_equip_manager.FindItem( _equip_slots[i].p_position, fcE_ITEM_TYPE.Equip );
			_equip_slots[i].SetItem( item, false );
			_equip_slots[i].ShowActiveEffect();
		}

		if( _on_update != null )
			_on_update();

		_labal_hero_attack.text			= _hero_character.GetStatValue(fcE_CHARACTER_STAT_TYPE.Attack).ToString();
		_labal_hero_defance.text		= _hero_character.GetStatValue(fcE_CHARACTER_STAT_TYPE.Defense).ToString();
		_labal_hero_hp.text				= _hero_character.p_max_hp.ToString();
		_labal_hero_equip_point.text	= _hero_character.GetEquipPoint().ToString();
		_labal_hero_artifact_point.text = _hero_character.GetArtifactPoint().ToString();
		_labal_hero_battle_point.text	= _hero_character.GetBattlePoint( _player_level, fcE_DECK_TYPE.None ).ToString();
		// With the Avatar content off, the costume score label is hidden, and this method never
		// shows it again.
		if( fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.Avatar) )
		{
			_labal_hero_avatar_point.text	= _hero_character.GetAvatarPoint().ToString();
		}
		else
		{
			_labal_hero_avatar_point.gameObject.SetActive(false);
		}

		// When the other window is active, its flag overrides the user option, matching the toggle
		// handler in Awake.
		bool hide_helmet = fcSingleton<fcUserConfig>.Instance._option_info._hide_helmet;
		if(fcSingleton<fcUIManager>.Instance.p_titlebar.p_active_other_window)
		{
			hide_helmet = fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_back_hide_helmet;
		}

		_toggle_helmet.value = !hide_helmet;

        fcUIM_HeroView.Update_ReinforceEffect( _hero_character);

    }

	/// <summary>
	/// Re-enables every slot and removes its marker; empty array entries are skipped.
	/// </summary>
	public	void		ClearItemMaker()
	{
		foreach( fcUIM_ItemSlot slot in _equip_slots )
		{
			if( slot == null )
				continue;

			slot.SetDisable( false );
			slot.SetMarker( false, Color.white );
		}
	}
	//연금술사 버튼 못눌르게
	public	void		DisableMaker()
	{
		foreach( fcUIM_ItemSlot slot in _equip_slots )
		{
			slot.SetDisable( true );
		}
	}

	// 일치되는 아이템 슬롯에서 강조한다.
	public	void		SetItemMaker( fcItemInfo maker_item, Color color )
	{
		// Only the first slot holding maker_item is re-enabled and marked; a null item marks
		// nothing.
		if ( maker_item == null )
			return;

		foreach( fcUIM_ItemSlot slot in _equip_slots )
		{
			if( slot == null )
                continue;
			if( slot.p_item_info == maker_item )
			{
				slot.SetDisable( false );
				slot.SetMarker( true,  color );
				break;
			}
		}

	}
	/// <summary>
	/// Horizontal drag turns the hero model by half the drag distance with the sign reversed; for
	/// example, delta.x 20 rotates by -10. Nothing happens without a main scene object or hero
	/// view.
	/// </summary>
	private	void	OnDrag( Vector2 delta )
    {
		if( fcSingleton< fcUIManager >.Instance.p_main_scene_object == null ||
			fcSingleton< fcUIManager >.Instance.p_main_scene_object.p_hero_view == null )
			return;

		fcSingleton< fcUIManager >.Instance.p_main_scene_object.p_hero_view.Rotation( -delta.x * 0.5f );

    }
}
