using UnityEngine;

/// <summary>
/// A track that plays the object's Animation clips: each key names a clip (resource) started at
/// its time.
/// </summary>
public class fcFrameTypeUnityAnimation : fcFrameType
{
	int _index = 0;

	public fcFrameTypeUnityAnimation(string name, fcXmlNode node) : base(name, node)
	{
	}

	public void Update(float t, GameObject go)
	{
		if (go == null)
		{
			return;
		}
		if (_index > 0 && _index <= _childs.Count && t < ((fcFrameKey)_childs[_index - 1]).p_fTime)
		{
			_index = 0;
		}
		Animation animation = go.GetComponentInChildren<Animation>();
		while (_index < _childs.Count && t >= ((fcFrameKey)_childs[_index]).p_fTime)
		{
			fcFrameKey key = (fcFrameKey)_childs[_index];
			if (animation != null && key._resource.Length > 0)
			{
				animation.Play(key._resource);
			}
			++_index;
		}
	}
}
