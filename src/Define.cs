/// <summary>
/// Client constants.
/// </summary>
public static class Define
{
	/// <summary>
	/// Material slots of an alchemy recipe (Material_Slot_0 to _4).
	/// </summary>
	public const int DEFINE_MATERIAL_COUNT = 5;
}
