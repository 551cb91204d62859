using UnityEngine;

/// <summary>
/// A playing background sound and its fade (fade_in, over time seconds).
/// </summary>
public class fcSoundInfo
{
	public string m_strName = string.Empty;
	public AudioSource m_BGSound = null;
	public bool fade_in = false;
	public float time = 0.0f;

	public fcSoundInfo(string name, AudioSource source)
	{
		m_strName = name;
		m_BGSound = source;
	}
}
