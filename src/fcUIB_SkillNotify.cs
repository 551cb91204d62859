/*
 * Pops a skill notice above a character. SetData tweens it in and schedules Remove after one
 * second, and UpdateUI keeps it 0.5 units above the character's height. Remove tweens it out, then
 * hides it and frees its slot in the notify manager by p_index.
 */
using UnityEngine;

public class fcUIB_SkillNotify : fcUIInstant {

	private fcCharacter _target;
	private fcUITween _tw;

	// Use this for initialization
	void Awake () {
		fcGameObject.FindComponent<fcUITween> (gameObject, "Sprite", ref _tw,true);
	}

	public override void UpdateUI ()
	{
		if(_target == null)
		{
			return;
		}
		Vector3 pos = new Vector3 (_target.p_Position.x, (_target.p_Position.y + _target.p_fHeightSize + 0.5f), _target.p_Position.z);
		transform.position = fcSingleton<fcUIManager>.Instance.GetWP2SP(pos);
	}

	public override void SetData (object data)
	{
		_target = data as fcCharacter;
		if(_target == null)
		{
			Clear();
			return;
		}
		gameObject.SetActive (true);
		_tw.Forward (null);

		Invoke ("Remove", 1f);
	}


	void Remove()
	{
		_tw.Reverse (delegate ()	{
			_target = null;
			gameObject.SetActive(false);
			fcSingleton<fcUIManager>.Instance.p_battle_ui.p_skill_notify_mgr.Delete(p_index);
		});
	}
}
