/*
 * Shows a panel listing upcoming raids. Show(true) activates the panel, plays its tween forward
 * and rebuilds the scroll view from the player's current raid index. Show(false) plays the tween
 * in reverse and deactivates the panel only when the tween finishes. In both cases the stage UI's
 * hero effect is set to the opposite of the panel's visibility.
 */
using UnityEngine;

public class fcUIM_Raid_Info : MonoBehaviour
{
	fcUITween _tw;

	fcUIM_Raid_Info_ScrollView _sv;

	void Awake()
	{
		fcGameObject.FindComponent<fcUITween>(gameObject, "UI", ref _tw, true);
		fcGameObject.FindComponent<fcUIM_Raid_Info_ScrollView>(gameObject, "ScrollView", ref _sv);
	}

	public bool OnBack()
	{
		if (gameObject.activeSelf == true)
		{
			Show(false);
			return true;
		}
		return false;
	}

	public void Show(bool show)
	{
		if (show == true)
		{
			gameObject.SetActive(true);
			_tw.Forward();
			SetData(fcSingleton<fcPlayerInfo>.Instance.p_raid_index);
		}
		else
		{
			// The deactivation runs in the reverse tween's completion callback, so the panel stays
			// visible while it animates out.
			_tw.Reverse(delegate()	{
				gameObject.SetActive(false);
			});
		}

		if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null)
		{
			fcSingleton<fcUIManager>.Instance.p_stage_ui.ShowHeroEffect(!show);
		}
	}

	private void SetData(int index)
	{
		_sv.DeleteItemAll();

		_sv.Init(index);
	}
}
