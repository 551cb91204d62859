using UnityEngine;

/// <summary>
/// The training-zone host's setting panel: the heroes in the zone and the invite button.
/// </summary>
public class fcUIB_PracticeModeSetting : MonoBehaviour
{
	const string _BTN_CLOSE = "Close";

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _BTN_CLOSE);
	}

	public void Show(bool show)
	{
		gameObject.SetActive(show);
		if (show)
		{
			UpdateUI();
		}
	}

	public void UpdateUI()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "HeroCount", fcSingleton<fcTrainingzoneManager>.Instance.p_hero_list.Count.ToString(), false);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Invite", fcSingleton<fcTrainingzoneManager>.Instance.p_is_host);
	}

	void Event_Click(string name)
	{
		if (name == _BTN_CLOSE)
		{
			Show(false);
		}
	}
}
