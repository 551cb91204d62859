/*
 * Shows one stamina type in the title bar. SetData stores the type, picks its icon sprite and
 * calls UpdateLabel. UpdateLabel reads the current and maximum stamina for that type and writes
 * "now/max" plus the type's name, and it can be called again later to refresh.
 */
using UnityEngine;

public class fcUIM_TitleBar_StaminaItem : MonoBehaviour {

	private fcE_STAMINA_TYPE _stamina_type;
	private UISprite	_icon;

	public fcE_STAMINA_TYPE p_stamina_type
	{
		get { return _stamina_type; }
	}

	void Awake()
	{
		fcGameObject.FindComponent<UISprite>(gameObject, "Stamina_Icon", ref _icon);
	}

	//==================================================================================================================//
	public void SetData(fcE_STAMINA_TYPE stamina_type)
	{
		_stamina_type = stamina_type;

		// Types with no case here, such as RankingMatch, keep whatever sprite the icon already
		// has.
		switch(_stamina_type)
		{
		case fcE_STAMINA_TYPE.Normal:
			_icon.spriteName = "Icon_06";
			break;
		case fcE_STAMINA_TYPE.Raid:
			_icon.spriteName = "RaidStamina";
			break;
		case fcE_STAMINA_TYPE.BattleZone:
			_icon.spriteName = "PvpStamina";
			break;
		case fcE_STAMINA_TYPE.WorldBoss:
			_icon.spriteName = "WorldBossStamina";
			break;
		case fcE_STAMINA_TYPE.DeathMatch:
			_icon.spriteName = "DeathMatchStamina";
			break;
		case fcE_STAMINA_TYPE.EndlessDungeon:
			_icon.spriteName = "DungeonStamina";
			break;
		case fcE_STAMINA_TYPE.NonePVPZone:
			_icon.spriteName = "PvpStamina2";
			break;
        case fcE_STAMINA_TYPE.GuildMatch:
			_icon.spriteName = "PvpStamina2";
			break;
		}


		UpdateLabel();

	}

	public void UpdateLabel()
	{
		int max = fcSingleton<fcDataManager>.Instance._other_data.GetMissionInfoStaminaMaximum(_stamina_type);
		int now = 0;
		// Enum values up to 8 index m_stamina directly. WorldBoss and DeathMatch read fixed slots
		// of m_daily_stamina, and any other type shows 0.
		if((int)_stamina_type <= 8)
			now = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)_stamina_type];
		else if(_stamina_type == fcE_STAMINA_TYPE.WorldBoss)
			now = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[0];
		else if(_stamina_type == fcE_STAMINA_TYPE.DeathMatch)
			now = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[6];

		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Stamina_Label", now + "/" + max);
		// The name key is "GT_" plus the enum name, e.g. Raid looks up GT_Raid.
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Type_Label", fcSingleton<fcGameText>.Instance.GetText("GT_" + _stamina_type.ToString()));
	}
}
