/*
 * Picks the game's language, flag icon code and country-based service checks from the device
 * language and the player's stored country code. Language lookups fall back to ENG when nothing
 * matches, flag lookups to an empty string, and the country checks compare the fcPlayerInfo
 * country code against fixed lists.
 */
using System;
using UnityEngine;

public class fcGameServiceType
{
	public static fcE_LANGUAGE_TYPE ConvertToGameLanguage(SystemLanguage system_language)
	{
		switch (system_language)
		{
		case SystemLanguage.Korean:
			return fcE_LANGUAGE_TYPE.KOR;
		case SystemLanguage.Japanese:
			return fcE_LANGUAGE_TYPE.JPN;
		case SystemLanguage.Chinese:
			// Chinese is split by the player's country: exactly "TW" gives TWN, any other code
			// CHN.
			if (fcSingleton<fcPlayerInfo>.Instance._user_country == "TW")
			{
				return fcE_LANGUAGE_TYPE.TWN;
			}
			return fcE_LANGUAGE_TYPE.CHN;
		case SystemLanguage.German:
			return fcE_LANGUAGE_TYPE.DEU;
		case SystemLanguage.Spanish:
			return fcE_LANGUAGE_TYPE.ESP;
		case SystemLanguage.French:
			return fcE_LANGUAGE_TYPE.FRA;
		case SystemLanguage.Italian:
			return fcE_LANGUAGE_TYPE.ITA;
		case SystemLanguage.Russian:
			return fcE_LANGUAGE_TYPE.RUS;
		case SystemLanguage.Swedish:
			return fcE_LANGUAGE_TYPE.SWE;
		case SystemLanguage.Turkish:
			return fcE_LANGUAGE_TYPE.TUR;
		case SystemLanguage.Indonesian:
			return fcE_LANGUAGE_TYPE.IDN;
		case SystemLanguage.Portuguese:
			return fcE_LANGUAGE_TYPE.PRT;
		case SystemLanguage.Thai:
			return fcE_LANGUAGE_TYPE.THA;
		default:
			// Any device language without a case maps to ENG.
			return fcE_LANGUAGE_TYPE.ENG;
		}
	}

	public static fcE_LANGUAGE_TYPE GetLanguageType(string langeuage)
	{
		Array values = Enum.GetValues(typeof(fcE_LANGUAGE_TYPE));
		foreach (fcE_LANGUAGE_TYPE type in values)
		{
			// Exact, case-sensitive match on member names, so "eng" falls back to ENG through the
			// loop end.
			if (langeuage == type.ToString())
			{
				return type;
			}
		}
		return fcE_LANGUAGE_TYPE.ENG;
	}

	public static string GetFlagIconName(fcE_LANGUAGE_TYPE language)
	{
		string result = string.Empty;
		switch (language)
		{
		case fcE_LANGUAGE_TYPE.ENG:
			result = "US";
			break;
		case fcE_LANGUAGE_TYPE.KOR:
			result = "KR";
			break;
		case fcE_LANGUAGE_TYPE.JPN:
			result = "JP";
			break;
		case fcE_LANGUAGE_TYPE.CHN:
			result = "CN";
			break;
		case fcE_LANGUAGE_TYPE.TWN:
			result = "TW";
			break;
		case fcE_LANGUAGE_TYPE.DEU:
			result = "DE";
			break;
		case fcE_LANGUAGE_TYPE.ESP:
			result = "ES";
			break;
		case fcE_LANGUAGE_TYPE.FRA:
			result = "FR";
			break;
		case fcE_LANGUAGE_TYPE.ITA:
			result = "IT";
			break;
		case fcE_LANGUAGE_TYPE.RUS:
			result = "RU";
			break;
		case fcE_LANGUAGE_TYPE.SWE:
			result = "SE";
			break;
		case fcE_LANGUAGE_TYPE.TUR:
			result = "TR";
			break;
		case fcE_LANGUAGE_TYPE.IDN:
			result = "ID";
			break;
		case fcE_LANGUAGE_TYPE.PRT:
			// PRT uses the "BR" icon, not a code derived from its own name.
			result = "BR";
			break;
		case fcE_LANGUAGE_TYPE.THA:
			result = "TH";
			break;
		}
		// Languages without a case leave the empty string.
		return result;
	}

	public static bool IsLineCountry()
	{
		string[] use_country = new string[]
		{
			"TW",
			"HK",
			"MO",
			"TH",
			"ID"
		};
		return fcGameServiceType.CheckCountry(use_country);
	}

	public static bool IsLineGame()
	{
		// Requires both an Android device and a country in the IsLineCountry list.
		return Application.platform == RuntimePlatform.Android && fcGameServiceType.IsLineCountry();
	}

	public static bool IsNaver()
	{
		// Uses a substring test, so any country string containing "KR" passes, unlike the exact
		// match in CheckCountry.
		return Application.platform == RuntimePlatform.Android && fcSingleton<fcPlayerInfo>.Instance._user_country.Contains("KR");
	}

	public static bool IsKoreaPlayer()
	{
		// Returns false on every call, whatever the country.
		return false;
	}

	public static bool CheckCountry(string[] use_country)
	{
		System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>(use_country);
		// Exact, case-sensitive match of the stored country code against the given list.
		return list.Contains(fcSingleton<fcPlayerInfo>.Instance._user_country);
	}

	/// <summary>
	/// Static default of KOR, shared by all callers until reassigned.
	/// </summary>
	public static fcE_LANGUAGE_TYPE LANGUAGE_TYPE = fcE_LANGUAGE_TYPE.KOR;
}
