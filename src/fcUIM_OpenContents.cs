using UnityEngine;

/// <summary>
/// "New contents open" popup (G_OpenContents): shown when the level or the cleared stage/mission has
/// a GT_OpenContents_* text; the text shows in "Contents_Label", "Btn_OK" closes.
/// </summary>
public class fcUIM_OpenContents : fcUIGlobal
{
	const string _btn_ok = "Btn_OK";
	bool _is_init = false;

	public static void AddOpenContentsLevelUp(int level)
	{
		_Show("GT_OpenContents_Level_" + level);
	}

	public static void AddOpenContentsEnableStage(int level, int stage)
	{
		_Show("GT_OpenContents_Stage_" + stage);
	}

	public static void AddOpenContentsEnableMission(int level, int stage, int mission)
	{
		_Show("GT_OpenContents_Mission_" + stage + "_" + mission);
	}

	static void _Show(string key)
	{
		if (fcSingleton<fcGameText>.Instance.IsHasText(key))
		{
			fcSingleton<fcUIManager>.Instance.p_open_contents.Show(fcSingleton<fcGameText>.Instance.GetText(key));
		}
	}

	public void Show(string text)
	{
		if (!_is_init)
		{
			_is_init = true;
			fcUIEventButton.EventClick(gameObject, _btn_ok);
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Contents_Label", text, false);
		gameObject.SetActive(true);
	}

	void Event_Click(string name)
	{
		gameObject.SetActive(false);
	}

	public override bool OnBack()
	{
		if (!gameObject.activeSelf)
		{
			return false;
		}
		gameObject.SetActive(false);
		return true;
	}
}
