using UnityEngine;

/// <summary>
/// The scene's image-based lighting and colour grading: the base and blend look-up textures with
/// their blend value, exposure, and whether the vignette is on. Instance is the active one.
/// </summary>
public class fcIBL : MonoBehaviour
{
	public static fcIBL Instance = null;

	public Texture2D _lut_base = null;
	public Texture2D _lut_blend = null;
	public float _lut_blend_value = 0.0f;
	public bool _use_vignette = false;
	public bool _update_exposure = true;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	// Turns colour grading on for the camera.
	public static void SetPostImageProcess(GameObject camera, bool enable)
	{
		fcIBL ibl = camera.GetComponent<fcIBL>();
		if (ibl == null && enable)
		{
			ibl = camera.AddComponent<fcIBL>();
		}
		if (ibl != null)
		{
			ibl.enabled = enable;
		}
	}

	public void SetBaseTextureLUT(Texture2D texture)
	{
		_lut_base = texture;
	}

	public void SetBlendTextureLUT(Texture2D texture)
	{
		_lut_blend = texture;
	}

	public void SetBlendValueLUT(float value)
	{
		_lut_blend_value = Mathf.Clamp01(value);
	}

	public void StopUpdateExposure()
	{
		_update_exposure = false;
	}
}
