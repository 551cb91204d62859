/*
 * Asks for a line of text. ShowMessage finds the input and wires the buttons on the first call
 * only, clears the entry and sets the message. Event_Click hides the box and hands the entered
 * text to the callback only on OK.
 */
using UnityEngine;

/// <summary>
/// Text-entry box (G_InputBox): message in "Message_Label", entry in the UIInput "Input"; OK passes
/// the entered text to the callback, Cancel just closes.
/// </summary>
public class fcUIG_InputBox : fcUIGlobal
{
	const string _btn_ok = "Btn_OK";
	const string _btn_cancel = "Btn_Cancel";
	Callback_string _call = null;
	UIInput _input = null;

	public bool p_is_show { get { return gameObject.activeSelf; } }

	public void ShowMessage(string msg, fcE_MESSAGE_BOX_TYPE type, Callback_string call)
	{
		// _input being null is the first-call test: the input lookup and the button setup happen
		// together once.
		if (_input == null)
		{
			fcGameObject.FindComponent<UIInput>(gameObject, "Input", ref _input);
			fcUIEventButton.EventClick(gameObject, _btn_ok);
			fcUIEventButton.EventClick(gameObject, _btn_cancel);
			fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_ok, "GT_OK");
			fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_cancel, "GT_Cancel");
		}
		_call = call;
		// Each show starts from an empty entry, so an earlier answer doesn't carry over.
		_input.value = string.Empty;
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Message_Label", msg, false);
		// Only Cancel's visibility depends on the type; the OK button is never toggled here.
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_cancel, type == fcE_MESSAGE_BOX_TYPE.OK_CANCEL || type == fcE_MESSAGE_BOX_TYPE.CANCEL);
		gameObject.SetActive(true);
	}

	public void ShowMessageFromGameText(string key, fcE_MESSAGE_BOX_TYPE type, Callback_string call)
	{
		ShowMessage(fcSingleton<fcGameText>.Instance.GetText(key), type, call);
	}

	void Event_Click(string name)
	{
		Callback_string call = _call;
		// The callback is cleared before it runs, so it may reopen the box with a new callback.
		_call = null;
		gameObject.SetActive(false);
		if (name == _btn_ok && call != null)
		{
			call(_input.value);
		}
	}

	public override bool OnBack()
	{
		if (!p_is_show)
		{
			return false;
		}
		// Back acts as Cancel: the box closes and the callback is dropped without being called.
		Event_Click(_btn_cancel);
		return true;
	}
}
