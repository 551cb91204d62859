/*
 * Shows one present row and claims it. SetData must run first: it stores the PresentInfo, picks
 * the reward or plain-message panel, fills the text and icon, and caches the item or skill data
 * that GetMail later checks. Get, or Delete confirmed with OK, runs GetMail, which checks the
 * player can take the reward and then sends the open request with the present number.
 */
using UnityEngine;

public class fcUIM_MailBox_Item : MonoBehaviour
{
	private const string			_btn_delete				= "Btn_Delete";
	private const string			_btn_get				= "Btn_Get";

	private PresentInfo				_parent_data			= null;
	private UISprite				_angelstone				= null;
	private UITexture				_reward_tex				= null;
	private UILabel					_contents_label			= null;
	private UILabel					_time					= null;
	private fcDataInfoItem			_item_data				= null;
	private fcDataInfoSkill			_skill_data				= null;
	private GameObject				_skill					= null;
	private GameObject				_item					= null;
	private GameObject				_normal					= null;
	private GameObject				_default				= null;
	private GameObject				_go_message				= null;
	private GameObject				_go_reward				= null;


	public PresentInfo p_parent_data { get{return _parent_data;} }

	void Awake()
	{
		fcGameObject.FindComponent<UISprite>(gameObject,"AngelStone",ref _angelstone);
		fcGameObject.FindComponent<UILabel>(gameObject,"Time_Label",ref _time);
		_skill		= fcGameObject.FindChild(gameObject,"Skill");
		_item		= fcGameObject.FindChild(gameObject,"Item");
		_normal		= fcGameObject.FindChild(gameObject,"Normal");
		_default	= fcGameObject.FindChild(gameObject,"DefaultIcon");
		_go_message	= fcGameObject.FindChild(gameObject,"MessageMail");
		_go_reward	= fcGameObject.FindChild(gameObject,"RewardMail");

		fcUIEventButton.EventClick(gameObject,_btn_get,fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject,_btn_delete,fcE_SOUND_TYPE.Button);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_get, "GT_Get");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_delete, "GT_Delete");
		_skill.SetActive(false);
		_item.SetActive(false);
		_normal.SetActive(false);
		_default.SetActive(false);
		_go_message.SetActive(false);
		// Every panel starts hidden, so that _SetLabel and _TexName each turn on exactly the one
		// that fits the present.
		_go_reward.SetActive(false);
	}

	void Event_Click(string strName)
	{
		if( strName == _btn_get )
		{
			GetMail();
		}		
		else if( strName == _btn_delete )
		{
			fcE_MESSAGE_BOX_TYPE _type = fcE_MESSAGE_BOX_TYPE.OK_CANCEL; 
			Callback_1 callback = (_confirmType) =>
			{
				if (_confirmType == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
				{
					// Confirming the delete dialog with OK runs the same GetMail path as the Get
					// button.
					GetMail();
				}
			};

			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_MailBox_Delete_Message", _type, callback);
		}
	}

	private void GetMail()
	{
		// Each reward type that is checked can stop here with a message box; any type without a
		// case goes straight to the request.
		switch( (fcE_REWARD_TYPE)_parent_data.attach_type )
		{
			case fcE_REWARD_TYPE.Item:
				if(_item_data != null)
				{
					// An item bound to a character type blocks the claim unless that type matches
					// the hero's; None means any hero may take it.
					if(_item_data.p_character_type != fcE_CHARACTER_TYPE.None && 
					   _item_data.p_character_type != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type)
					{
						fcUIG_BoxBase message_box = fcSingleton<fcUIManager>.Instance.p_message_box;
						message_box.ShowMessageFromGameText("GT_MailBox_Error_Message_1", fcE_MESSAGE_BOX_TYPE.OK, null);
						return;
					}
				}
				// One free inventory slot is needed before an item is claimed.
				if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.CheckInvneSlotSize(1,false) == false)
				{
					fcUIG_BoxBase message_box = fcSingleton<fcUIManager>.Instance.p_message_box;
					string message_text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_INVEN_SLOT_FULL_MESSAGE");
					message_box.ShowMessage(message_text, fcE_MESSAGE_BOX_TYPE.OK, null);
					return;
				}
			break;
			case fcE_REWARD_TYPE.AngelStone:
				if(_skill_data != null)
				{
					// A skill stone always has to match the hero's character type, unlike items,
					// which may be unbound.
					if(_skill_data._character_type != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type)
					{
						fcUIG_BoxBase message_box = fcSingleton<fcUIManager>.Instance.p_message_box;
						message_box.ShowMessageFromGameText("GT_MailBox_Error_Message_1", fcE_MESSAGE_BOX_TYPE.OK, null);
						return;
					}
				}
			break;
			case fcE_REWARD_TYPE.Stamina:
				// For stamina rewards attach_value holds the stamina type and attach_count the
				// amount; a false result from MaxStaminaCheck aborts the claim.
				fcE_STAMINA_TYPE	st_type = (fcE_STAMINA_TYPE)_parent_data.attach_value;
				if(fcSingleton<fcUIManager>.Instance.p_purchase.MaxStaminaCheck(st_type,_parent_data.attach_count) == false)
					return;
			break;
		}

		fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_OpenPresentReq(_parent_data.no);
	}

	public void SetData(PresentInfo Data)
	{
		_parent_data = Data;
		// _SetLabel runs before the other two because it fills _item_data and _skill_data, which
		// GetMail relies on.
		_SetLabel();
		_TexName();
		_SetTimeLabel();
	}

	private void _SetLabel()
	{
		// A positive attach_count means a reward mail; zero or less shows only a message.
		if(_parent_data.attach_count > 0)
		{
			_go_reward.SetActive(true);
			fcGameObject.FindComponent<UILabel>(_go_reward,"Contents_Label",ref _contents_label);
			string message_true	=	string.Empty;
			switch((fcE_REWARD_TYPE)_parent_data.attach_type)
			{
				case fcE_REWARD_TYPE.Item:
				{
					if(_parent_data.attach_value != 0)
					{
						_item_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(_parent_data.attach_value, fcE_DATAINFO_TYPE.Item);
						// The label reads as the name, " x", then the count from GetNumberComma;
						// an attach_value of 0 leaves the name empty.
						message_true = _item_data._name + " x";	
					}
				}
				break;
				case fcE_REWARD_TYPE.AngelStone:
				{
					if(_parent_data.attach_value != 0)
					{
						_skill_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(_parent_data.attach_value, fcE_DATAINFO_TYPE.Skill);
						message_true = _skill_data._name + " x";
					}
				}
				break;
				case fcE_REWARD_TYPE.ShopProduct:
				{
					// Scans every shop entry for the one whose key equals attach_value; with no
					// match the name stays empty.
					foreach(fcDataInfoBase db in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop].Values)
					{
						fcDataInfoShop data = db as fcDataInfoShop;
						if(data._key == _parent_data.attach_value)
						{
							// fcGameText's static buffer is reset and then filled, so the result
							// is read from p_temp_text before any other use of it.
							fcGameText.Reset();
							fcGameText.Append(data._shop_name);
							fcGameText.Replace("{Value}", data._shop_sell_value.ToString());
							if(data._shop_sell_type == fcE_SHOP_SELL_TYPE.Buff)
							{
								fcDataInfoPlayerBuff buff	=	fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoPlayerBuff>(data._shop_param1, fcE_DATAINFO_TYPE.PlayerBuff);
								fcGameText.Replace("{Buff}", fcSingleton<fcGameText>.Instance.GetNumberComma(buff._value));
							}
							message_true = fcGameText.p_temp_text;
							break;
						}
					}
				}
				break;
			}
			string count	=	fcSingleton<fcGameText>.Instance.GetNumberComma(_parent_data.attach_count);
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Reward_Value", message_true + count, false);
		}
		else
		{
			_go_message.SetActive(true);
			// _contents_label is looked up inside whichever panel is active, so the message below
			// lands in the visible one.
			fcGameObject.FindComponent<UILabel>(_go_message, "Contents_Label", ref _contents_label);
		}

		_contents_label.text	=	string.Empty;
		if(_parent_data.message_key > 0)
		{
			// The message text key is built from the number, so message_key 5 selects
			// "GT_MailBox_Message_5", and {Value} is replaced by the converted substitution.
			fcGameText.SetText("GT_MailBox_Message_" +_parent_data.message_key.ToString());
			string _message	=	fcNetManager.ConvertString(_parent_data.message_substitution);
			
			// For message key 32 the substitution is a shop key, and the message shows that
			// product's name in its place.
			if(_parent_data.message_key == 32)
				_message	=	_GetShopProductLabel(_message);
			
			fcGameText.Replace("{Value}", _message);
			_contents_label.text	=	fcGameText.p_temp_text;
		}
	}

	private string _GetShopProductLabel(string key)
	{
		string message = string.Empty;
		// The key must be a decimal integer string, or Convert.ToInt32 throws; a key with no shop
		// entry gives an empty name.
		int		item_key = System.Convert.ToInt32(key);
		foreach(fcDataInfoBase db in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop].Values)
		{
			fcDataInfoShop data = db as fcDataInfoShop;
			if(data._key == item_key)
			{
				message	=	data._shop_name;
				break;
			}
		}
		return message;
	}

	private void _SetTimeLabel()
	{
		// At or above 94608000 no remaining time is shown; at or below 3600 the text turns red.
		if(_parent_data.expire_time >= 94608000)
		{
			_time.gameObject.SetActive(false);
		}
		else
		{
			fcGameText.SetText("GT_Remain_Time");
			fcGameText.Replace("{Time}",fcSingleton<fcGameText>.Instance.GetTimeString(_parent_data.expire_time) );
			_time.text	=	fcGameText.p_temp_text;
			if(_parent_data.expire_time <= 3600) _time.color = Color.red;
		}
	}

	private void _TexName()
	{
		// The texture name is looked up once and then used by the group that fits the reward type.
		string name = fcSingleton<fcUIManager>.Instance.GetTextureNameRewardType((fcE_REWARD_TYPE)_parent_data.attach_type, _parent_data.attach_value);
		switch((fcE_REWARD_TYPE)_parent_data.attach_type)
		{
			case fcE_REWARD_TYPE.Gold:
			case fcE_REWARD_TYPE.CaratPurchase:
			case fcE_REWARD_TYPE.CaratReward:
			case fcE_REWARD_TYPE.Stamina:
			case fcE_REWARD_TYPE.SkipCard:
			case fcE_REWARD_TYPE.ShopProduct:
				_normal.SetActive(true);
				fcGameObject.FindComponent<UITexture>(_normal,"Reward_Texture",ref _reward_tex);
				if(name != string.Empty)	fcSingleton<fcUIManager>.Instance.CreateTexture(_reward_tex, name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
				break;
			case fcE_REWARD_TYPE.Item:
				_item.SetActive(true);
				fcGameObject.FindComponent<UITexture>(_item,"Reward_Texture",ref _reward_tex);
				if(name != null) fcSingleton<fcUIManager>.Instance.CreateTexture(_reward_tex, name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
				break;
			case fcE_REWARD_TYPE.AngelStone:
				_skill.SetActive(true);
				fcGameObject.FindComponent<UITexture>(_skill,"Reward_Texture",ref _reward_tex);
				fcDataInfoSkill data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(_parent_data.attach_value, fcE_DATAINFO_TYPE.Skill);
				// If the skill is not found, the stone panel stays visible with no icon and the
				// sprite is left unchanged.
				if(data != null )
				{
					fcSingleton<fcUIManager>.Instance.CreateTexture(_reward_tex, data._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant );
					_angelstone.spriteName = fcSingleton<fcUIManager>.Instance.GetAngelStoneSpriteName(data._item_skillstone_type);
				}
				break;
			// Any other reward type shows the default icon.
			default:
				_default.SetActive(true);
				break;
		}
	}
}
