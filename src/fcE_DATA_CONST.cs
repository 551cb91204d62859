/*
 * Shared integer constants: a sector count, stage base numbers for several content modes spaced
 * 100 apart, set-option item and option counts, and skill grade and deck size values.
 */
using UnityEngine;


public class fcE_DATA_CONST
{
    public const int MISSION_SECTOR_COUNT = 9;

    public const int RAID_STAGE = 100;
    public const int WORLDBOSS_STAGE = 200;
    public const int DAILYDUNGEON_STAGE = 300;
    public const int BATTLE_ZONE_STAGE = 400;
	public const int ENDLESS_DUNEON_STAGE = 500;
    public const int GUILD_DUNGEON_STAGE = 600;

    public const int SET_OPTION_ITEM_COUNT = 5;
    public const int SET_OPTION_OPTION_COUNT = 4;

    public const int DAMAGE_RATE_UP_SKILL_GRADE = 5;    // 데미지 증가율에서 사용되는 skill grade

    public const int SKILL_TRANCENDENCE_GRADE = 6;      // 초월 스킬 그레이드

    public const int DECK_SKILL_COUNT = 9;              // 덱 스킬 갯수
}
