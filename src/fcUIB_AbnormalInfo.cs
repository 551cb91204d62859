using UnityEngine;

/// <summary>
/// The panel that explains a status effect: its title and text.
/// </summary>
public class fcUIB_AbnormalInfo : MonoBehaviour
{
	public void Show(bool show, string title, string desc)
	{
		gameObject.SetActive(show);
		if (show)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title", title, false);
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Desc", desc, false);
		}
	}

	public void Clear()
	{
		Show(false, string.Empty, string.Empty);
	}
}
