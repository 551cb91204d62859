using UnityEngine;

/// <summary>
/// Battle chat bubble (prefab "SpeechBubble") over a character's head; hides a few seconds after its last message.
/// </summary>
public class fcUIG_SpeechBubble : MonoBehaviour
{
	const float _show_time = 3f;

	fcCharacter _target = null;
	UILabel _msg = null;

	void Awake()
	{
		fcGameObject.FindComponent<UILabel>(gameObject, "Msg", ref _msg);
	}

	public void SetData(fcCharacter target, string msg)
	{
		_target = target;
		_msg.text = msg;
		gameObject.SetActive(true);
		CancelInvoke("_Hide");
		Invoke("_Hide", _show_time);
		UpdateUI();
	}

	/// <summary>
	/// Called every frame by the chat: keeps the bubble half a unit above the character.
	/// </summary>
	public void UpdateUI()
	{
		if (_target == null || !gameObject.activeSelf)
		{
			return;
		}
		Vector3 pos = new Vector3(_target.p_Position.x, _target.p_Position.y + _target.p_fHeightSize + 0.5f, _target.p_Position.z);
		transform.position = fcSingleton<fcUIManager>.Instance.GetWP2SP(pos);
	}

	void _Hide()
	{
		gameObject.SetActive(false);
	}
}
