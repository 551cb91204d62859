/*
 * Unity component that passes a mission type and optional mission data to a child scroll view, and
 * reports or turns off visibility through its game object's active state.
 */
using UnityEngine;

public class fcUIM_Reward_UI : MonoBehaviour {
	private fcUIM_Reward_ScrollView _sv;

	public fcUIM_Reward_UI() {
   }

	public bool p_show
	{
		get {
			return gameObject.activeSelf;
		}
	}

	void Awake() {
		_sv = gameObject.GetComponentInChildren <fcUIM_Reward_ScrollView> ();

	}

	/// <summary>
	/// Relies on Awake having found the scroll view; the type and data are set before the scroll
	/// view's Init runs.
	/// </summary>
	public void Init(fcE_SUB_MISSION_TYPE type,  fcDataInfoMission select_data_mission = null) {
		_sv._type = type;
		_sv.DeleteItemAll();
		_sv.p_data_mission = select_data_mission;
		_sv.Init ();
	}

	public void Hide() {
		gameObject.SetActive(false);
	}

}
