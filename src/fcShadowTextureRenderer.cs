using UnityEngine;

/// <summary>
/// A character's shadow texture renderer; no shadow art is shipped, so Initialize has nothing to set up.
/// </summary>
public class fcShadowTextureRenderer : MonoBehaviour
{
	public void Initialize()
	{
	}
}
