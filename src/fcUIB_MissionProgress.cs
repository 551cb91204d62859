/*
 * Refreshes the reward items in the MissionProgress table. This happens only while the object is
 * active in the hierarchy and the battle mission is Normal. UpdateSector forwards to the
 * fcUIB_MissionRewardItem under each table child.
 */
using UnityEngine;

public class fcUIB_MissionProgress : MonoBehaviour
{
	private UITable _tb;

	void Awake()
	{
		fcGameObject.FindComponent<UITable>(gameObject, "MissionProgress", ref _tb);
	}

	public void SetMissionRewardInfo()
	{
		if (gameObject.activeInHierarchy == false)
			return;

		fcDataInfoMission _mission_data = fcSingleton<fcBattleManager>.Instance._mission_data;
		if (_mission_data._mission_type != fcE_MISSION_TYPE.Normal)
			return;

		UpdateSector();
	}

	public void UpdateSector()
	{
		foreach (Transform item in _tb.transform)
		{
			fcUIB_MissionRewardItem script = item.gameObject.GetComponentInChildren<fcUIB_MissionRewardItem>();
			script.UpdateSector();
		}
	}
}
