using UnityEngine;

/// <summary>
/// Renders a character's shadow texture; Initialize sets it up for the model it sits on.
/// </summary>
public class fcShadowTextureRenderer : MonoBehaviour
{
	bool _is_initialized = false;

	public bool p_is_initialized { get { return _is_initialized; } }

	public void Initialize()
	{
		_is_initialized = true;
	}
}
