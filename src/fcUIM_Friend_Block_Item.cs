using UnityEngine;

/// <summary>
/// Row of the whisper block list: the blocked name and a button that lifts the block.
/// </summary>
public class fcUIM_Friend_Block_Item : MonoBehaviour
{
	const string _btn_unblock = "Btn_Unblock";

	string _name = string.Empty;

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_unblock, fcE_SOUND_TYPE.Button);
	}

	void Event_Click(string strName)
	{
		if (strName != _btn_unblock)
		{
			return;
		}
		fcSingleton<fcUserConfig>.Instance.p_block_name_list.Remove(_name);
		fcSingleton<fcUserConfig>.Instance.SaveBlockName();

		fcUIM_Friend_Block part = fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_block;
		part.UpdateUILabel();
		part.p_block_scrollview.AddItemList();
	}

	public void SetData(string name)
	{
		_name = name;
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Name_Label", name, false);
	}
}
