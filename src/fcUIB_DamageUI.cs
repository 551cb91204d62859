/*
 * A floating label over a character for one damage, heal, mana or gold event. SetData picks its
 * text and colour from the damage type, plays the animator clip and schedules DestroyDamage for
 * one second later. UpdateUI places it 1.5 units above the target in screen space, plus an extra
 * offset. DestroyDamage hides the label and returns its index to the battle UI's damage manager,
 * and Clear drops the target.
 */
using System;

using UnityEngine;

public class fcUIB_DamageUI : fcUIInstant
{
	public fcCharacter _target = null;

    /// <summary>
    /// Colours per damage kind. Mana reuses the invincible cyan.
    /// </summary>
    static Color _DAMAGE = Color.white;
    static Color _TAKE_DAMAGE = Color.red;
    static Color _HEAL = Color.green;
    static Color _GOLD = new Color(254f / 255f, 182f / 255f, 0f);
    static Color _CRITICAL = new Color(1f, 1f, 0f);
    static Color _INVINCIBLE = new Color(0f, 1f, 1f);
    static Color _POISON = new Color(158f / 255f, 207 / 255f, 71 / 255f);
    static Color _BLEEDING = new Color(1f, 93f / 255f, 93 / 255f);
    static Color _BURN = new Color(1f, 165f / 255f, 60 / 255f);
    static Color _CURSE = new Color(196 / 255f, 112 / 255f, 1f);

    UILabel _Damage;	
	UISprite _sprite;
    /// <summary>
    /// An offset added after projecting to the screen. Gold resets it to zero, and overlapping
    /// labels get a random x between -50 and 50.
    /// </summary>
    Vector3 _add_pos = Vector3.zero;
    void Awake()
    {
        fcGameObject.FindComponent(gameObject, "Damage", ref _Damage);
		fcGameObject.FindComponent(gameObject, "Sprite", ref _sprite);
	}

