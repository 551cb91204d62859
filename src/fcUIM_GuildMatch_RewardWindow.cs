/*
 * Popup for hero kill rewards. Awake builds the reward list once, so each later Show only
 * activates the popup, sets the title and plays the BG tween. The back button or the black
 * background reverses the tween, and the window is deactivated when the tween ends.
 */
using UnityEngine;


public class fcUIM_GuildMatch_RewardWindow : MonoBehaviour
{
	const string _btn_back = "Btn_back";
	const string _back_bg = "BlackBG";

	fcUIM_GuildMatch_Reward_Scrollview	_scr;
	protected fcUITween _ts;

	void Awake()
	{
		fcGameObject.FindComponent(gameObject, "ScrollView", out _scr);
		_ts = fcGameObject.FindComponent(gameObject, "BG", ref _ts, true);

		fcUIEventButton.EventClick(gameObject, _btn_back);
		fcUIEventButton.EventClick(gameObject, _back_bg);

		_scr.Create();
	}

	void Event_Click(string strName)
	{
		if(strName == _btn_back || _back_bg == strName)
		{
			Close();
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
		fcUIManager.Instance.SetUILabel(gameObject, "Title_Label", "GT_GuildMatch_HeroKill_Reward");

		if(_ts != null)
		{
			_ts.Forward();	
		}
	}

	public void Close ()
	{
		_ts.Reverse(()=>
		{
			gameObject.SetActive(false);
		});
	}
}
