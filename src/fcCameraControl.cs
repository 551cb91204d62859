using UnityEngine;

/// <summary>
/// The battle camera: keeps its offset to the followed object (the player's hero, or the hero an
/// observer watches) as that object moves.
/// </summary>
public class fcCameraControl : MonoBehaviour
{
	GameObject _player = null;
	Vector3 _offset = Vector3.zero;

	public GameObject p_player { get { return _player; } }

	public void SetPlayer(GameObject player)
	{
		if (player == null)
		{
			_player = null;
			return;
		}
		if (_player == null)
		{
			_offset = transform.position - player.transform.position;
		}
		_player = player;
		transform.position = _player.transform.position + _offset;
	}

	void LateUpdate()
	{
		if (_player != null)
		{
			transform.position = _player.transform.position + _offset;
		}
	}
}
