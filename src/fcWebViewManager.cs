using UnityEngine;

/// <summary>
/// In-game web view (notices, events, CS, FAQ, terms). No browser is shipped: the view keeps the URL
/// it was given, and a shown view closes on the next frame and calls its close callback.
/// </summary>
public class fcWebViewManager : fcSingleton<fcWebViewManager>
{
	/// <summary>
	/// Key prefix (plus the event number) of the one-day hide; the value is an end time in DateTime ticks.
	/// </summary>
	public const string ONE_DAY_KEY_NAME = "WebView_OneDay_";

	public long _event_no = 0;

	private bool _is_create = false;
	private bool _is_show = false;
	private int _show_frame = 0;
	private string _url = string.Empty;
	private Callback _close_callback = null;

	public string p_url
	{
		get { return _url; }
	}

	public void ShowFullWebView(string url, Callback close_callback = null, bool one_day = false)
	{
		if (IsCreate() == false)
			CreateWebView(0, 0, 0, 0);

		_close_callback = close_callback;
		LoadURL(url);
		ShowView(true);
	}

	public void CreateWebView(int left, int top, int right, int bottom)
	{
		_is_create = true;
	}

	public bool IsCreate()
	{
		return _is_create;
	}

	public void LoadURL(string url)
	{
		_url = url;
		Debug.Log("WebView " + url);
	}

	public void ShowView(bool show)
	{
		_is_show = show;
		_show_frame = Time.frameCount;
	}

	void Update()
	{
		if (_is_show == false || Time.frameCount == _show_frame)
			return;

		_is_show = false;
		Callback callback = _close_callback;
		_close_callback = null;
		if (callback != null)
			callback();
	}
}
