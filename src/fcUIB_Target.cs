/*
 * Keeps a target marker 1.5 units above a character's object, converted to screen space, and hides
 * it once the character is no longer alive.
 */
using UnityEngine;

public class fcUIB_Target : MonoBehaviour {

	UISprite _target;
	fcCharacter _target_info;

	// Use this for initialization
	void Awake () {
		fcGameObject.FindComponent<UISprite> (gameObject, "Sprite", ref _target);
	}

	public void Show(bool show, fcCharacter info)
	{
		_target_info = info;
		gameObject.SetActive (show);
	}
	// Update is called once per frame
	void Update () {
		// With no target or no object, the marker stays where it last was.
		if( _target_info == null || _target_info.m_GameObject == null )
		{
			return;
		}
		if( _target_info.p_live == false )
		{
			if(gameObject.activeSelf == true)
			{
				gameObject.SetActive(false);
			}
			return;
		}
		Vector3 pos = new Vector3 (_target_info.m_GameObject.transform.position.x, (_target_info.m_GameObject.transform.position.y + 1.5f), _target_info.m_GameObject.transform.position.z);
		transform.position = fcSingleton<fcUIManager>.Instance.GetWP2SP(pos);
	}
}
