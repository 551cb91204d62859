/*
 * Builds the rows of the mail list from the mailbox's present list, newest number first, and keeps
 * a map from present number to row so that a claimed present's row can be removed and the list
 * laid out again.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_MailBox_ScrollView : fcUIScrollView
{
	private Dictionary<ulong, GameObject>	_items			= new Dictionary<ulong,GameObject>();
	

	public override void Init()
	{
		_items.Clear();
		DeleteItemAll();

		List<PresentInfo> mail_list = new List<PresentInfo>();
		
		foreach(PresentInfo info in fcSingleton<fcUIManager>.Instance.p_mailbax_ui.p_present_list.Values)
		{
			// Each PresentInfo object is kept only once, at its last position.
			if(mail_list.Contains(info))
				mail_list.Remove(info);
			
			mail_list.Add(info);
		}
		
		// Sorts by number, highest first: numbers 3, 7, 5 come out as 7, 5, 3.
		mail_list.Sort((PresentInfo x, PresentInfo y) =>
        {
			if (x.no > y.no) return -1;
			if (x.no < y.no) return 1;
            return 0;
        });
		
		foreach(PresentInfo info in mail_list)
		{
			fcUIM_MailBox_Item item = base.AddItem<fcUIM_MailBox_Item>("MailBox_Item");
			item.SetData(info);
			if(_items.ContainsKey(info.no)) _items.Remove(info.no);
			_items.Add(info.no,item.gameObject);
		}

		// The "more" row is added last, after all mail rows.
		if(fcSingleton<fcUIManager>.Instance.p_mailbax_ui.p_more_maile == true)
			base.AddItem<fcUIM_MailBox_More_Item>("Btn_Read_More_Item");
		
		base.AfterDo(UIWidget.Pivot.Top);
	}

	/// <summary>
	/// 받은 우편물 삭제후 재정렬
	/// </summary>
	/// <param name="present_no">삭제할 우편물 넘버</param>	
	public void ItemDeleteRePosition(ulong present_no)
	{
		GameObject item = null;
		if(_items.TryGetValue(present_no, out item) == true)
		{
			fcUIM_MailBox_Item mailbox_item = item.GetComponent<fcUIM_MailBox_Item>();
			/// 알수없는 메세지만 가질 시 보상이 없다.
			if(mailbox_item.p_parent_data.attach_count > 0)
			{
				fcRewardData reward_data	=	new fcRewardData((fcE_REWARD_TYPE)mailbox_item.p_parent_data.attach_type, mailbox_item.p_parent_data.attach_value, mailbox_item.p_parent_data.attach_count);
				fcSingleton<fcUIManager>.Instance.p_reward_popup.Show(reward_data, null, string.Empty, null);
			}
				
			Destroy(item);
			fcSingleton<fcUIManager>.Instance.p_mailbax_ui.p_present_list.Remove(mailbox_item.p_parent_data.no);
			_items.Remove(present_no);
		}
		
		// The label refresh and the layout run even when the number matches no row.
		fcSingleton<fcUIManager>.Instance.p_mailbax_ui.UpdateLabel();
		base.AfterDo(UIWidget.Pivot.Top);
	}

}
