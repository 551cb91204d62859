using UnityEngine;

/// <summary>
/// Shared message colours: Color values for widgets, "[rrggbb]" codes for NGUI text.
/// </summary>
public static class fcColor
{
	public static Color _color_system_message = new Color(1f, 0.85f, 0.3f);
	public static Color _color_Battle_message = new Color(1f, 0.5f, 0.3f);
	public static Color _GM_message = new Color(0.3f, 1f, 0.6f);
	public static string _system_message = "[ffd94c]";
	public static string _notice = "[4cd9ff]";
	public static string _my_color = "[40ff40]";
	public static string _team_our = "[4c8cff]";
	public static string _team_enemy = "[ff4c4c]";
}
