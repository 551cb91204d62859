/*
 * Names two dialog modes: web view dialog and fast-app-switch sharing.
 */
namespace NativeDialogModes
{
	public enum eModes
	{
		WEBVIEW_DIALOG_MODE,
		FAST_APP_SWITCH_SHARE_DIALOG,
    }
}
