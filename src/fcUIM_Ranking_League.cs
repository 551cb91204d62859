/*
 * Sets up the league ranking part. Awake binds the personal and guild tab buttons, ResetUILabel
 * sets their texts and the my-league button text, and both part callbacks do nothing.
 */
using UnityEngine;

public class fcUIM_Ranking_League : fcUIPart
{
	#region Constant
	const string _tab_personal		= "Tab_Personal";
	const string _tab_guild 		= "Tab_Guild";
	const string _tab_myleague		= "Btn_MyLeague";
	#endregion

	
	#region Init Method
	void Awake()
	{
		// Only these two tabs get click events.
		fcUIEventButton.EventClick(gameObject, _tab_personal, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _tab_guild, fcE_SOUND_TYPE.Button);
	}

	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _tab_personal, "GT_Ranking_Personal");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _tab_guild, "GT_Chat_Tap_Guild");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _tab_myleague, "GT_Ranking_MyLeague");
	}

	#endregion
	
	
	#region Callback Method
	public override void ChangePart()	{ }
	public override void ClosePart()	{ }
	#endregion
}
