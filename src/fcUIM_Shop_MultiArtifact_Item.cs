/*
 * Shows one box in a multi-artifact draw result and opens it when it is clicked. Setdata fills in
 * the icon, grade, type and name, picks a closed-box sprite and glow effect by grade and by
 * whether the item is an avatar, and hides the reward icon. OpenBox swaps in the reward icon,
 * replaces the closed effect with an opening effect and a grade effect, and asks the shop's
 * multi-artifact view, when there is one, to check whether every box is open.
 */
using UnityEngine;
using Fundamental;


public class fcUIM_Shop_MultiArtifact_Item : MonoBehaviour
{
	// ----------------------------------------------------
	const string _open = "BoxIcon";

	// ----------------------------------------------------
	fcDataInfoItem _data;

	UITexture				_tex;
	UISprite				_grade;
	UISprite				_type;
	UISprite				_box;
	GameObject				_go_reward;
	Animator				_ani;

	/// <summary>
	/// Set by OpenBox and readable or writable through p_is_open; while it is true, further OpenBox
	/// calls do nothing.
	/// </summary>
	bool					_is_open;

	/// <summary>
	/// The effect currently attached to this box; Setdata and OpenBox destroy it before creating
	/// another, so effects do not stack.
	/// </summary>
	fcEffectObject			_effect;
	// ----------------------------------------------------
	public bool	  p_is_open
	{
		get{ return _is_open; }
		set{ _is_open = value; }
	}

	//--------------------------------------------

	private void Awake()
	{
		fcUIEventButton.EventClick( this.gameObject, _open , fcE_SOUND_TYPE.Button);

		_go_reward = fcGameObject.FindChild( this.gameObject, "ArtifactIcon_Ani" );

		fcGameObject.FindComponent<UISprite>( this.gameObject, _open, ref _box, false );
		fcGameObject.FindComponent<UITexture>( this.gameObject, "ArtifactTexture", ref _tex, false );
		fcGameObject.FindComponent<UISprite>( this.gameObject, "GradeIcon", ref _grade, false );
		fcGameObject.FindComponent<UISprite>( this.gameObject, "TypeIcon", ref _type, false );
		fcGameObject.FindComponent<Animator>( this.gameObject, "ArtifactIcon_Ani", ref _ani, false );
	}
	private void Event_Click( string strName )
	{
		if( strName == _open )
		{
			OpenBox();
		}
	}

	public void Setdata( fcDataInfoItem data, int cnt = 0 )
	{
		// A null item leaves the box as it was, including any data set earlier.
		if( data == null )
			return;

		_data = data;

		if( _data.p_is_artifact )
		{
			
			// Grade sprite names are one-based: a grade whose enum value is 2 gives "Grade3".
			_grade.spriteName = "Grade" + (int)(_data.p_item_grade + 1);
			_grade.MakePixelPerfect();
			_grade.transform.localScale = new Vector3( 0.35f, 0.35f, 0f );
		}
		else
		{
			_grade.gameObject.SetActive( false );
		}

		_type.spriteName = "ArtifactType_" + _data.p_item_artifact_type;
		fcSingleton<fcUIManager>.Instance.CreateTexture				( _tex, _data._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant );

		string item_name = fcItemManager.GetItemGradeColorString(_data.p_item_grade , _data.p_is_avatar) + _data._name;
		// The default cnt of 0 leaves the name without a count suffix.
		if( 0 != cnt )
			item_name += "(" + fcSingleton<fcGameText>.Instance.GetNumberComma( cnt ) + ")";

		fcSingleton<fcUIManager>.Instance.SetUILabel( this.gameObject, "NameLabel", item_name, false );

		if( _effect != null )
		{
			fcSingleton<fcEffectManager>.Instance.DestroyEffect( _effect );
		}

		// Legend and FiveStar pick the box sprite by whether the item is an avatar, and SixStar
		// always uses the artifact box. Any other grade uses the reward shop's icon and gets no
		// glow effect.
		if( _data.p_item_grade == fcE_ITEM_GRADE.Legend )
		{
			if (_data.p_is_avatar) 
			{
				_box.spriteName = "CostumeGold";
				_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect( fcE_EFFECT_TYPE.ShopArtifactGameble_4, this.gameObject, 120 );
			}
			else
			{
				_box.spriteName = "ArtifactBox1";
				_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect( fcE_EFFECT_TYPE.ShopArtifactGameble_4, this.gameObject, 120 );
			}
		}
		else if( _data.p_item_grade == fcE_ITEM_GRADE.FiveStar )
		{
			if (_data.p_is_avatar) 
			{
				_box.spriteName = "CostumeGold";
				_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect( fcE_EFFECT_TYPE.ShopAvartaGameble_5, this.gameObject, 120 );
			} 
			else
			{
				_box.spriteName = "ArtifactBox1";
				_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect( fcE_EFFECT_TYPE.ShopArtifactGameble_5, this.gameObject, 120 );
			}
		}
		else if( _data.p_item_grade == fcE_ITEM_GRADE.SixStar )
		{
			_box.spriteName = "ArtifactBox1";
			_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect( fcE_EFFECT_TYPE.ShopArtifactGameble_6, this.gameObject, 120 );
		}
		else
		{
			_box.spriteName = fcSingleton<fcUIManager>.Instance.p_shop_ui.p_reward_shop_data._icon;
		}

		Vector3 dd;
		dd                   = new Vector3();

		// MakePixelPerfect resizes the sprite to its new image; the scale read here is written
		// back afterwards, so the box keeps its laid-out scale.
		dd					 = _box.transform.localScale;

		_box.MakePixelPerfect();

		_box.transform.localScale = dd;


		// The reward icon stays hidden until OpenBox shows it.
		_go_reward.SetActive( false );

	}

