/*
 * Shows one row of the skill evaluation board. SetData configures the row by type. A More row only
 * gets the "more" text. A Mine row gets a delete button and its recommend collider is disabled. A
 * Normal row has its Best marker hidden. Click handlers are registered in SetData, not Awake, so
 * which buttons respond depends on the type. The recommend button sends a like for the row's
 * article, and delete asks for confirmation before removing the player's post.
 */
using UnityEngine;

public class fcUIM_Skill_Board_Item : MonoBehaviour {
	private const string _recommand = "Recommand";
	private const string _btn_delete = "Btn_Delete";

	private Evaluation _info;
	
	/// <summary>
	/// Public with a Normal default; SetData overwrites it for every type except More.
	/// </summary>
	public fcE_BOARD_ITEM_TYPE _type = fcE_BOARD_ITEM_TYPE.Normal;

    #region Property

    public Evaluation p_info
    {
        get { return _info; }
    }

    #endregion

	void Awake () {
	}

    public void ResetUILabel()
    {
		if(_type == fcE_BOARD_ITEM_TYPE.Mine)
			fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_delete, "GT_Delete", true);
    }
	
	public void SetData(Evaluation info, fcE_BOARD_ITEM_TYPE type)
	{
		// A More row sets only its label and returns before storing info or type.
		if(type == fcE_BOARD_ITEM_TYPE.More)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Post", "GT_MailBox_More", true);
			return;
		}
		
		_info = info;
		_type = type;
		// A row with no data is hidden and gets no handlers.
		if(_info == null)
		{
			gameObject.SetActive(false);
			return;
		}
        ResetUILabel();
        // Every type other than Mine gets the recommend button; only Mine disables its collider
        // below.
        if (_type != fcE_BOARD_ITEM_TYPE.Mine && _type != fcE_BOARD_ITEM_TYPE.More)
			fcUIEventButton.EventClick(gameObject, _recommand, fcE_SOUND_TYPE.Button);

		if(_type == fcE_BOARD_ITEM_TYPE.Mine)
		{
			fcUIEventButton.EventClick(gameObject, _btn_delete, fcE_SOUND_TYPE.Button);
			GameObject obj = fcGameObject.FindChild(gameObject, _recommand);
			if(obj != null)				obj.GetComponent<Collider>().enabled = false;
		}
		else if(_type == fcE_BOARD_ITEM_TYPE.Normal)
		{
            // Only Normal rows hide the Best marker, so other types keep it visible.
            GameObject obj2 = fcGameObject.FindChild(gameObject, "Best");
            obj2.SetActive(false);
		}

		// The name line is built in fcGameText's shared p_temp_text: {name} comes from the poster
		// name and {n} from the level, and the result is read on the next line.
		fcGameText.Replace("GT_Board_Name", "{name}", _info.Name);
		fcGameText.Replace("{n}", _info.Level.ToString());
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Name", fcGameText.p_temp_text);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Post", _info.Contents);
		UpdateRecommandCount(_info.LikeCount);
		// Gives the row a collider sized to its widgets so it can receive the OnClick below.
		NGUITools.AddWidgetCollider(gameObject);
	}

	private void OnClick()
	{
		if(_type == fcE_BOARD_ITEM_TYPE.More)
		{
			fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.p_skill_detail_popup.p_skill_board.MoreItemsReq();
		}
	}
	
	private void Event_Click(string name)
	{
		if(name == _recommand)
		{
			fcSingleton<fcNetManager>.Instance.m_WebHandler_Board.BoardLike(_info.ArticleNo);
		}
		else if(name == _btn_delete)
		{
			// The post is removed only when OK is confirmed.
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Board_Remove_Message", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE type){
				if(type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
				{
					fcSingleton<fcNetManager>.Instance.m_WebHandler_Board.RemoveMyPost();
				}
			});
		}
	}
	
	public void UpdateRecommandCount(short count)
	{
		// Writes the count into the "Label" child of the Recommand button.
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _recommand, "Label", count.ToString(), false);
	}
}
