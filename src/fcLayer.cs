using UnityEngine;

/// <summary>
/// Layer numbers and masks of the game objects; the UI layers are fcE_UI_LAYER (8, 9).
/// </summary>
public class fcLayer : fcSingleton<fcLayer>
{
	public int p_default { get { return 0; } }
	public int p_character { get { return 10; } }
	public int p_boss { get { return 11; } }
	public int p_back_ground { get { return 12; } }
	public int p_not_picking { get { return 13; } }
	public int p_ui_cut_scene { get { return 14; } }
	public int p_mask_character_all { get { return (1 << p_character) | (1 << p_boss) | (1 << p_not_picking); } }
	public int p_pick_terrain { get { return 1 << 15; } }
	public int p_mask_hide_object { get { return 1 << 16; } }
}
