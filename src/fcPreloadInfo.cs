/// <summary>
/// One loaded resource kept by fcResourceManager, with its preload group.
/// </summary>
public class fcPreloadInfo
{
	public fcE_Preload_Type m_ePreloadType;
	public UnityEngine.Object m_obj = null;
	public System.Type m_ResType = null;
	public string m_strFileName = string.Empty;
}
