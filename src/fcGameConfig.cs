using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// User settings over PlayerPrefs; every value is kept as an invariant-culture string.
/// EncodeTripleDES: TripleDES, ECB, PKCS7, key = MD5 of the UTF-8 fcVersionInfo.s_des_key, over
/// the UTF-8 text; the result is Base64.
/// </summary>
public static class fcGameConfig
{
	public static bool Get<T>(string key, ref T value)
	{
		if (PlayerPrefs.HasKey(key) == false)
			return false;

		string text = PlayerPrefs.GetString(key);
		if (typeof(T).IsEnum)
			value = (T)Enum.Parse(typeof(T), text);
		else
			value = (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
		return true;
	}

	public static void Set<T>(string key, T value)
	{
		PlayerPrefs.SetString(key, Convert.ToString(value, CultureInfo.InvariantCulture));
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}

	public static string EncodeTripleDES(string text)
	{
		TripleDES des = TripleDES.Create();
		des.Key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(fcVersionInfo.s_des_key));
		des.Mode = CipherMode.ECB;
		des.Padding = PaddingMode.PKCS7;
		byte[] bytes = Encoding.UTF8.GetBytes(text);
		return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
	}
}
