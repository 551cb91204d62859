/*
 * Holds a point count and an all-point count behind plain get and set properties.
 */
using UnityEngine;

public class fcUIM_PlayerSkill_TitleInfo 
{
	private int		_point;
	private int		_all_point;
	
	public int p_point 		{ get{ return _point;} 		set{ _point = value;}}
	public int p_all_point	{ get{ return _all_point;} 	set{ _all_point = value;}}
}
