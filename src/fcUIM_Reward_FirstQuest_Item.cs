/*
 * Shows one reward row (icon and label) from an fcRewardData, and opens that reward's contents
 * when its "Reward" child is clicked.
 */
using UnityEngine;

public class fcUIM_Reward_FirstQuest_Item : MonoBehaviour {

	const string _info = "Reward";

	fcRewardData _data;	
	
	void Awake ()
	{
		fcUIEventButton.EventClick(gameObject, _info, fcE_SOUND_TYPE.Button);
	}
	
	public void SetData(fcRewardData data)
	{
		_data = data;
		
		// SetRewardItemUI fills the "Reward" child for the data and returns the text that goes
		// into "Reward_Label".
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Reward_Label", 
		                                             fcSingleton<fcUIManager>.Instance.SetRewardItemUI(_data, fcGameObject.FindChild(gameObject, _info)), false);
	}
	
	void Event_Click(string strName)
	{
		// Ignored until SetData has stored data.
		if(strName == _info && _data != null) {
			_data.ShowContents();
		}
	}
}
