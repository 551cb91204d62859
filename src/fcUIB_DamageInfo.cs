/*
 * Payload for fcUIB_DamageUI.SetData.
 */
using UnityEngine;

public class fcUIB_DamageInfo
{
    public fcCharacter target;
    public int damage;
    public fcE_DAMAGE_TYPE eType;
	public bool is_skill;
}
