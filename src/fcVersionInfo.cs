/*
 * Parses a version-settings text into static fields and, for four URL keys, into the fcPlayerInfo
 * singleton, so the rest of the game reads them from here. LoadInfo must run before the fields are
 * read: until then every string field is empty and the update type is None. A later load
 * overwrites only the keys it contains, so values from an earlier load remain. Info_GameTextDown
 * reads s_Data_CDN, so it depends on a load having run first.
 */
using System.IO;

/// <summary>
/// Settings read from the version file (fcDataName.VERSION_TEXT at fcDownloadManager.WEB_URL):
/// UTF-8 lines "key=value"; empty lines and lines starting with '#' are skipped, unknown keys are
/// ignored. Keys: CDN, Data_CDN, Web_Url, Web_Url2, maintenance_date, next_ver_name, next_ver_path,
/// AppStoreLink, terms_url, terms_kor_url, cs_url, faq_url, face_book_url, skip_key,
/// client_update_type (None/Necessary/Advice), data_checksum (MD5 hex of the game data), des_key
/// (fcGameConfig.EncodeTripleDES), auth_url, server_manager_url, relay_url, board_url (web API bases).
/// </summary>
public static class fcVersionInfo
{
	public enum fcE_Client_Update_Type
	{
		None,
		Necessary,
		Advice,
	}

	public static string s_CDN = string.Empty;
	public static string s_Data_CDN = string.Empty;
	public static string s_Web_Url = string.Empty;
	public static string s_Web_Url2 = string.Empty;
	public static string s_maintenance_date = string.Empty;
	public static string s_next_ver_name = string.Empty;
	public static string s_next_ver_path = string.Empty;
	public static string s_AppStoreLink = string.Empty;
	public static string s_bundle_version = string.Empty;
	public static string s_terms_url = string.Empty;
	public static string s_terms_kor_url = string.Empty;
	public static string s_cs_url = string.Empty;
	public static string s_faq_url = string.Empty;
	public static string s_face_book_url = string.Empty;
	public static string s_input_skip_key = string.Empty;
	public static string s_skip_key = string.Empty;
	public static string s_data_checksum = string.Empty;
	public static string s_des_key = string.Empty;
	public static fcE_Client_Update_Type p_client_update_type = fcE_Client_Update_Type.None;

	public static void LoadInfo(string text, string file_name)
	{
		// A leading byte-order mark is stripped; otherwise the first line's key would keep that
		// character and match no case label.
		StringReader reader = new StringReader(text.TrimStart('\uFEFF'));
		string line;
		while ((line = reader.ReadLine()) != null)
		{
			// Only the first '=' splits the line, so "a=b=c" gives key "a" and value "b=c".
			int pos = line.IndexOf('=');
			// pos <= 0 skips lines with no '=' (IndexOf gives -1), which covers empty lines, and
			// lines with an empty key such as "=x".
			if (line.StartsWith("#") || pos <= 0)
				continue;

			string value = line.Substring(pos + 1).Trim();
			switch (line.Substring(0, pos).Trim())
			{
			case "CDN": s_CDN = value; break;
			case "Data_CDN": s_Data_CDN = value; break;
			case "Web_Url": s_Web_Url = value; break;
			case "Web_Url2": s_Web_Url2 = value; break;
			case "maintenance_date": s_maintenance_date = value; break;
			case "next_ver_name": s_next_ver_name = value; break;
			case "next_ver_path": s_next_ver_path = value; break;
			case "AppStoreLink": s_AppStoreLink = value; break;
			case "terms_url": s_terms_url = value; break;
			case "terms_kor_url": s_terms_kor_url = value; break;
			case "cs_url": s_cs_url = value; break;
			case "faq_url": s_faq_url = value; break;
			case "face_book_url": s_face_book_url = value; break;
			case "skip_key": s_skip_key = value; break;
			// Enum.Parse here is case-sensitive and throws on a name outside the enum, so such a
			// value leaves LoadInfo with the later lines unread.
			case "client_update_type": p_client_update_type = (fcE_Client_Update_Type)System.Enum.Parse(typeof(fcE_Client_Update_Type), value); break;
			// Kept lowercased, so a value of "ABCD" is stored as "abcd".
			case "data_checksum": s_data_checksum = value.ToLower(); break;
			case "des_key": s_des_key = value; break;
			case "auth_url": fcSingleton<fcPlayerInfo>.Instance.p_auth_base_address = value; break;
			case "server_manager_url": fcSingleton<fcPlayerInfo>.Instance.p_server_manager_base_address = value; break;
			case "relay_url": fcSingleton<fcPlayerInfo>.Instance.p_relay_base_address = value; break;
			case "board_url": fcSingleton<fcPlayerInfo>.Instance.p_board_base_address = value; break;
			}
		}
	}

	public static bool IsSkipMaintenance()
	{
		// True only when a non-empty skip_key was loaded and s_input_skip_key equals it exactly;
		// while skip_key is empty, nothing matches.
		return s_skip_key.Length > 0 && s_input_skip_key == s_skip_key;
	}

	/// <summary>
	/// Downloads the current language's text file (fcDataName.GetGameTextName) from s_Data_CDN.
	/// </summary>
	public static void Info_GameTextDown(DownCallback callback)
	{
		fcDownloadManager.Instance.AddDown(new fcDownInfo(fcDataName.GetGameTextName(), s_Data_CDN, callback));
	}
}
