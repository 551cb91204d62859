using System.Collections.Generic;

/// <summary>
/// The frame data of a character model: one track per animation (track name = animation name)
/// with its attack moments, effects and sounds.
/// </summary>
public class fcFrameCharacter : fcFrameRoot
{
	public void CollectFrameSort()
	{
		foreach (fcFrameEdit edit in p_list_child)
		{
			edit.Sort();
		}
	}

	public List<fcFrameAttack> GetFrameAttack(string ani_name)
	{
		List<fcFrameAttack> result = new List<fcFrameAttack>();
		fcFrameEdit edit = GetChild(ani_name);
		if (edit != null)
		{
			for (int i = 0; i < edit.Count; ++i)
			{
				fcFrameAttack attack = edit[i] as fcFrameAttack;
				if (attack != null)
				{
					result.Add(attack);
				}
			}
		}
		return result;
	}

	// The resources of the listed animations only.
	public List<string> GetPreloadList(List<fcFramePreloadInfo> preload_list)
	{
		List<string> result = new List<string>();
		foreach (fcFramePreloadInfo info in preload_list)
		{
			fcFrameEdit edit = GetChild(info._ani_name);
			if (edit != null)
			{
				_AddPreload(edit, info._frame_index, result);
			}
		}
		return result;
	}

	public List<string> GetPreloadListAll()
	{
		List<string> result = new List<string>();
		foreach (fcFrameEdit edit in p_list_child)
		{
			_AddPreload(edit, 0, result);
		}
		return result;
	}

	static void _AddPreload(fcFrameEdit edit, int start_index, List<string> result)
	{
		for (int i = start_index; i < edit.Count; ++i)
		{
			foreach (string name in ((fcFrameBase)edit[i]).GetPreloadList())
			{
				if (!result.Contains(name))
				{
					result.Add(name);
				}
			}
		}
	}

	// The keys are read-only, so a copy shares them and gets its own track list.
	public object Clone()
	{
		fcFrameCharacter clone = new fcFrameCharacter();
		clone.p_list_child.AddRange(p_list_child);
		return clone;
	}
}
