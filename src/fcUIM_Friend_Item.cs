/*
 * A single friend row that renders either a game friend (BuddyInfo) or a recommended player
 * (RecommendBuddyInfo), depending on which SetData overload is called. Awake wires its buttons,
 * looks up child widgets and hides the friend, recommend, guild-icon and point-gain sections until
 * data arrives. SetData shows the right section and fills in the name, levels, guild, portrait and
 * flag; for friends it also uses SendStamina to choose whether a stamina button or the cooldown
 * blind is visible. Clicks are routed by child name to community packets, a friend request or a
 * detail popup. GetPoint plays a point-gain tween whose finish callback restores the blind.
 */
using System;
using UnityEngine;

public class fcUIM_Friend_Item : MonoBehaviour
{
	private const string _btn_receive = "Btn_Receive";

	private const string _btn_send = "Btn_Send";

	private const string _btn_request = "Btn_FriendRequest";

	private const string _btn_popup = "BG";

	private TweenAlpha _alpha_move_label;

	private TweenPosition _position_move_label;

	/// <summary>
	/// Only one of these two is set per row, by the matching SetData; the BG click checks
	/// _item_data first.
	/// </summary>
	private BuddyInfo _item_data;

	private RecommendBuddyInfo _recommend_data;

	/// <summary>
	/// The raw name is kept as characters; the owning scroll view converts it to a string to find
	/// the friend's entry when deleting.
	/// </summary>
	private char[] _friend_name;

	private string _recommend_friend_name;

	private UITexture _flag;

	private UILabel _time;

	private UILabel _name;

	private GameObject _go_btn_receive;

	private GameObject _go_btn_send;

	private GameObject _go_blind;

	private GameObject _go_playe_level;

	/// <summary>
	/// Four guild-symbol textures, filled in Awake from the children Icon_01 to Icon_04.
	/// </summary>
	private UITexture[] _icon;

	public BuddyInfo p_item_data
	{
		get
		{
			return this._item_data;
		}
		set
		{
			this._item_data = value;
		}
	}

	public char[] p_friend_name
	{
		get
		{
			return this._friend_name;
		}
		set
		{
			this._friend_name = value;
		}
	}

	public string p_recommend_friend_name
	{
		get
		{
			return this._recommend_friend_name;
		}
		set
		{
			this._recommend_friend_name = value;
		}
	}

	public fcUIM_Friend_Item()
	{
		this._icon = new UITexture[4];
	}

	private void Awake()
	{
		// Builds the names Icon_01 to Icon_04 from i + 1, matching the four slots allocated in the
		// constructor.
		for (int i = 0; i < 4; i++)
		{
			fcGameObject.FindComponent<UITexture>(base.gameObject, string.Concat("Icon_0", i + 1), ref this._icon[i], false);
		}
		this._go_btn_receive = fcUIEventButton.EventClick(base.gameObject, "Btn_Receive", fcE_SOUND_TYPE.Button);
		this._go_btn_send = fcUIEventButton.EventClick(base.gameObject, "Btn_Send", fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(base.gameObject, "Btn_FriendRequest", fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(base.gameObject, "BG", fcE_SOUND_TYPE.Button);
		this._go_blind = fcGameObject.FindChild(base.gameObject, "Blind");
		this._go_playe_level = fcGameObject.FindChild(base.gameObject, "FameBG");
		fcGameObject.FindComponent<UITexture>(base.gameObject, "Flag", ref this._flag, false);
		fcGameObject.FindComponent<TweenAlpha>(base.gameObject, "GetPoint", ref this._alpha_move_label, false);
		fcGameObject.FindComponent<TweenPosition>(base.gameObject, "GetPoint", ref this._position_move_label, false);
		// When the point-gain label finishes moving, _MoveLabelOff hides it and shows the blind.
		this._position_move_label.AddOnFinished(new EventDelegate(new EventDelegate.Callback(this._MoveLabelOff)));
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Name_Label", ref this._name, false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Time_Label", ref this._time, false);
		// The logout time stays hidden until SetData finds the friend offline.
		this._time.text = string.Empty;
		this._time.gameObject.SetActive(false);
		fcGameObject.FindChild(base.gameObject, "Icon").SetActive(false);
		fcGameObject.FindChild(base.gameObject, "FriendList").SetActive(false);
		fcGameObject.FindChild(base.gameObject, "GetPoint").SetActive(false);
		fcGameObject.FindChild(base.gameObject, "RecommendFriend").SetActive(false);
		// Default guild text, shown until SetData reports a guild.
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "Guild_Label", "GT_Guild_NotGuild", true);
	}

	public void _MoveLabelOff()
	{
		this._go_blind.SetActive(true);
		fcGameObject.FindChild(base.gameObject, "GetPoint").SetActive(false);
	}

