/*
 * Two plain data holders for resource bookkeeping. fcFileInfo records a file's path, name, group
 * and language. fcAssetInfo pairs a file and bundle name with a loaded AssetBundle and its
 * language. Neither constructor checks or changes its inputs.
 */
using UnityEngine;

public class fcFileInfo
{
    public string m_strFilePath         = null;
    public string m_strFileName         = null;
    public string m_strGroupName        = null;
    public fcE_LANGUAGE_TYPE m_eLanguageType = fcE_LANGUAGE_TYPE.ENG;

    public fcFileInfo(string strFilePath, string strFileName, string strGroupName, fcE_LANGUAGE_TYPE eLanguageType)
    {
        m_strFilePath = strFilePath;
        m_strFileName = strFileName;
        m_strGroupName = strGroupName;
        m_eLanguageType = eLanguageType;
    }
}

public class fcAssetInfo
{
    public string m_strFileName  = null;
    public string m_strBundleName;
    public AssetBundle m_asset = null;
    /// <summary>
    /// The ENG default never survives, because the constructor always overwrites it.
    /// </summary>
    public fcE_LANGUAGE_TYPE m_eLanguageType = fcE_LANGUAGE_TYPE.ENG;

    public fcAssetInfo(string strFileName, string strBundleName, AssetBundle asset, fcE_LANGUAGE_TYPE eLanguageType)
    {
        m_strFileName = strFileName;
        m_strBundleName = strBundleName;
        m_asset = asset;
        m_eLanguageType = eLanguageType;
    }

}
