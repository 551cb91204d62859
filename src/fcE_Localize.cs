// Text keys of the guild screens, read through ToString().
public enum fcE_Localize
{
	GT_Guild_GuildInfo,
	GT_Guild_GuildSkill,
	GT_Guild_GuildRank,
	GT_Guild_Search,
	GT_Guild_GradeChange,
	GT_Guild_MEMBER,
	GT_Guild_STAFF,
	GT_Guild_MASTER,
	GT_Guild_ChangeMaster,
	GT_Guild_Message_6,
	GT_Guild_Message_7,
	GT_Guild_Message_8,
	GT_Guild_IconChoice,
	GT_Guild_IconChange,
	GT_Guild_Icon_Random,
	GT_Guild_Error_Message_5,
	GT_Select,
	GT_Reset,
	GT_Next,
	GT_Save,
}
