/*
 * Shows the resurrection panel and fills its progress bar over the respawn time, which GuildMatch
 * missions take from their own setting. The fill restarts each time the panel is shown.
 */
using UnityEngine;
using System.Collections;

public class fcUIB_ResurrectionUI : MonoBehaviour {

	private UIProgressBar _bar;
	private Coroutine _progress;

	// Use this for initialization
	void Awake () {
		fcGameObject.FindComponent<UIProgressBar> (gameObject, "Progress", ref _bar);
		ResetUILabel ();
	}
	
	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel (gameObject, "Title", "GT_Resurrection_Tile");
	}

	public void Show(bool show)
	{
		gameObject.SetActive (show);
		if(show)
		{
			// The running fill is stopped first so two coroutines never write the bar at once.
			if(_progress != null)
			{
				StopCoroutine(_progress);
			}
			_progress = StartCoroutine(UpdateProgress());
		}
	}
	
	IEnumerator UpdateProgress()
	{
		float time = 0f;
		float resurrection_time = 0f;
		if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.GuildMatch)
		{
			resurrection_time = fcSingleton<fcDataManager>.Instance._other_data._guildmatch_resurrection_time;
		}
		else
		{
			resurrection_time = fcSingleton<fcDataManager>.Instance._other_data._deathmatch_resurrection_time;
		}
		// The bar is elapsed over total time, so 2.5 s into a 5 s wait gives 0.5. With a zero time
		// the loop never runs and the bar jumps to full.
		while(time < resurrection_time)
		{
			time += Time.deltaTime;
			_bar.value = (time / resurrection_time);
			yield return null;
		}
		_bar.value = 1.0f;
	}
}
