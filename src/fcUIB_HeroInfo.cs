/*
 * Shows the player hero's HP and MP bars, level text and a class-specific background. Awake picks
 * the background sprite, and SetData fills the values, level and bar colors. UpdateValues and
 * UpdateLevel can be called on their own for later changes.
 */
using UnityEngine;

public class fcUIB_HeroInfo : MonoBehaviour
{
	UIProgressBar _hp;
	UIProgressBar _mp;
	
	UILabel _level;
	
	UISprite _bg;
	


	private void Awake()
	{
		fcGameObject.FindComponent<UIProgressBar>( gameObject, "HP", ref _hp );
		fcGameObject.FindComponent<UIProgressBar>( gameObject, "MP", ref _mp );

		fcGameObject.FindComponent<UILabel>( gameObject, "Level", ref _level );
		
		fcGameObject.FindComponent<UISprite>( gameObject, "BG", ref _bg );

	    if ( null != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character )
		{
			// The sprite name is the character type name plus "HP". Without character data the
			// sprite is left unchanged.
			_bg.spriteName = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type.ToString() + "HP";
		}
	}

	public void SetData()
	{
		UpdateValues();
		UpdateLevel( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level );

		UISprite mp = _mp.foregroundWidget as UISprite;
		if ( mp != null )
		{
            // The MP bar color depends on class: Knight, Ranger and Wizard each get their own
            // color, and any other type stays white.
            Color mp_color = new Color(1, 1, 1);
            if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type == fcE_CHARACTER_TYPE.Knight) { mp_color = new Color(255 / 255f, 90 / 255f, 0); }
            if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type == fcE_CHARACTER_TYPE.Ranger) { mp_color = new Color(255 / 255f, 214 / 255f, 0); }
            if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type == fcE_CHARACTER_TYPE.Wizard) { mp_color = new Color(148 / 255f, 41 / 255f, 242 / 255f); }

            mp.color = mp_color;
        }

		UISprite hp = _hp.foregroundWidget as UISprite;
		if ( hp != null )
		{
			hp.color = new Color( 4f / 255f, 214f / 255f, 0f / 255f );
		}
	}

	public void UpdateValues()
	{
		// The bars take a fraction from 0 to 1; for example, 300 of 400 HP gives 0.75.
		_hp.value = (float)fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_hp / (float)fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_max_hp;
		_mp.value = (float)fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_mana / (float)fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_max_mana;
	}

	public void UpdateLevel( int level )
	{
		_level.text = level.ToString();
	}
}
