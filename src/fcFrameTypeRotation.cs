using UnityEngine;

/// <summary>
/// A track that moves the object's local angles through its keys.
/// </summary>
public class fcFrameTypeRotation : fcFrameType
{
	public fcFrameTypeRotation(string name, fcXmlNode node) : base(name, node)
	{
	}

	public void Update(float t, GameObject go)
	{
		Vector3 value;
		if (go != null && _GetValue(t, out value))
		{
			go.transform.localRotation = Quaternion.Euler(value);
		}
	}
}
