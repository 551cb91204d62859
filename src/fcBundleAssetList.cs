using UnityEngine;

/// <summary>
/// The asset file names one bundle holds.
/// </summary>
public class fcBundleAssetList : ScriptableObject
{
	public string bundleName = string.Empty;
	public string[] AssetNames = new string[0];
}
