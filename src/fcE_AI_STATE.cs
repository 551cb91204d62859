// AI state of a battle unit; sent by the game server as a byte (CharacterAIInfoData.state).
public enum fcE_AI_STATE
{
	NONE = 0,
	Wait = 1,
	Move = 2,
	SearchMove = 3,
	Attack = 4,
	AttackMove = 5,
	SkillWait = 6,
	SkillAttack = 7,
	SkillAttackMove = 8,
	SkillMove = 9,
	ForceMove = 10,
	Warp = 11,
	Return = 12,
	Dead = 13,
	Spawn = 14,
	StartIdle = 15,
}
