/// <summary>
/// The effect and icon shown for one abnormal type when the abnormal data names none.
/// </summary>
public class fcAbnormalEffctInfo
{
	public string buff_effect = string.Empty;
	public fcEffectMarker.eMarkingPosition pos = fcEffectMarker.eMarkingPosition.Top;
	public string icon = string.Empty;
}
