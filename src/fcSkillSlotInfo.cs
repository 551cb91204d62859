/*
 * Links a skill key to the index of its slot.
 */
using UnityEngine;

public class fcSkillSlotInfo {
	public int _skill_key;
	public int _slot_index;
}
