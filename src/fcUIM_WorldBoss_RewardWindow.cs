/*
 * Reward list popup shared by world boss and death match. Awake wires five buttons, finds the
 * scroll view and tween, and sets the button labels. SetData shows the button set and first list
 * for the current UI part, then plays the tween. Button clicks call _SetList, which empties the
 * scroll view and refills it for one reward type. Close plays the tween backwards, then re-enables
 * title-bar colliders and destroys the window.
 */
using UnityEngine;

public class fcUIM_WorldBoss_RewardWindow : MonoBehaviour {

	private const string _btn_exit = "Btn_Exit";
	private const string _bg = "BlackBG";
	private const string _rank = "Btn_Ranking";
	private const string _step = "Btn_Step";
	private const string _game = "Btn_Game";

	private fcUIM_WorldBoss_RewardWindow_ScrollView _scrollview;

	protected fcUITween			_ts;

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_exit, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _bg, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _rank, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _step, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _game, fcE_SOUND_TYPE.Button);

		fcGameObject.FindComponent<fcUIM_WorldBoss_RewardWindow_ScrollView>(gameObject, "ScrollView", ref _scrollview);
		_ts = fcGameObject.FindComponent<fcUITween>(gameObject, "BG", ref _ts ,  true);

		ResetUILabel();
	}

	void Event_Click(string strName)
	{
		if(strName == _btn_exit || _bg == strName)
		{
			Close();
		}
		else if(strName == _rank)
		{
			fcE_UI_REWARD_TYPE type = fcE_UI_REWARD_TYPE.worldboss_all_reward;
			// In part 7 the ranking button lists death match rewards instead of world boss
			// rewards.
			if(fcSingleton<fcUIManager>.Instance.m_iCurPart == 7)
			{
				type = fcE_UI_REWARD_TYPE.deathmatch_all_reward;
			}
			_SetList(type);
		}
		else if(strName == _step)
		{
			fcE_UI_REWARD_TYPE type = fcE_UI_REWARD_TYPE.worldboss_step;
			if(fcSingleton<fcUIManager>.Instance.m_iCurPart == 7)
			{
				type = fcE_UI_REWARD_TYPE.deathmatch_title;
			}
			_SetList(type);
		}
		else if(strName == _game)
		{
			// The game button always lists death match game rewards, and SetData hides it in part
			// 4.
			fcE_UI_REWARD_TYPE type = fcE_UI_REWARD_TYPE.deathmatch_game;
			_SetList(type);
		}
	}

	// 월드보스 데스매치 보상리스트 구분
	// 4는 월드보스, 7은 데스매치
	public void SetData()
	{
		ResetUILabel();

		// All three buttons are reactivated first because an earlier SetData may have hidden one.
		// Parts other than 4 and 7 keep all three visible and fill no list.
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _step, true);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _game, true);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _rank, true);

		if(fcSingleton<fcUIManager>.Instance.m_iCurPart == 4)
		{
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _game, false);
			// The relabel comes after ResetUILabel, which does not touch the step button.
			fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _step, "GT_StepClearReward", true);
			
			_SetList(fcE_UI_REWARD_TYPE.worldboss_all_reward);
		}
		else if(fcSingleton<fcUIManager>.Instance.m_iCurPart == 7)
		{
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _step, false);
			_SetList(fcE_UI_REWARD_TYPE.deathmatch_all_reward);
		}

		if( _ts != null )
		{
			_ts.Forward();
		}
	}

	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", "GT_RewardList" , true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _rank, "GT_RankReward", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _game, "GT_Reward_Game", true);
	}

	private void _SetList(fcE_UI_REWARD_TYPE type)
	{
		_scrollview.DeleteItemAll();
		switch(type)
		{
		case fcE_UI_REWARD_TYPE.worldboss_all_reward:
			{
				_scrollview.CreateItem_WorldBoss();
				break;
			}
		case fcE_UI_REWARD_TYPE.worldboss_step:
			{
				_scrollview.CreateStepItem();
				break;
			}
		case fcE_UI_REWARD_TYPE.deathmatch_all_reward:
			{
				_scrollview.CreateItem_DeathMatch();
				break;
			}
		case fcE_UI_REWARD_TYPE.deathmatch_title:
			{
				// This type leaves the scroll view empty after the clear above.
				break;
			}
		case fcE_UI_REWARD_TYPE.deathmatch_game:
			{
				_scrollview.CreateGameItem(fcE_MISSION_TYPE.DeathMatch);
				break;
			}
		}

	}

	public void Close()
	{
		// Title-bar colliders come back on only after the reverse tween finishes, just before the
		// window is destroyed.
		_ts.Reverse(()=> 
		{
			fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(true);
			Destroy(gameObject);
		});
	}
}
