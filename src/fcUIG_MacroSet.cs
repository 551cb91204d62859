/*
 * Edits the seven chat macros in inputs Input_1 to Input_7. Show fills the inputs from the user
 * config's macro list. Save rebuilds that list from the non-empty inputs, and Reset restores the
 * defaults and refills. After Save or Reset the chat's macro items are cleared so they match the
 * saved list.
 */
using UnityEngine;

/// <summary>
/// Macro chat editor (prefab "MacroSet"): the seven macro lines, saved to the user config or reset to the defaults.
/// </summary>
public class fcUIG_MacroSet : MonoBehaviour
{
	const int _max_macro = 7;
	const string _btn_save = "Btn_Save";
	const string _btn_reset = "Btn_Reset";
	const string _btn_close = "Btn_Close";

	UIInput[] _inputs = new UIInput[_max_macro];

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_save, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_reset, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_close, fcE_SOUND_TYPE.Button);
		for (int i = 0; i < _max_macro; ++i)
		{
			// Input names are 1-based: index 0 is Input_1 and index 6 is Input_7.
			fcGameObject.FindComponent<UIInput>(gameObject, "Input_" + (i + 1), ref _inputs[i]);
		}
	}

	void Event_Click(string strName)
	{
		if (strName == _btn_save)
		{
			fcUserConfig config = fcSingleton<fcUserConfig>.Instance;
			// The list is rebuilt from scratch, and empty inputs are skipped. With only Input_1
			// and Input_3 filled, two macros are saved and the next show puts them in Input_1 and
			// Input_2.
			config.p_macro_list.Clear();
			foreach (UIInput input in _inputs)
			{
				if (!string.IsNullOrEmpty(input.value))
				{
					config.p_macro_list.Add(input.value);
				}
			}
			config.SaveMacro();
			// The chat's macro items are cleared after each save or reset so it doesn't keep the
			// old entries.
			fcSingleton<fcUIManager>.Instance.p_chat.ClearMacroItem();
			Show(false);
		}
		else if (strName == _btn_reset)
		{
			fcSingleton<fcUserConfig>.Instance.ResetMacro();
			fcSingleton<fcUIManager>.Instance.p_chat.ClearMacroItem();
			// After a reset the panel stays open with the default macros filled in.
			_Fill();
		}
		else if (strName == _btn_close)
		{
			Show(false);
		}
	}

	public void Show(bool show)
	{
		gameObject.SetActive(show);
		if (show)
		{
			_Fill();
		}
	}

	void _Fill()
	{
		for (int i = 0; i < _max_macro; ++i)
		{
			// Inputs past the end of the macro list are cleared, so no old text stays in them.
			_inputs[i].value = i < fcSingleton<fcUserConfig>.Instance.p_macro_list.Count ? fcSingleton<fcUserConfig>.Instance.p_macro_list[i] : string.Empty;
		}
	}
}
