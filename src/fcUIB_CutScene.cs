using UnityEngine;

/// <summary>
/// The cut-scene overlay: the boss name card and the skip button.
/// </summary>
public class fcUIB_CutScene : MonoBehaviour
{
	public void ShowCutSceneBossUI(string boss_name, bool show)
	{
		GameObject boss = fcGameObject.FindChild(gameObject, "Boss");
		if (boss != null)
		{
			boss.SetActive(show);
			fcSingleton<fcUIManager>.Instance.SetUILabel(boss, "Name", boss_name, false);
		}
	}

	public void ShowCutSceneSkipUI(bool show)
	{
		GameObject skip = fcGameObject.FindChild(gameObject, "Skip");
		if (skip != null)
		{
			skip.SetActive(show);
		}
	}
}
