/*
 * Draws one item model into a UI texture. Awake detaches the render camera, points it at a
 * 1024x1024 texture with a transparent clear color and shows that texture in the child UITexture;
 * enabling and disabling the component turns the camera on and off. SetRenderObject replaces the
 * model under the RenderPos anchor, and drags spin that anchor around its up axis.
 */
using UnityEngine;

public class fcUIR_RenderView : MonoBehaviour {

	private Transform			_local_transform;
	private Camera				_local_camera;
	private UITexture			_ui_texture;
	private RenderTexture		_render_texture;
	private GameObject			_go_render_object = null;
	private Quaternion			_local_Rotation;
	private Quaternion			_init_Rotation;

	public GameObject p_go_render_object { get{return _go_render_object;} }
	
	void Awake ()
	{
		fcGameObject.FindComponent<Camera>(gameObject,"RenderCamera",ref _local_camera);
		fcGameObject.FindComponent<Transform>(gameObject,"RenderPos",ref _local_transform);
		_local_Rotation = _local_transform.localRotation;
		_init_Rotation = _local_Rotation;
		_ui_texture = gameObject.GetComponentInChildren<UITexture>();
		_render_texture = new RenderTexture(1024,1024,16);
		// The camera leaves this hierarchy, so OnDestroy must destroy its object explicitly.
		_local_camera.transform.parent = null;
		_local_camera.transform.localScale = Vector3.one;
		_local_camera.clearFlags = CameraClearFlags.Color;
		_local_camera.backgroundColor = new Color(0.0f,0.0f,0.0f,0.0f);
		_local_camera.targetTexture = _render_texture;
		_ui_texture.mainTexture = _render_texture;
		_local_camera.gameObject.SetActive(false);
	}
	void OnEnable()
	{
		if(_local_camera)
			_local_camera.gameObject.SetActive(true);

		// Each time the view is enabled the model faces its starting direction again.
		_local_transform.localRotation = _init_Rotation;
		_local_Rotation = _init_Rotation;
	}
	
	void OnDisable()
	{
		if(_local_camera)
			_local_camera.gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		if(_local_camera)
		{
			_local_camera.targetTexture = null;
			Destroy(_local_camera.gameObject);
		}
		if(_render_texture)
		{
			_render_texture.Release();
			Destroy(_render_texture);
			_render_texture = null;
		}
	}

	public void SetRenderObject(fcDataInfoItem data)
	{
		if(_go_render_object != null)
		{
			Destroy(_go_render_object);
		}
		
		if(data == null) return;
		
		// The male model of the item is always used.
		_go_render_object = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate(data.p_model(fcE_CHARACTER_SEX.Man));
		if(_go_render_object != null)
		{
			_go_render_object.transform.parent = _local_transform;
			_go_render_object.transform.localPosition = Vector3.zero;
			_go_render_object.transform.localScale = Vector3.one;
			_go_render_object.transform.localRotation = Quaternion.identity;
		}
	}

	void OnDrag(Vector2 delta)
	{
		if(_local_transform == null) return;
		
		// Half a degree per pixel of horizontal drag, reversed: delta.x 10 turns -5 degrees, and
		// any turn of 0.0316 degrees or less is ignored.
		float rotate = -delta.x * 0.5f;
		if (rotate*rotate > 0.001f)
			_local_transform.localRotation = _local_transform.localRotation * Quaternion.AngleAxis(rotate, Vector3.up); 
	}

	public void ResetRotation()
	{
		_local_transform.localRotation = _local_Rotation;
	}
}
