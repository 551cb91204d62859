using UnityEngine;

/// <summary>
/// A track that moves the object's local position through its keys.
/// </summary>
public class fcFrameTypeTranslation : fcFrameType
{
	public fcFrameTypeTranslation(string name, fcXmlNode node) : base(name, node)
	{
	}

	public void Update(float t, GameObject go)
	{
		Vector3 value;
		if (go != null && _GetValue(t, out value))
		{
			go.transform.localPosition = value;
		}
	}
}
