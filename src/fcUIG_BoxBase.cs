/*
 * Shows a modal message with OK and/or Cancel buttons and reports which one closed it. ShowMessage
 * wires the buttons once, stores the box type and callback, and sets which buttons are visible. A
 * button click or the back key goes through _Confirm, which clears the stored callback before
 * calling it. Close drops the callback without calling it.
 */
using UnityEngine;

/// <summary>
/// Global message box (G_MessageBox): text in "Message_Label", buttons "Btn_OK" / "Btn_Cancel" shown
/// by fcE_MESSAGE_BOX_TYPE; the callback gets the button pressed.
/// </summary>
public class fcUIG_BoxBase : fcUIGlobal
{
	protected const string _btn_ok = "Btn_OK";
	protected const string _btn_cancel = "Btn_Cancel";
	protected fcE_MESSAGE_BOX_TYPE _type = fcE_MESSAGE_BOX_TYPE.OK;
	protected Callback_1 _call = null;
	/// <summary>
	/// Guards _Init so the click handlers and button labels are set up once, on the first
	/// ShowMessage.
	/// </summary>
	bool _is_init = false;

	public bool p_is_show { get { return gameObject.activeSelf; } }

	protected void _Init()
	{
		if (_is_init)
		{
			return;
		}
		_is_init = true;
		fcUIEventButton.EventClick(gameObject, _btn_ok);
		fcUIEventButton.EventClick(gameObject, _btn_cancel);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_ok, "GT_OK");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_cancel, "GT_Cancel");
	}

	public virtual void ShowMessage(string msg, fcE_MESSAGE_BOX_TYPE type = fcE_MESSAGE_BOX_TYPE.OK, Callback_1 call = null)
	{
		_Init();
		_type = type;
		_call = call;
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Message_Label", msg, false);
		// OK shows for OK and OK_CANCEL; Cancel shows for CANCEL and OK_CANCEL. So with CANCEL
		// only the Cancel button is visible.
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_ok, type == fcE_MESSAGE_BOX_TYPE.OK || type == fcE_MESSAGE_BOX_TYPE.OK_CANCEL);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_cancel, type == fcE_MESSAGE_BOX_TYPE.CANCEL || type == fcE_MESSAGE_BOX_TYPE.OK_CANCEL);
		gameObject.SetActive(true);
	}

	public void ShowMessageFromGameText(string key, fcE_MESSAGE_BOX_TYPE type = fcE_MESSAGE_BOX_TYPE.OK, Callback_1 call = null)
	{
		ShowMessage(fcSingleton<fcGameText>.Instance.GetText(key), type, call);
	}

	public string GetAddTryMessage(string msg, bool add_try)
	{
		// With add_try, the retry text goes on a new line under msg, e.g. "Failed" becomes
		// "Failed\n" plus the GT_Please_Retry text.
		return add_try ? msg + "\n" + fcSingleton<fcGameText>.Instance.GetText("GT_Please_Retry") : msg;
	}

	public void Close()
	{
		// Clearing the callback first means a box closed here never reports a result later.
		_call = null;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Closes the box and then calls back, so the callback may open the box again.
	/// </summary>
	protected void _Confirm(fcE_MESSAGE_BOX_CONFIRM_TYPE result)
	{
		Callback_1 call = _call;
		Close();
		if (call != null)
		{
			call(result);
		}
	}

	protected void Event_Click(string name)
	{
		// Any name other than Btn_OK counts as CANCEL.
		_Confirm(name == _btn_ok ? fcE_MESSAGE_BOX_CONFIRM_TYPE.OK : fcE_MESSAGE_BOX_CONFIRM_TYPE.CANCEL);
	}

	public override bool OnBack()
	{
		if (!p_is_show)
		{
			return false;
		}
		// An OK-only box swallows the back key but stays open. Every other type closes with
		// CANCEL.
		if (_type != fcE_MESSAGE_BOX_TYPE.OK)
		{
			_Confirm(fcE_MESSAGE_BOX_CONFIRM_TYPE.CANCEL);
		}
		return true;
	}
}
