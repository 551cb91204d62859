using UnityEngine;

/// <summary>
/// The battle-zone corner of the battle UI: the time left for rewards, the reward box sprite
/// (greyed once no reward can come).
/// </summary>
public class fcUIB_BattleZone
{
	GameObject _root = null;
	UILabel _remain_time = null;
	UISprite _box = null;
	string _backup_box_sprite = string.Empty;
	bool _is_able_reward = true;

	public string p_backup_box_sprite { set { _backup_box_sprite = value; } }

	public void Init(GameObject parent)
	{
		_root = fcGameObject.FindChild(parent, "BattleZone");
		if (_root == null)
		{
			return;
		}
		// Shown in a battle zone only.
		fcDataInfoMission mission = fcSingleton<fcBattleManager>.Instance._mission_data;
		_root.SetActive(mission != null && mission._mission_type == fcE_MISSION_TYPE.BattleZone);
		fcGameObject.FindComponent<UILabel>(_root, "RemainTime", ref _remain_time);
		fcGameObject.FindComponent<UISprite>(_root, "Box", ref _box);
	}

	// Each frame: the reward time the battle manager counts down; when it runs out the box greys.
	public void Update()
	{
		float remain_time = fcSingleton<fcBattleManager>.Instance.p_remain_time;
		if (_is_able_reward && remain_time <= 0.0f)
		{
			UpdateRemainTimeUI(false);
			return;
		}
		if (_remain_time != null)
		{
			_remain_time.text = _is_able_reward ? fcSingleton<fcGameText>.Instance.GetTimeShortString(remain_time) : fcSingleton<fcGameText>.Instance.GetText("GT_BattleZone_Reward_End");
		}
	}

	public void UpdateRemainTimeUI(bool is_able_reward)
	{
		_is_able_reward = is_able_reward;
		if (_box != null)
		{
			_box.spriteName = is_able_reward && _backup_box_sprite.Length > 0 ? _backup_box_sprite : "BoxDisable";
		}
		Update();
	}
}
