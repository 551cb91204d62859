/// <summary>
/// Button layouts One, Two and Tree; count comes after them and equals 3.
/// </summary>
public enum Result_Button_Type
{
	One = 0,
	Two,
	Tree,
	count,
}
