/// <summary>
/// Holds five public integer fields bundled into one plain object.
/// </summary>
public class fcIntParams
{
	public int _param1;

	public int _param2;

	public int _param3;

	public int _param4;

	public int _param5;
}
