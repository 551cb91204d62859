/// <summary>
/// A corner marker of the minimap area.
/// </summary>
public class fcMapInfoMiniMapSize : fcMapInfoBase
{
}
