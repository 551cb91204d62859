/*
 * Runs the evaluation board popup for one skill. Awake finds the tween, input, icon and scroll
 * view. It hooks input submit and the post button to Post, and gives each of the three board
 * buttons a one-second button delay. Show(true) fills in the skill name and icon, clears the list
 * and, once the tween finishes, requests the most recent posts. Show(false) reverses the tween and
 * resets the sort type and input. InitView requests the first page only when the sort type
 * changes. Post checks the text and the skill level before sending. The remaining public methods
 * pass paging, post and like-count updates on to the scroll view.
 */
using UnityEngine;

public class fcUIM_Skill_Board : MonoBehaviour {
	private const string _btn_Recommand = "Btn_Recommand";
	private const string _btn_Latest = "Btn_Latest";
	private const string _btn_post = "Btn_Post";

	private const string _bg = "BlackBG";
	
	private fcDataInfoSkill _skill_data;
	private fcUITween _tw;
	/// <summary>
	/// Current sort order; None after closing, so the next open always loads again.
	/// </summary>
	private fcE_EVALUATION_BOARD_SORT_TYPE _type;

	private UIInput _input;
	private UITexture _icon;

	private fcUIM_Skill_Board_Scroll_View _sv;

	void Awake () {
		fcGameObject.FindComponent<fcUITween>(gameObject, "Ani", ref _tw, true);
		fcGameObject.FindComponent<UIInput>(gameObject, "InputMessage", ref _input, false);
		fcGameObject.FindComponent<UITexture>(gameObject, "SkillIcon", ref _icon, false);
		fcGameObject.FindComponent<fcUIM_Skill_Board_Scroll_View>(gameObject, "Board_ScrollView", ref _sv, false);
		// Pressing submit in the input posts just like the post button.
		EventDelegate.Add(_input.onSubmit, Post);
		_input.defaultText = string.Empty;
		GameObject go = fcUIEventButton.EventClick(gameObject, _btn_Recommand, fcE_SOUND_TYPE.Button);
		fcUIButtonDelay btn_delay = go.AddComponent<fcUIButtonDelay>();
		btn_delay.p_delay = 1;

		go = fcUIEventButton.EventClick(gameObject, _btn_Latest, fcE_SOUND_TYPE.Button);
		btn_delay = go.AddComponent<fcUIButtonDelay>();
		btn_delay.p_delay = 1;

		go = fcUIEventButton.EventClick(gameObject, _btn_post, fcE_SOUND_TYPE.Button);
		btn_delay = go.AddComponent<fcUIButtonDelay>();
		btn_delay.p_delay = 1;
		
		fcUIEventButton.EventClick(gameObject, _bg, fcE_SOUND_TYPE.Button);

		ResetUILabel();
		gameObject.SetActive(false);
	}

	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_Recommand, "GT_Board_Recommand", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_Latest, "GT_Board_Latest", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_post, "GT_Post", true);
	}

	public void Show(bool show, fcDataInfoSkill data = null)
	{
		// Assigned even when hiding, so Show(false) clears it to null. InitView, Post and
		// MoreItemsReq all read _skill_data._key, so they need a preceding Show(true, data) with
		// non-null data.
		_skill_data = data;

		if(show)
		{
			gameObject.SetActive(true);
			if(_skill_data != null)
			{
				 fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "SkillName", _skill_data._name);
				 fcSingleton<fcUIManager>.Instance.CreateTexture(_icon, _skill_data._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
			}
			// Resets toggle group 1 to the Latest button to match the Recent list that InitUI
			// requests.
			fcSingleton<fcUIManager>.Instance.CheckToggleGroup(1, _btn_Latest);

			_sv.DeleteItemAll();
			// The list is requested only after the forward tween completes, through InitUI.
			_tw.Forward(InitUI);
		}
		else
		{
			_tw.Reverse(delegate() {
				gameObject.SetActive(false);
				_type = fcE_EVALUATION_BOARD_SORT_TYPE.None;
				_input.value = string.Empty;
			});
		}
	}

	private void InitUI()
	{
        GameObject obj = fcGameObject.FindChild(gameObject, "Skill_Info");
        // No request is made unless the popup has a "Skill_Info" child.
        if (obj == null) return;
		InitView(fcE_EVALUATION_BOARD_SORT_TYPE.Recent);
	}

	public void InitView(fcE_EVALUATION_BOARD_SORT_TYPE type)
	{
		// Choosing the active sort again sends nothing. This is why Show(false) sets _type back to
		// None: otherwise reopening with Recent would skip the load.
		if(type == _type)	return;
		
		_type = type;
		fcSingleton<fcNetManager>.Instance.m_WebHandler_Board.GetFirstBoardList(fcE_EVALUATION_BOARD_TYPE.Skill, _skill_data._key, _type);
	}
	
	private void Event_Click(string name)
	{
		if(name == _btn_Recommand)
		{
			InitView(fcE_EVALUATION_BOARD_SORT_TYPE.Like);
		}
		else if(name == _btn_Latest)
		{
			InitView(fcE_EVALUATION_BOARD_SORT_TYPE.Recent);
		}
		else if(name == _btn_post)
		{
			Post();
		}
		else if(name == _bg)
		{
			Show(false);
		}
	}

	private void Post()
	{
		// An empty input shows a message and sends nothing.
		if(_input.value.Length == 0)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Board_Empty_Post", fcE_MESSAGE_BOX_TYPE.OK);
			return;			
		}
		
		fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(_skill_data._key);
		// Posting needs the skill learned and at level 20 or higher; otherwise a message with {n}
		// set to 20 is shown.
		if(skill == null || skill.p_skill_level < 20)
		{
			fcGameText.Replace("GT_Board_Cant_Post_SkillOrLevel", "{n}", 20.ToString());
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
			return;
		}
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_AddEvaluationReq(fcE_EVALUATION_BOARD_TYPE.Skill, _skill_data._key, _input.value);
	}	

	public void MoreItemsReq()
	{
		fcSingleton<fcNetManager>.Instance.m_WebHandler_Board.GetMoreBoardList(fcE_EVALUATION_BOARD_TYPE.Skill, _skill_data._key, _type);
	}
	
	public void MoreItemsAck()
	{
		_sv.AddItems();	
	}

	public void UpdateMyPost(bool write)
	{
		if(write)
			_sv.AddMyPost(true);
		else
			_sv.RemoveMyPost();
		// The input is cleared after the own post is added or removed.
		_input.value = string.Empty;
	}
	public void UpdateRecommandCount(long artcle_no, short count)
	{
		_sv.UpdateRecommandCount(artcle_no, count);
	}

	public void ResetItems()
	{
		_sv.DeleteItemAll();
		_sv.ResetItems();
	}	
}
