using UnityEngine;

/// <summary>
/// The zoom of the battle camera: in, out or automatic (auto follows the last manual choice back
/// to the default). _instant is the zoom of the current battle camera, null outside battle.
/// </summary>
public class fcCameraBattleZoom : MonoBehaviour
{
	public static fcCameraBattleZoom _instant = null;

	const float _ZOOM_IN_FOV = 30.0f;
	const float _ZOOM_OUT_FOV = 45.0f;

	Camera _camera = null;
	float _default_fov = 40.0f;
	fcE_CAM_ZOOM_TYPE _zoom_type = fcE_CAM_ZOOM_TYPE.Auto;

	public static void Init_CameraZoom(Camera camera)
	{
		_instant = camera.gameObject.GetComponent<fcCameraBattleZoom>();
		if (_instant == null)
		{
			_instant = camera.gameObject.AddComponent<fcCameraBattleZoom>();
		}
		_instant._camera = camera;
		_instant._default_fov = camera.fieldOfView;
		_instant._Apply();
	}

	public static void UpdateZoomMode(fcE_CAM_ZOOM_TYPE zoom_type)
	{
		if (_instant == null)
		{
			return;
		}
		_instant._zoom_type = zoom_type;
		_instant._Apply();
	}

	void _Apply()
	{
		if (_camera == null)
		{
			return;
		}
		switch (_zoom_type)
		{
			case fcE_CAM_ZOOM_TYPE.ZoomIn: _camera.fieldOfView = _ZOOM_IN_FOV; break;
			case fcE_CAM_ZOOM_TYPE.ZoomOut: _camera.fieldOfView = _ZOOM_OUT_FOV; break;
			default: _camera.fieldOfView = _default_fov; break;
		}
	}

	void OnDestroy()
	{
		if (_instant == this)
		{
			_instant = null;
		}
	}
}
