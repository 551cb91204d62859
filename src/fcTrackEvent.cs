using UnityEngine;

/// <summary>
/// Analytics events (the "Process" / "GameStart" funnel, stage and shop events) and purchases.
/// No tracking service is shipped, so each event only goes to the log.
/// </summary>
public static class fcTrackEvent
{
	public static void TrackEvent(string category, string action, string label, string value = "", long n = 0, bool flag = false)
	{
		Debug.Log("TrackEvent " + category + " / " + action + " / " + label + " / " + value + " / " + n + " / " + flag);
	}

	public static void TrackPurchase(string product_id, string currency, int amount)
	{
		Debug.Log("TrackPurchase " + product_id + " " + amount + " " + currency);
	}
}