	private void _MoveLabelOn()
	{
		fcGameObject.FindChild(base.gameObject, "GetPoint").SetActive(true);
		// Enabling both tweens starts the movement and fade of the GetPoint label.
		this._position_move_label.enabled = true;
		this._alpha_move_label.enabled = true;
	}

	private void _SetGuildInfo(string guildname, short[] symbol)
	{
		fcGameObject.FindChild(base.gameObject, "Icon").SetActive(true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "Guild_Label", guildname, false);
		fcSingleton<fcUIManager>.Instance.SetGuildIcon(this._icon, symbol);
	}

	private void _SetLabel()
	{
		this._name.text = fcNetManager.ConvertString(this._friend_name);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, "Btn_Receive", "GT_Get", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, "Btn_Send", "GT_Send", true);
		fcGameText.SetText("GT_Remain_Time");
		// With no cooldown running, the blind shows the full cooldown length (the configured value
		// times 3600 seconds); otherwise it shows the seconds left.
		if (this._item_data.help_remain_sec <= 0)
		{
			fcGameText.Replace("{Time}", fcSingleton<fcGameText>.Instance.GetTimeString(fcSingleton<fcDataManager>.Instance._other_data._friend_help_remain_time * 60 * 60));
		}
		else
		{
			fcGameText.Replace("{Time}", fcSingleton<fcGameText>.Instance.GetTimeString(this._item_data.help_remain_sec));
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "Blind_Label", fcGameText.p_temp_text, false);
		// Online friends arrive from the scroll view with a zero logout time, so they get no
		// logout text.
		if (this._item_data.last_logout_time <= (long)0)
		{
			return;
		}
		DateTime dateTime = fcSingleton<fcGameText>.Instance.ConvertRemainTime((ulong)this._item_data.last_logout_time);
		TimeSpan span = dateTime - DateTime.Now;
		// The span's day count picks the colour: 5 or more days shows a red overtime message, 1 to
		// 4 days yellow, and less than a day green; a span of 2 days 6 hours gives Days 2 and
		// yellow text.
		if (span.Days >= 5)
		{
			this._time.text = string.Concat("[FF0000]", fcSingleton<fcGameText>.Instance.GetText("GT_Logout_OverTime", true));
			return;
		}
		fcGameText.SetText("GT_Logout_Time");
		fcGameText.Replace("{Time}", fcSingleton<fcGameText>.Instance.GetOnePartTimeString(this._item_data.last_logout_time));
		if (span.Days >= 1)
		{
			this._time.text = string.Concat("[FFFF00]", fcGameText.p_temp_text);
		}
		else
		{
			this._time.text = string.Concat("[7FFF00]", fcGameText.p_temp_text);
		}
	}

	private void Event_Click(string strName)
	{
		if (strName == "Btn_Receive")
		{
			// Receives help points from this friend, passing the configured point amount.
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_ReceiveBuddyHelpReq(this._item_data.player_no, fcSingleton<fcDataManager>.Instance._other_data._friend_help_point, false);
			return;
		}
		if (strName == "Btn_Send")
		{
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_HelpBuddyReq(this._item_data.player_no);
			return;
		}
		if (strName == "Btn_FriendRequest")
		{
			// Friend requests are ignored while the loading screen is up.
			if (fcSingleton<fcUIManager>.Instance.p_loading.p_is_loading)
			{
				return;
			}
			fcUIM_Friend.RequestFriend(this._recommend_friend_name);
			return;
		}
		if (strName == "BG")
		{
			// The popup is parented to the friend UI and gets the friend data if it is set,
			// otherwise the recommend data.
			fcUIM_Friend_Popup fcUIFriendPopup = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Friend_Popup>(fcSingleton<fcUIManager>.Instance.p_friend_ui.gameObject.transform, "UIM_Friend_Popup", true);
			if (this._item_data != null)
			{
				fcUIFriendPopup.AddData(this._item_data);
			}
			else if (this._recommend_data != null)
			{
				fcUIFriendPopup.AddData(this._recommend_data);
			}
		}
	}

	public void GetPoint()
	{
		fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.UpdateUILabel();
		// Hides the receive button, sets the moving label to "+" and the configured amount, then
		// starts the tween.
		this._go_btn_receive.SetActive(false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "Move_Label", string.Concat("+", fcSingleton<fcDataManager>.Instance._other_data._friend_help_point.ToString()), false);
		this._MoveLabelOn();
	}

	public void SendStamina()
	{
		// All three states are hidden and then exactly one is shown: a help_remain_sec of exactly
		// 0 shows the send button; otherwise nothing to receive shows the blind, and stamina to
		// receive shows the receive button.
		this._go_btn_receive.SetActive(false);
		this._go_btn_send.SetActive(false);
		this._go_blind.SetActive(false);
		if (this._item_data.help_remain_sec == 0)
		{
			this._go_btn_send.SetActive(true);
		}
		else if (this._item_data.can_get_stamina <= 0)
		{
			this._go_blind.SetActive(true);
		}
		else
		{
			this._go_btn_receive.SetActive(true);
		}
	}

	public void SetData(BuddyInfo data)
	{
		this._item_data = data;
		this._friend_name = this._item_data.name;
		fcGameObject.FindChild(base.gameObject, "FriendList").SetActive(true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "Fame_Label", data.player_level.ToString(), false);
		// The player-level badge is shown only for a positive player_level.
		this._go_playe_level.SetActive((data.player_level <= 0 ? false : true));
		this.SendStamina();
		// Any is_login other than 1 counts as offline: grey name, visible logout time and hidden
		// access icon.
		if (this._item_data.is_login != 1)
		{
			this._name.color = Color.gray;
			this._time.gameObject.SetActive(true);
			fcGameObject.FindChild(base.gameObject, "AccessIconOn").SetActive(false);
		}
		else
		{
			fcGameObject.FindChild(base.gameObject, "AccessIconOn").SetActive(true);
		}
		// _SetLabel runs after SendStamina and the login check and reads the same _item_data.
		this._SetLabel();
		string guildName = fcNetManager.ConvertString(this._item_data.guild_name);
		// An empty converted guild name shows the no-guild marker and default text; otherwise the
		// guild name and symbol icons are shown.
		fcGameObject.FindChild(base.gameObject, "None_Guild").SetActive((guildName.Length <= 0 ? true : false));
		if (guildName.Length <= 0)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "Guild_Label", "GT_Guild_NotGuild", true);
		}
		else
		{
			this._SetGuildInfo(guildName, this._item_data.symbol.symbol);
		}
		GameObject gameObject = fcGameObject.FindChild(base.gameObject, "PlayerIcon");
		// The portrait is drawn only for a positive image id, with sex also choosing the icon
		// name.
		if (this._item_data.image > 0)
		{
			fcSingleton<fcUIManager>.Instance.CreateTexture(gameObject, fcDataManager.GetHeroIconName(this._item_data.image, this._item_data.sex), fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "Level_Label", this._item_data.level.ToString(), false);
		string nationCode = fcNetManager.ConvertString(data.nation_code);
		// The flag is hidden for an empty nation code; otherwise its texture is loaded
		// asynchronously from the code.
		this._flag.gameObject.SetActive((nationCode == string.Empty ? false : true));
        if (nationCode != string.Empty)
        {
            fcSingleton<fcUIManager>.Instance.CreateTextureAsync(this._flag, nationCode, null, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
        }
    }

	public void SetData(RecommendBuddyInfo data)
	{
		this._recommend_data = data;
		// Converted once and kept, so Btn_FriendRequest can send the request by name.
		this._recommend_friend_name = fcNetManager.ConvertString(this._recommend_data.name);
		this._name.text = this._recommend_friend_name;
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "Fame_Label", data.player_level.ToString(), false);
		this._go_playe_level.SetActive((data.player_level <= 0 ? false : true));
		// Shows the recommend section instead of the friend section; no stamina buttons are set up
		// for recommendations.
		fcGameObject.FindChild(base.gameObject, "RecommendFriend").SetActive(true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(base.gameObject, "Btn_FriendRequest", "GT_Friend_FriendRequest", true);
		GameObject gameObject = fcGameObject.FindChild(base.gameObject, "PlayerIcon");
		// leader_key plays the portrait role that image plays for friends.
		if (this._recommend_data.leader_key > 0)
		{
			fcSingleton<fcUIManager>.Instance.CreateTexture(gameObject, fcDataManager.GetHeroIconName(this._recommend_data.leader_key, this._recommend_data.sex), fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "Level_Label", this._recommend_data.level.ToString(), false);
		string guildName = fcNetManager.ConvertString(this._recommend_data.guild_name);
		fcGameObject.FindChild(base.gameObject, "None_Guild").SetActive((guildName.Length <= 0 ? true : false));
		if (guildName.Length <= 0)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "Guild_Label", "GT_Guild_NotGuild", true);
		}
		else
		{
			this._SetGuildInfo(guildName, this._recommend_data.symbol.symbol);
		}
		string nationCode = fcNetManager.ConvertString(this._recommend_data.nation_code);
		this._flag.gameObject.SetActive((nationCode == string.Empty ? false : true));
        if (nationCode != string.Empty)
        {
            fcSingleton<fcUIManager>.Instance.CreateTextureAsync(this._flag, nationCode, null, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
        }
    }
}
