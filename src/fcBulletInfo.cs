/// <summary>
/// The projectile an attack frame fires: its effect prefab.
/// </summary>
public class fcBulletInfo
{
	public string _effect_name = string.Empty;
}
