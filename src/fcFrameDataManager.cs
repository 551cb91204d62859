using System.Collections.Generic;

/// <summary>
/// Parsed frame data by model name, so each model's XML is read once.
/// </summary>
public class fcFrameDataManager : fcSingleton<fcFrameDataManager>
{
	Dictionary<string, fcFrameCharacter> _frame_character_list = new Dictionary<string, fcFrameCharacter>();

	public fcFrameCharacter GetFrameCharacter(string name)
	{
		fcFrameCharacter frame_character = null;
		_frame_character_list.TryGetValue(name, out frame_character);
		return frame_character;
	}

	public void AddFrameCharacter(string name, fcFrameCharacter frame_character)
	{
		_frame_character_list[name] = frame_character;
	}

	public void Clear()
	{
		_frame_character_list.Clear();
	}
}
