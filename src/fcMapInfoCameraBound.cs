/// <summary>
/// A corner marker of the area the camera may show.
/// </summary>
public class fcMapInfoCameraBound : fcMapInfoBase
{
}
