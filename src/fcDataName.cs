/// <summary>
/// Names of the files the start-up fetches.
/// </summary>
public class fcDataName
{
	public static string VERSION_TEXT = "Version.txt";
	public static string SERVICE_GAMEDATA = "GameData.txt";
	public static string ASSETBUNDLE_LIST_NAME = "AssetList";
	public static string COMPRESS_EXT = ".txt";
	public static string GAMETEXT = "GameText_";

	/// <summary>
	/// Text file of the current language, e.g. GameText_ENG.txt.
	/// </summary>
	public static string GetGameTextName()
	{
		return GAMETEXT + fcGameServiceType.LANGUAGE_TYPE.ToString() + ".txt";
	}
}
