/*
 * Shows short timed notices together in one label. AddMessage wraps each message in a colour tag
 * and adds it with its lifetime in seconds. Update counts every line down and rebuilds the label
 * only when a line expires.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Short notice lines (G_NotifyMessage, prefab "UIG_Notify"): each line stays for its seconds; the
/// current lines show in "Message_Label", newest last.
/// </summary>
public class fcUIG_Notify : fcUIGlobal
{
	class Line
	{
		public string text;
		public float time;
	}

	List<Line> _lines = new List<Line>();

	public void AddMessage(string msg, Color color, float sec = 3f, int offset = 0)
	{
		Line line = new Line();
		// The colour becomes a [rrggbb] tag closed by [-]. Red (1, 0, 0) gives "[ff0000]" before
		// the message and "[-]" after it.
		line.text = "[" + _Hex(color.r) + _Hex(color.g) + _Hex(color.b) + "]" + msg + "[-]";
		line.time = sec;
		_lines.Add(line);
		gameObject.SetActive(true);
		_UpdateLabel();
	}

	static string _Hex(float value)
	{
		// Each channel is clamped to 0..1, scaled to 0..255 and written as two lowercase hex
		// digits; 0.5 gives 128, written "80".
		return Mathf.RoundToInt(Mathf.Clamp01(value) * 255f).ToString("x2");
	}

	public void Clear()
	{
		_lines.Clear();
		_UpdateLabel();
	}

	void _UpdateLabel()
	{
		List<string> texts = new List<string>();
		foreach (Line line in _lines)
		{
			texts.Add(line.text);
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Message_Label", string.Join("\n", texts.ToArray()), false);
	}

	void Update()
	{
		if (_lines.Count == 0)
		{
			return;
		}
		foreach (Line line in _lines)
		{
			line.time -= Time.deltaTime;
		}
		// All expired lines are removed in one pass. The label is rebuilt only if any were
		// removed, not on every frame.
		if (_lines.RemoveAll(line => line.time <= 0f) > 0)
		{
			_UpdateLabel();
		}
	}
}
