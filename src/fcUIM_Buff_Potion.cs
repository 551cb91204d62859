/*
 * Controls the buff potion panel and its buff info popup. Awake caches the labels, sprites, scroll
 * view and tween, then hides the info popup, the icons and the whole object. The potion button
 * toggles the popup, playing the tween forward and asking the scroll view to build or refresh its
 * items. The purchase button sends the scroll view's selected stat if gold covers the cost, and
 * closes the popup either way. SetInfo asks the server for the current buff. SetBuff checks gold
 * in the main scene and either clears the choice to None or shows it through SetUI, which draws
 * the cost and the potion icon.
 */
using UnityEngine;


public partial class fcUIM_Buff_Potion : MonoBehaviour {
	private string _btn_buff = "Btn_Potion";
	private string _btn_buff_purchase = "Btn_BuffPurchase";
	private string _btn_bg = "TouchBG";

	/// <summary>
	/// The info popup; it starts hidden and OnBack uses its active state to decide whether a back
	/// press was handled.
	/// </summary>
	private GameObject _buff_info;
	private GameObject _buff_potion;

	private fcUIM_Buff_Potion_ScrollView _buff_scrollview;

	private UILabel _contents;
	private UILabel _view_cost;
	private UILabel _gold_cost;
    private UISprite _icon;
	private UISprite _icon_color;

	protected fcUITween _ts;

	#region Property

    public GameObject p_buff_info
    {
        get { return _buff_info; }
        set { _buff_info = value; }
    }

    public GameObject p_buff_potion
    {
        get { return _buff_potion; }
        set { _buff_potion = value; }
    }

	public fcUIM_Buff_Potion_ScrollView p_buff_scrollview
	{
	    get { return _buff_scrollview; }
	}

	public UILabel p_contents_label
	{
		get { return _contents; }
		set { _contents = value; }
	}

	public UILabel p_gold_cost
	{
	    get { return _gold_cost; }
	    set { _gold_cost = value; }
	}

	#endregion

	// Use this for initialization
	void Awake () {
		_buff_info = fcGameObject.FindChild(gameObject, "UIM_BuffInfo");
		fcGameObject.FindComponent<fcUIM_Buff_Potion_ScrollView>(_buff_info, "Buff_ScrollView", ref _buff_scrollview, false);
	    _buff_potion = fcGameObject.FindChild(gameObject, "BuffPotion");
		_buff_info.SetActive(false);
		fcGameObject.FindComponent<UILabel>(gameObject, "Buff_Contents_Label", ref _contents, false);
		fcGameObject.FindComponent<UILabel>(gameObject, "Buff_Cost_View_Label", ref _view_cost, false);
		fcGameObject.FindComponent<UILabel>(gameObject, "Buff_Cost_Label", ref _gold_cost, false);
		fcGameObject.FindComponent<UISprite>(gameObject, "Buff_Icon", ref _icon, false);
		fcGameObject.FindComponent<UISprite>(gameObject, "Potion", ref _icon_color, false);
		
		fcUIEventButton.EventClick(gameObject, _btn_buff, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_buff_purchase, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_bg, fcE_SOUND_TYPE.Button);
		_ts = fcGameObject.FindComponent<fcUITween>(gameObject, "BG", ref _ts, true);
	    gameObject.SetActive(false);
		_icon.gameObject.SetActive(false);
		_icon_color.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Returns true when a back press was used to close the open info popup, and false otherwise so
	/// the caller can handle it.
	/// </summary>
	public bool OnBack()
	{
        if (_buff_info != null && _buff_info.activeSelf)
        {
			_Close();
            return true;
        }
        return false;
	}

	private void Event_Click(string event_name)
	{
		if(event_name == _btn_buff)
		{
			// The same button opens the popup when it is hidden and closes it when it is shown.
			if(!_buff_info.activeSelf)
			{
				_buff_info.SetActive(true);
				if(_ts != null)	_ts.Forward();

				_buff_scrollview.CreateItem();
			}
			else
			{
				_Close();
			}
		}
		else if(event_name == _btn_buff_purchase)
		{
			// Cost stays 0 when no stat is selected, so a None choice always passes the gold check
			// and is sent as is.
			int cost = 0;
			if(_buff_scrollview.p_select_buff != fcE_CHARACTER_STAT_TYPE.None)
				cost = fcSingleton<fcDataManager>.Instance.GetCharacterBuffCost(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);
			
			// For example, with 500 gold and a cost of 1000 the popup closes and no request is
			// sent.
			if(cost > fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold) 
			{
				_Close();
				return;
			}
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_SetAdditoryBattleStatReq(_buff_scrollview.p_select_buff);
			_Close();
		}
		else if(event_name == _btn_bg)
		{
			_Close();
		}
	}

	public void SetInfo()
	{
		if(_buff_potion != null)
		   _buff_potion.SetActive(true);
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_GetAdditoryBattleStatReq();
	}
    public void SetBuff()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_buff_purchase, "GT_Buff_Select", true);
        // The button label is set in any scene, but the gold check and the reset run only in the
        // main scene.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.MainScene) return;
		// When gold is short, the choice is reset to None and that None is sent to the server
		// rather than kept as a local state.
		if(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold <
		   fcSingleton<fcDataManager>.Instance.GetCharacterBuffCost(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level))
		{
			fcSingleton<fcPlayerInfo>.Instance.p_select_character_buff = fcE_CHARACTER_STAT_TYPE.None;
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_SetAdditoryBattleStatReq(fcSingleton<fcPlayerInfo>.Instance.p_select_character_buff);
		}
		else
		{
			SetUI(fcSingleton<fcPlayerInfo>.Instance.p_select_character_buff);
		}
    }

	public void SetUI(fcE_CHARACTER_STAT_TYPE type)
	{
		// The chosen type is stored on the player before drawing, so the scroll view's later
		// CreateItem sees it.
		fcSingleton<fcPlayerInfo>.Instance.p_select_character_buff = type;

		string cost = string.Empty;
		// Count is treated like None and shows a cost of "0".
		if(type != fcE_CHARACTER_STAT_TYPE.None && type != fcE_CHARACTER_STAT_TYPE.Count)
		{
			int goldcost = fcSingleton<fcDataManager>.Instance.GetCharacterBuffCost(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);
			cost = fcSingleton<fcGameText>.Instance.GetNumberComma(goldcost);
		}
		else
		{
			cost = "0";
		}
		_view_cost.text = cost;

		string spritName = string.Empty;
		Color color = new Color();
		// GetPotionInfo fills in the sprite name and tint. When it returns false, both icon
		// sprites are hidden and no other change is made.
		if(fcSingleton<fcUIManager>.Instance.p_titlebar.p_buff_potion.GetPotionInfo(type, ref spritName, ref color) == false)
		{
			_icon.gameObject.SetActive(false);
			_icon_color.gameObject.SetActive(false);
			return;
		}
		_icon.gameObject.SetActive(true);
		_icon_color.gameObject.SetActive(true);
		_icon.spriteName = spritName;
		_icon_color.color = color;
	}

	private void _Close()
	{
		// Without a tween the popup is never hidden; otherwise it hides only after the reverse
		// animation finishes.
		if(_ts == null)	return;
		
		_ts.Reverse(delegate() {
		   _buff_info.SetActive(false);
		});
	}
}
