using UnityEngine;

/// <summary>
/// The list of items dropped so far in the battle; p_is_show tells whether it is open.
/// </summary>
public class fcUIB_DropItemInfo : MonoBehaviour
{
	bool _is_show = false;

	public bool p_is_show { get { return _is_show; } }

	public void Show(bool show, bool update = false)
	{
		_is_show = show;
		gameObject.SetActive(show);
		if (show && update)
		{
			fcSingleton<fcUIManager>.Instance.p_battle_ui.DropItemUpdateList();
		}
	}
}
