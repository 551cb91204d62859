using UnityEngine;

/// <summary>
/// Opens a URL outside the game (store page, community links). No browser is shipped, so the URL is
/// kept in p_opened_url and logged.
/// </summary>
public static class WebViewObject
{
	public static string p_opened_url = string.Empty;

	public static void OpenURL(string url)
	{
		p_opened_url = url;
		Debug.Log("OpenURL " + url);
	}
}
