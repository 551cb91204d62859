// Skill button layout of the battle UI; the name forms the prefab "UIB_BattleUI_<name>".
public enum fcE_BATTLE_UI_TYPE
{
	Right = 0,
	Left = 1,
	Bottom = 2,
}
