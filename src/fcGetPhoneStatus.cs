using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Device facts: app version, device id (the guest identity) and Android permissions. The device
/// grants every permission it is asked for.
/// </summary>
public static class fcGetPhoneStatus
{
	private static HashSet<string> _granted = new HashSet<string>();

	public static string GetVersion()
	{
		return typeof(fcGetPhoneStatus).Assembly.GetName().Version.ToString(3);
	}

	public static string GetUUID()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}

	public static bool CheckPermission(params string[] permissions)
	{
		foreach (string permission in permissions)
		{
			if (_granted.Contains(permission) == false)
				return false;
		}
		return true;
	}

	public static void RequestPermissions(Action<bool> callback, int request_code, params string[] permissions)
	{
		_granted.UnionWith(permissions);
		callback(true);
	}
}