	public override void SetData(object data)
	{
		fcUIB_DamageInfo info = data as fcUIB_DamageInfo;

        // A hidden target shows nothing, and the instance is released at once.
        if (info.target.IsAbnormalState(fcE_ABNORMAL_TYPE.Hide))
        {
            DestroyDamage();
            return;
        }       

        gameObject.SetActive(true);
		_target = info.target;

		_Damage.effectStyle = UILabel.Effect.Outline;
		_Damage.effectColor = Color.black;
        Animator animator = gameObject.GetComponentInChildren<Animator>();

        // Only when an animator exists are the gold sprite hidden, the clip played and the
        // one-second release scheduled.
        if (animator != null)
        {
            _sprite.gameObject.SetActive(false);

            if (info.eType == fcE_DAMAGE_TYPE.Gold)
            {
                animator.Play("GoldUI_Ani");
                _add_pos.x = _add_pos.y = 0;
            }
            else
            {
                animator.Play("DamageUI_Ani");                
                if (fcSingleton<fcUIManager>.Instance.p_battle_ui.p_damageUIMgr.IsOverayUI(_target))
                {
                    _add_pos.x = UnityEngine.Random.Range(-50f, 50f);
                    _add_pos.y = 0;                    
                }
            }           

            Invoke("DestroyDamage", 1.0f);
        }


        switch (info.eType)
        {
            case fcE_DAMAGE_TYPE.Normal:
                {
                    // Normal damage on the player's own hero is red; on anyone else it is white.
                    if (_target.p_battle_uid == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid)
                    {
                        _Damage.color = _TAKE_DAMAGE;
                    }
                    else
                    {
                        _Damage.color = _DAMAGE;
                    }

                    _Damage.text = info.damage.ToString();
                    break;
                }
            case fcE_DAMAGE_TYPE.Critical:
                {
                    _Damage.effectStyle = UILabel.Effect.Outline;
                    // Critical and damage-over-time types put the localized label on its own line
                    // above the number.
                    _Damage.text = fcSingleton<fcGameText>.Instance.GetText("GT_Critical") + "\n" + info.damage.ToString();
                    _Damage.color = _CRITICAL;
                    break;
                }
            case fcE_DAMAGE_TYPE.Miss:
                {
                    _Damage.text = fcSingleton<fcGameText>.Instance.GetText("GT_Miss");
                    _Damage.color = _DAMAGE;
                    break;
                }
            case fcE_DAMAGE_TYPE.Invincible:
                {
                    _Damage.text = fcSingleton<fcGameText>.Instance.GetText("GT_Invincible");
                    _Damage.color = _INVINCIBLE;
                    break;
                }
            case fcE_DAMAGE_TYPE.SkillInvincible:
                {
                    _Damage.text = fcSingleton<fcGameText>.Instance.GetText("GT_SkillInvincible");
                    _Damage.color = _INVINCIBLE;
                    break;
                }
            case fcE_DAMAGE_TYPE.Poison:
                {
                    _Damage.text = fcSingleton<fcGameText>.Instance.GetText("GT_Poison") + "\n" + info.damage.ToString();
                    _Damage.color = _POISON;
                    break;
                }
            case fcE_DAMAGE_TYPE.Bleeding:
                {
                    _Damage.text = fcSingleton<fcGameText>.Instance.GetText("GT_Bleeding") + "\n" + info.damage.ToString();
                    _Damage.color = _BLEEDING;
                    break;
                }
            case fcE_DAMAGE_TYPE.Burn:
                {
                    _Damage.text = fcSingleton<fcGameText>.Instance.GetText("GT_Burn") + "\n" + info.damage.ToString();
                    _Damage.color = _BURN;
                    break;
                }
            case fcE_DAMAGE_TYPE.Curse:
                {
                    _Damage.text = fcSingleton<fcGameText>.Instance.GetText("GT_Curse") + "\n" + info.damage.ToString();
                    _Damage.color = _CURSE;
                    break;
                }
            case fcE_DAMAGE_TYPE.Immunity:
                {
                    _Damage.text = fcSingleton<fcGameText>.Instance.GetText("GT_Immunity");
                    _Damage.color = _DAMAGE;
                    break;
                }
            case fcE_DAMAGE_TYPE.PlusHp:
                {
                    _Damage.color = _HEAL;
                    _Damage.text = info.damage.ToString();
                    break;
                }
            case fcE_DAMAGE_TYPE.PlusMana:
                {
                    _Damage.color = _INVINCIBLE;
                    _Damage.text = info.damage.ToString();
                    break;
                }
            case fcE_DAMAGE_TYPE.Gold:
                {
                    _Damage.color = _GOLD;
                    _Damage.text = string.Empty;
                    // Positive gold gets a "+" prefix, while zero or a negative amount shows the
                    // plain number.
                    if (info.damage > 0)
                        _Damage.text = "+";

                    _Damage.text += info.damage.ToString();
                    _sprite.gameObject.SetActive(true);
                    // The coin sprite moves left by half the printed width, so a 60-pixel label
                    // puts it at x = -30.
                    _sprite.gameObject.transform.localPosition = new Vector3(-(_Damage.printedSize.x * 0.5f), 0, 0);
                    break;
                }
        }

        // Places the label at once for the new target.
        UpdateUI();
	}

	public override void UpdateUI()
	{
        if (_target == null)
            return;
		// 1.5 units above the target, converted to screen coordinates by GetWP2SP.
		Vector3 pos = new Vector3(_target.p_Position.x, _target.p_Position.y + 1.5f, _target.p_Position.z);
		transform.position = fcSingleton<fcUIManager>.Instance.GetWP2SP(pos);
        transform.localPosition += _add_pos;
	}

    public void DestroyDamage()
    {
        gameObject.SetActive(false);

        fcSingleton<fcUIManager>.Instance.p_battle_ui.p_damageUIMgr.Delete(p_index);       
    }

	public override void Clear()
	{
		_target = null;
	}
}
