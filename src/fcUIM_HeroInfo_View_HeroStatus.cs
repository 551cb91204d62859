/*
 * Drives a hero status panel. Awake finds the toggle tween and name label, registers four tooltip
 * buttons, and builds four tooltip strings from localized text. SetHeroCharacter stores a hero and
 * calls UpdateLabel, which fills a title label and a value label for each stat. Each label pair is
 * found by joining "Label_HeroInfo_" or "Label_Value_" with the stat's enum name. A tip button
 * click shows its prebuilt string, and disabling the panel hides and rewinds the tween target.
 */
using UnityEngine;

public class fcUIM_HeroInfo_View_HeroStatus : MonoBehaviour 
{
	/// <summary>
	/// These button object names double as the keys Event_Click compares against, so they must
	/// match the child object names exactly.
	/// </summary>
	private const string _btn_tip_attack = "Btn_Attack_Tip";
	private const string _btn_tip_defense = "Btn_Defense_Tip";
	private const string _btn_tip_resources = "Btn_Resources_Tip";
	private const string _btn_tip_attribute = "Btn_Attribute_Tip";
	private UILabel _label_hero_name = null;
	private UIPlayTween _play_tween = null;
	
	/// <summary>
	/// Stays null until SetHeroCharacter receives a hero, and UpdateLabel returns early while it is
	/// null.
	/// </summary>
	private fcCharacter _hero_character = null;

	/// <summary>
	/// These are filled by ResetUILabel. Each holds one stat entry per line group, built by
	/// _GetTipMassage.
	/// </summary>
	private string _tip_attack		= string.Empty;
	private string _tip_defense		= string.Empty;
	private string _tip_resource	= string.Empty;
	private string _tip_attribute	= string.Empty;
	
