/*
 * Help popup that fills a title and a text label and shows itself; it hides again on a tap of its
 * background or on the back key, and OnBack reports whether it closed anything.
 */
using UnityEngine;

/// <summary>
/// Help text popup (G_Tooltip): "Title_Label" and "Tooltip_Label"; a tap on "BG" closes it.
/// </summary>
public class fcUIG_Tooltip : fcUIGlobal
{
	const string _btn_bg = "BG";
	bool _is_init = false;

	public void ShowToolTip(string text, string title = "")
	{
		// The background tap is registered once, on the first show, so showing the popup again
		// does not register it again.
		if (!_is_init)
		{
			_is_init = true;
			fcUIEventButton.EventClick(gameObject, _btn_bg);
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", title, false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Tooltip_Label", text, false);
		gameObject.SetActive(true);
	}

	public void ShowToolTipFromGameText(string key)
	{
		ShowToolTip(fcSingleton<fcGameText>.Instance.GetText(key));
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	void Event_Click(string name)
	{
		Close();
	}

	public override bool OnBack()
	{
		if (!gameObject.activeSelf)
		{
			return false;
		}
		Close();
		return true;
	}
}
