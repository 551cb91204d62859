/*
 * Shows up to five artifact models in one render texture. SetRenderObject sorts the artifacts by
 * artifact point, highest first, and places them on the anchors RenderPos_0 to RenderPos_4. Slot 0
 * is the center: its model starts transparent and Update fades it in, while the others are drawn
 * grey. SetSwitchCenterPos swaps a chosen artifact into slot 0, which restarts the fade.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIR_RenderView_Artifact : MonoBehaviour
{
	private static int MAX_ARTIFACT_OBJECT = 5;

	private Camera				_local_camera;
	private Transform[]			_local_transform = new Transform[MAX_ARTIFACT_OBJECT];
	private UITexture			_ui_texture;
	private RenderTexture		_render_texture;
	private GameObject[]		_go_render_object = new GameObject[MAX_ARTIFACT_OBJECT];
	private int[]				_item_key = new int[MAX_ARTIFACT_OBJECT];
	/// <summary>
	/// Fade progress for the center model, from 1 down to 0; the starting -1 keeps Update idle
	/// until a center is placed.
	/// </summary>
	private float				_move_rate = -1.0f;
	private Vector3				_vec_start_pos, _vec_start_scale;


	void Awake ()
	{
		fcGameObject.FindComponent<Camera>(gameObject,"RenderCamera",ref _local_camera);
		_local_camera.tag = "Camera_RenderTexture";

		for(int i = 0 ; i < MAX_ARTIFACT_OBJECT ; i++) {
			fcGameObject.FindComponent<Transform>(gameObject,"RenderPos_" + i.ToString(),ref _local_transform[i]);	
		}

		_ui_texture = gameObject.GetComponentInChildren<UITexture>();
		_render_texture = new RenderTexture(1024,1024,16);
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
	}
	
	void OnDisable()
	{
		if(_local_camera)
		_local_camera.gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		if(_local_camera)
		Destroy(_local_camera.gameObject);
		if(_render_texture) {
			_render_texture.Release();
			Destroy(_render_texture);
		}
	}
	
	public void SetRenderObject(List<fcItemInfo> lst_artifact)
	{
		for(int i = 0; i < _go_render_object.Length ; i++) {
			if(_go_render_object[i] != null){
				Destroy(_go_render_object[i]);
				_go_render_object[i] = null;
				_item_key[i] = 0;
			}
		}
	
		// The old models are removed before this check, so a null list or more than five artifacts
		// leaves the view empty.
		if(lst_artifact == null || lst_artifact.Count > MAX_ARTIFACT_OBJECT) return;
		// List.Sort reorders the caller's list in place.
		lst_artifact.Sort((a,b) => b.p_data.GetArtifactPoint(b.p_reinforce_level) - a.p_data.GetArtifactPoint(a.p_reinforce_level));
		
		for(int i = 0; i < lst_artifact.Count; i++) {
			_go_render_object[i] = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate(lst_artifact[i].p_data.p_model(fcE_CHARACTER_SEX.Man));
			SetObjectPos(_go_render_object[i],i);
			_item_key[i] = lst_artifact[i].p_key;
		}
	}

	private void SetObjectPos(GameObject go, int index)
	{
		if(go != null)
		{
			Renderer[] array = go.GetComponentsInChildren<Renderer>();
			// Placing any model in slot 0 restarts the fade.
			if(index == 0) 
			{
				_move_rate = 1.0f;
				Color clear_color = new Color(0.0f,0.0f,0.0f,0.0f);
				foreach(Renderer ren in array) { 
					ren.material.color = clear_color;
				}
			}
			else 
			{
				foreach(Renderer ren in array) { 
					ren.material.color = Color.gray;
				}
			}

			go.transform.parent = _local_transform[index];
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			go.transform.localRotation = Quaternion.identity;
		}
	}

	public void SetSwitchCenterPos(int key)
	{
		// Starts at 1, so a key already in the center slot changes nothing.
		for(int i = 1 ; i < MAX_ARTIFACT_OBJECT ; i++)
		{
			if(key == _item_key[i] && _go_render_object[i] != null)
			{
				SetSwitchCenterPos_Index(i);
				break;
			}
		}
	}
	public void SetSwitchCenterPos_Index(int index)
	{
		if(_go_render_object[index] != null)
		{
			GameObject object_temp = _go_render_object[0];
			_go_render_object[0] = _go_render_object[index];
			_go_render_object[index] = object_temp;	

			int key = _item_key[0];
			_item_key[0] = _item_key[index];
			_item_key[index] = key;

			// Every model is placed again so that each takes its new anchor and color.
			for(int i = 0; i < _go_render_object.Length ; i++) {
				SetObjectPos(_go_render_object[i],i);
			}
		}
	}

	void Update () 
	{
		if(_go_render_object[0] != null)
		{
			if(_move_rate > 0.0f)
			{
				// The fade lasts half a second. Example: after 0.1 s the rate is 0.8, so the color
				// is 80% of the way from white to black, with alpha 0.2; at 0 the model is opaque
				// white.
				_move_rate -= Time.deltaTime*2.0f;
				_move_rate = _move_rate < 0.0f ? 0.0f : _move_rate;
				Color new_color = Color.Lerp(Color.white, Color.black, _move_rate);
				new_color.a = 1.0f-_move_rate;

				Renderer[] array = _go_render_object[0].GetComponentsInChildren<Renderer>();
				foreach(Renderer ren in array) { 
						ren.material.color = new_color;
				}
			}
		}
	}
}
