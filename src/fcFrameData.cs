using UnityEngine;

/// <summary>
/// Holds a model's frame data XML (see fcFrameRoot) on its prefab.
/// </summary>
public class fcFrameData : MonoBehaviour
{
	public string m_strFrameXml = string.Empty;
}
