/// <summary>
/// An animation whose frame resources are to be loaded, from key index _frame_index on.
/// </summary>
public class fcFramePreloadInfo
{
	public string _ani_name;
	public int _frame_index;

	public fcFramePreloadInfo(string ani_name, int frame_index)
	{
		_ani_name = ani_name;
		_frame_index = frame_index;
	}
}
