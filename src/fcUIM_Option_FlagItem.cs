/*
 * Shows one selectable language row with a flag and a localized name. Awake finds the widgets,
 * then SetData fills them, and clicking the toggle asks for confirmation before switching the game
 * language to this row's type.
 */
using UnityEngine;

public class fcUIM_Option_FlagItem : MonoBehaviour {
	public fcE_LANGUAGE_TYPE _item_type; //국가 정보
	
	private const string _btn_toggle = "ToggleBox";
	
	private GameObject _mark;  //체크표시
	
	private UILabel _language;
	private UITexture _flag;

	public GameObject p_mark { get{return _mark;} set{_mark=value;}}
	
	void Awake()
	{
		fcGameObject.FindComponent(gameObject, "Flag", out _flag);
		fcGameObject.FindComponent(gameObject, "Language", out _language);
		fcUIEventButton.EventClick(gameObject, _btn_toggle);		

		_mark =  fcGameObject.FindChild(gameObject, "Checkmark");
		_mark.SetActive(false);
	}
	
	public void SetData(fcE_LANGUAGE_TYPE Data)
	{
		_item_type = Data;
		UpdateLabel();

		// This only turns the checkmark on; rows for other languages keep the hidden state set in
		// Awake.
		if(fcGameServiceType.LANGUAGE_TYPE == _item_type )
		{
			fcGameObject.FindChild(gameObject, "Checkmark").SetActive(true);
		}
		
		string flag_icon_name = fcGameServiceType.GetFlagIconName(Data);
		// An empty icon name hides the flag and skips the texture load.
		_flag.gameObject.SetActive(flag_icon_name != string.Empty);

		if(flag_icon_name != string.Empty)
		{
			fcSingleton<fcUIManager>.Instance.CreateTextureAsync(this._flag, flag_icon_name, null, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
		}
	}

	public void UpdateLabel()
	{
		// The enum member's name is appended to the key prefix, so each language type reads its
		// own text entry.
		string lanauge = fcSingleton<fcGameText>.Instance.GetText("GT_Language_Type_" + _item_type);

		_language.text = lanauge;
	}
	
	void Event_Click(string strName)
	{
		if(strName == _btn_toggle)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Option_Language_Change", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, _CheckToLanguage );				
		}

		
	}

	void _CheckToLanguage( fcE_MESSAGE_BOX_CONFIRM_TYPE confirm )
	{
		// Cancel, or any answer other than OK, leaves the language unchanged.
		if( confirm == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK )
			fcSingleton<fcUIManager>.Instance.p_option_ui.p_language.ChangeLanguage(_item_type);
	}	
}
