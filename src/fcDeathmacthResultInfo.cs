/// <summary>
/// The end of a death match: the new rating, the rating change and each team's remaining HP.
/// </summary>
public class fcDeathmacthResultInfo
{
	public int _new_rating;
	public int _add_rating;
	public int _red_hp;
	public int _blue_hp;
}
