/*
 * Holds a kill count and a gold amount for one battle uid.
 */
using UnityEngine;

public class fcBattleZoneScoreInfo{

	public int _battle_uid;
	public int _kill;
	public uint _gold;

}
