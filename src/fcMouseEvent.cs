using UnityEngine;

/// <summary>
/// Put on the battle camera: marks it as the camera that takes taps on the battle field
/// (picking goes through fcBattleManager).
/// </summary>
public class fcMouseEvent : MonoBehaviour
{
	public Camera p_camera { get { return GetComponent<Camera>(); } }

	// A tap that no interface widget took goes to the battle field.
	void Update()
	{
		if (Input.GetMouseButtonUp(0) && UICamera.hoveredObject == null)
		{
			fcSingleton<fcBattleManager>.Instance.ProcessPickingLeft(Input.mousePosition);
		}
	}
}
