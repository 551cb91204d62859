/*
 * Shows one row of the chat channel list, with the channel name, a background on even rows and a
 * selection highlight. A click clears every row's highlight through the owning scroll view,
 * highlights this row, and selects the channel in the chat by the label's text. Because of this,
 * p_sv must be set before the row can be clicked.
 */
using UnityEngine;

public class fcUIG_ChannelItem : MonoBehaviour
{
	// Ref
	fcUIG_Channel_Scrollview	_sv;
	UILabel		_language;

	// Attribute
	UISprite	_bg;
	UISprite	_select;

	// Property
	public	fcUIG_Channel_Scrollview p_sv
	{
		get
		{
			return _sv;
		}
		set
		{
			_sv = value;
		}
	}

	public	string		p_name
	{
		get
		{
			// Returns an empty string when no label was found in Awake.
			return _language != null ? _language.text : string.Empty;
		}
	}

	void Awake()
	{
		fcGameObject.FindComponent<UILabel>(gameObject, "Label", ref _language);

		fcGameObject.FindComponent<UISprite>(gameObject, "BG"			, ref _bg);
		fcGameObject.FindComponent<UISprite>(gameObject, "BG_Select"	, ref _select);

		ResetColor();
	}

	public void SetData(string language, int index)
	{
		_language.text						= language;

		// Only even indexes show the background, so rows 0, 2 and 4 are striped and rows 1 and 3
		// are not.
		_bg.gameObject.SetActive(index % 2 == 0 ? true : false);
	}

	public void ResetColor()
	{
		_select.gameObject.SetActive(false);
	}

	public void Select()
	{
		_select.gameObject.SetActive(true);
	}

	//UIButton Event
	void OnClick()
	{
		p_sv.ResetSelect();
		Select();

		fcSingleton<fcUIManager>.Instance.p_chat.p_chat_all.SelectChannel(_language.text);
	}
}
