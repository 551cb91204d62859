using UnityEngine;

/// <summary>
/// Put on the battle camera: marks it as the camera that takes taps on the battle field
/// (picking goes through fcBattleManager).
/// </summary>
public class fcMouseEvent : MonoBehaviour
{
	public Camera p_camera { get { return GetComponent<Camera>(); } }
}