	#region [MonoBehaviour 함수]
	private void Awake()
	{
		// IsTweenTagetEnable and ResetTween use _play_tween without a null check, and OnDisable
		// calls them. Btn_Status therefore needs a UIPlayTween with a tween target.
		fcGameObject.FindComponent<UIPlayTween>(this.gameObject, "Btn_Status", ref _play_tween, false);
		
		fcGameObject.FindComponent<UILabel>(this.gameObject, "Label_HeroName", ref _label_hero_name, false);

		// Event_Click later receives a button name and compares it with these same constants to
		// choose which tooltip to show.
		fcUIEventButton.EventClick(this.gameObject, _btn_tip_attack,	fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(this.gameObject, _btn_tip_defense,	fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(this.gameObject, _btn_tip_resources, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(this.gameObject, _btn_tip_attribute, fcE_SOUND_TYPE.Button);

		// The tooltip strings are built here, so they are ready before any tip button can be
		// clicked.
		ResetUILabel();
	}

	// NGUI Label UI 초기화
	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, "Btn_Status", "GT_ITEM_HERO_STATUS", true);

		string str = string.Empty;
		// Each entry gets a trailing newline except the last, so entries follow one another
		// without a blank line and the tooltip has no trailing line break.
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.Attack) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.AttackSpeed) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.CriticalChance) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.CriticalDamage) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.AddDamage) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.BossAddDamage) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.AddHeroDamage) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.DefensePenetration) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.AddBattlezoneDamage);
		_tip_attack = str;

		str = string.Empty;
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.HP) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.Defense) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.NormalEvade) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.DecShortDamage) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.DecLongDamage) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.DecBossDamage) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.DecHeroDamage) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.DecCCAbnormalTime) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.CriticalChanceResistance) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.CriticalDamageResistance) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.DecBattlezoneDamage);
		_tip_defense = str;

		// Each group resets str first, so the order in which the four groups are built does not
		// affect their contents.
		str = string.Empty;
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.PoisonAddDamage) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.BleedingAddDamage) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.BurnAddDamage) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.CurseAddDamage) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.PoisonResistance) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.BleedingResistance) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.BurnResistance) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.CurseResistance);
		_tip_attribute = str;

		str = string.Empty;
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.DecSkillCooltime) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.Mana) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.RecoveryMana) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.DecUseMana) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.PotionDropRate) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.PotionRecoveryHp) + "\n";
		str += _GetTipMassage(fcE_CHARACTER_STAT_TYPE.MoveSpeed);
		_tip_resource = str;
	}
	#endregion

	/// <summary>
	/// The comparison uses plain string equality, so a name matching none of the four constants
	/// shows nothing.
	/// </summary>
	private void Event_Click(string strName)
	{
		if(strName == _btn_tip_attack)
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(_tip_attack, string.Empty);
		else if(strName == _btn_tip_defense)
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(_tip_defense, string.Empty);
		else if(strName == _btn_tip_resources)
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(_tip_resource, string.Empty);
		else if(strName == _btn_tip_attribute)
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(_tip_attribute, string.Empty);
	}

	/// <summary>
	/// Builds one entry in the shared fcGameText buffer, which Reset clears first. The entry is the
	/// stat title in [ffc321] colour, an optional grey maximum, then a newline and the description.
	/// The text keys come from the enum name: Attack reads "GT_ITEM_HERO_STATUS_Attack" and
	/// "GT_GameTip_Attack".
	/// </summary>
	private string _GetTipMassage(fcE_CHARACTER_STAT_TYPE type)
	{
		fcGameText.Reset();
		fcGameText.Append("[ffc321]" + fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_HERO_STATUS_" + type, true) + "[-]");
		// The maximum suffix is added only for stats that GetStatBool flags; other stats show just
		// their title and description.
		if(fcSingleton<fcDataManager>.Instance._other_data.GetStatBool(type))
		{
			// Percent and attribute stats get a "%" after the number. For example, a maximum of 50
			// renders as "(Max 50%)", while other stats render as "(Max 50)".
			if(fcDataManager.IsPercentValue(type) || fcDataManager.IsAttributeStatValue(type))
				fcGameText.Append(" [909090](" + fcSingleton<fcGameText>.Instance.GetText("GT_Max", true) + " {Value}%)[-]");
			else
				fcGameText.Append(" [909090](" + fcSingleton<fcGameText>.Instance.GetText("GT_Max", true) + " {Value})[-]");

			int iValue = fcSingleton<fcDataManager>.Instance._other_data.GetStatMaxValue(type);
			// The placeholder has to be in the buffer before Replace runs, which is why the suffix
			// is appended first.
			fcGameText.Replace("{Value}", iValue.ToString());
		}

		fcGameText.Append("\n");
		fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_GameTip_" + type, true));

		return fcGameText.p_temp_text;
	}

	/// <summary>
	/// Collapsing the tween here means the panel reopens in its initial state.
	/// </summary>
	private void OnDisable()
	{
		ResetTween();
	}

	/// <summary>
	/// 트윈 오브젝트가 활성화되어 있는지 체크.
	/// </summary>
	public bool IsTweenTagetEnable()
	{
		// activeSelf reads the target's own flag, so it can be true even while a parent is
		// inactive.
		return _play_tween.tweenTarget.activeSelf;
	}
	
	/// <summary>
	/// 트윈 초기화.
	/// </summary>
	public void ResetTween()
	{
		if(IsTweenTagetEnable() == false)
			return;

		// Every UITweener on the target is rewound, not only scale tweens, so the next play starts
		// from each tween's beginning.
		_play_tween.tweenTarget.SetActive(false);
		UITweener[] tweenScale = _play_tween.tweenTarget.GetComponents<UITweener>();
		foreach (UITweener tweener in tweenScale)
		{
			tweener.ResetToBeginning();
		}
	}

	// 용사 캐릭터 설정
	public void SetHeroCharacter(fcCharacter hero)
	{
		_hero_character = hero;

		// Passing null clears the stored hero but leaves the labels showing whatever they last
		// displayed.
		if(_hero_character != null)
			UpdateLabel();
	}

	// 용사 캐릭터 데이터 갱신
	public void UpdateLabel()
	{
		if(_hero_character == null)
			return;
		
		// hero name
		if (_label_hero_name)
		{
			// For example, level 12 with name "Knight" gives "[6EA7E1]Lv.12 [FFFFFF]Knight", which
			// shows the level prefix in blue and the name in white.
			_label_hero_name.text = string.Format("[6EA7E1]Lv.{0} [FFFFFF]{1}", 
				_hero_character.p_level, _hero_character.p_name);
		}

		// The last argument is true where the second argument is a text key and false where it is
		// literal text to display.
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Label_HeroInfo_ATTACK_TYPE", "GT_ITEM_HERO_STATUS_ATTACK_TYPE", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Label_HeroInfo_DEFENSE_TYPE", "GT_ITEM_HERO_STATUS_DEFENSE_TYPE", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Label_HeroInfo_RESOURCES_TYPE", "GT_ITEM_HERO_STATUS_RESOURCES_TYPE", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Label_HeroInfo_ATTRIBUTE_TYPE", "GT_ITEM_HERO_STATUS_ATTRIBUTE_TYPE", true);

		// HP and Mana are not passed through SetLabel. Their labels use MAX_ names and read
		// p_max_hp and p_max_mana directly.
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Label_HeroInfo_MAX_HP", "GT_ITEM_HERO_STATUS_HP", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Label_HeroInfo_MAX_MANA", "GT_ITEM_HERO_STATUS_Mana", true);

		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Label_Value_MAX_MANA", _hero_character.p_max_mana.ToString(), false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Label_Value_MAX_HP",  _hero_character.p_max_hp.ToString(), false);

		// The stat groups mirror the tooltip groups, but the order inside a group differs in
		// places; the order here does not affect the result because each stat writes only its own
		// labels.
		SetLabel(fcE_CHARACTER_STAT_TYPE.Attack);
		SetLabel(fcE_CHARACTER_STAT_TYPE.AttackSpeed);
		SetLabel(fcE_CHARACTER_STAT_TYPE.CriticalChance);
		SetLabel(fcE_CHARACTER_STAT_TYPE.CriticalDamage);
		SetLabel(fcE_CHARACTER_STAT_TYPE.AddDamage);
		SetLabel(fcE_CHARACTER_STAT_TYPE.BossAddDamage);
		SetLabel(fcE_CHARACTER_STAT_TYPE.AddHeroDamage);
		SetLabel(fcE_CHARACTER_STAT_TYPE.DefensePenetration);
		SetLabel(fcE_CHARACTER_STAT_TYPE.AddBattlezoneDamage);

		SetLabel(fcE_CHARACTER_STAT_TYPE.Defense);
		SetLabel(fcE_CHARACTER_STAT_TYPE.NormalEvade);
		SetLabel(fcE_CHARACTER_STAT_TYPE.DecShortDamage);
		SetLabel(fcE_CHARACTER_STAT_TYPE.DecLongDamage);
		SetLabel(fcE_CHARACTER_STAT_TYPE.DecCCAbnormalTime);
		SetLabel(fcE_CHARACTER_STAT_TYPE.DecBossDamage);
		SetLabel(fcE_CHARACTER_STAT_TYPE.DecHeroDamage);
		SetLabel(fcE_CHARACTER_STAT_TYPE.CriticalChanceResistance);
		SetLabel(fcE_CHARACTER_STAT_TYPE.CriticalDamageResistance);
		SetLabel(fcE_CHARACTER_STAT_TYPE.DecBattlezoneDamage);
		
		SetLabel(fcE_CHARACTER_STAT_TYPE.DecSkillCooltime);
		SetLabel(fcE_CHARACTER_STAT_TYPE.RecoveryMana);
		SetLabel(fcE_CHARACTER_STAT_TYPE.DecUseMana);
		SetLabel(fcE_CHARACTER_STAT_TYPE.MoveSpeed);
		SetLabel(fcE_CHARACTER_STAT_TYPE.PotionDropRate);
		SetLabel(fcE_CHARACTER_STAT_TYPE.PotionRecoveryHp);

		SetLabel(fcE_CHARACTER_STAT_TYPE.PoisonAddDamage);
		SetLabel(fcE_CHARACTER_STAT_TYPE.BleedingAddDamage);
		SetLabel(fcE_CHARACTER_STAT_TYPE.BurnAddDamage);
		SetLabel(fcE_CHARACTER_STAT_TYPE.CurseAddDamage);
		SetLabel(fcE_CHARACTER_STAT_TYPE.PoisonResistance);
		SetLabel(fcE_CHARACTER_STAT_TYPE.BleedingResistance);
		SetLabel(fcE_CHARACTER_STAT_TYPE.BurnResistance);
		SetLabel(fcE_CHARACTER_STAT_TYPE.CurseResistance);
	}

	/// <summary>
	/// Depends on _hero_character being set, which UpdateLabel, its only caller, ensures. For
	/// Defense, the text for "GT_ITEM_HERO_STATUS_Defense" goes into Label_HeroInfo_Defense, and
	/// the hero's formatted value goes into Label_Value_Defense.
	/// </summary>
	private void SetLabel(fcE_CHARACTER_STAT_TYPE type)
	{
		string strStatType = type.ToString();
		fcSingleton<fcUIManager>.Instance.SetUILabel(
			this.gameObject, "Label_HeroInfo_" + strStatType, "GT_ITEM_HERO_STATUS_" + strStatType, true
			);

		string strValue = _hero_character.GetStatValueString(type);

		fcSingleton<fcUIManager>.Instance.SetUILabel(
			this.gameObject, "Label_Value_" + strStatType, strValue, false
			);
	}
}