	public void OpenBox()
	{
		if( _is_open )
			return;

		// Set first, so any later call, including one made during CheckAllOpen, returns at the
		// guard above.
		_is_open = true;

		if( _effect != null )
		{
			fcSingleton<fcEffectManager>.Instance.DestroyEffect( _effect );
		}


		if( _ani != null )
		{
			_ani.Play( "ArtifactIcon_Ani" );
		}

		if (_data.p_is_avatar) 
		{
			fcSingleton<fcEffectManager>.Instance.CreateUIEffect( fcE_EFFECT_TYPE.ShopAvartaGameble_open, this.gameObject, 100 );
		}
		else
		{
			fcSingleton<fcEffectManager>.Instance.CreateUIEffect( fcE_EFFECT_TYPE.ShopArtifactGameble_open, this.gameObject, 100 );
		}

		_go_reward.SetActive( true );
		_box.gameObject.SetActive( false );

		// The multi-artifact view is optional here; a box shown outside it still opens without
		// notifying anything.
		if( fcSingleton<fcUIManager>.Instance.p_shop_ui.p_multi_artifact != null		)
			fcSingleton<fcUIManager>.Instance.p_shop_ui.p_multi_artifact.CheckAllOpen();

		// The lasting opened effect depends on grade: avatars get one for Legend and FiveStar,
		// artifacts also get one for SixStar, and other grades get none.
		if (_data.p_is_avatar) 
		{
			if( _data.p_item_grade == fcE_ITEM_GRADE.Legend )
			{
				_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect( fcE_EFFECT_TYPE.ShopArtifactGameble_Open_4, this.gameObject, 120 );
			}
			else if( _data.p_item_grade == fcE_ITEM_GRADE.FiveStar )
			{
				_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect( fcE_EFFECT_TYPE.ShopAvartaGameble_Open_5, this.gameObject, 120 );

			}
		}
		else
		{
			if( _data.p_item_grade == fcE_ITEM_GRADE.Legend )
			{
				_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect( fcE_EFFECT_TYPE.ShopArtifactGameble_Open_4, this.gameObject, 120 );
			}
			else if( _data.p_item_grade == fcE_ITEM_GRADE.FiveStar )
			{
				_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect( fcE_EFFECT_TYPE.ShopArtifactGameble_Open_5, this.gameObject, 120 );

			}
			else if( _data.p_item_grade == fcE_ITEM_GRADE.SixStar )
			{
				_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect( fcE_EFFECT_TYPE.ShopArtifactGameble_Open_6, this.gameObject, 120 );
			}

		}
	}
}
