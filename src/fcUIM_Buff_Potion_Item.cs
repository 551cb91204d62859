/*
 * Shows one stat buff entry in the buff list. SetData stores the stat type, takes the icon sprite
 * and potion tint from the title bar's buff potion, and highlights the entry when it matches the
 * player's current choice. Clicking the entry's BG asks the scroll view to make it the selection.
 */
using UnityEngine;

public class fcUIM_Buff_Potion_Item : MonoBehaviour {
	private const string _select = "BG";

	private GameObject _select_line;
	private fcE_CHARACTER_STAT_TYPE _type;

	private UISprite _icon;
	private UISprite _posion;

	
#region Property
	public GameObject p_select_line
	{
		get { return _select_line; }
		set { _select_line = value; }
	}

	public fcE_CHARACTER_STAT_TYPE p_type
	{
		get { return _type; }
	}
#endregion

	void Awake () {
		fcGameObject.FindComponent<UISprite>(gameObject, "Icon", ref _icon, false);
		fcGameObject.FindComponent<UISprite>(gameObject,"Potion", ref _posion, false);
		fcUIEventButton.EventClick(gameObject, _select, fcE_SOUND_TYPE.Button);

		_select_line = fcGameObject.FindChild(gameObject, "Select");
	}
	
	private void Event_Click(string event_name)
	{
		if(event_name == _select)
		{
			ChangeBuff();
		}
	}
	/// <summary>
	/// When GetPotionInfo fails, both sprites are hidden and the last sprite and tint stay as they
	/// were.
	/// </summary>
	public void SetData(fcE_CHARACTER_STAT_TYPE type)
	{
		_type = type;
		string spritName = string.Empty;
		Color color = new Color();
		if(fcSingleton<fcUIManager>.Instance.p_titlebar.p_buff_potion.GetPotionInfo(type, ref spritName, ref color) == false)
		{
			_posion.gameObject.SetActive(false);
			_icon.gameObject.SetActive(false);
		}
		else
		{
			_icon.spriteName = spritName;
			_posion.color = color;
		}
		
		// An entry with no sprite name skips the selection step, so its select line keeps its
		// current state.
		if(spritName == string.Empty)	return;
		
		// A match is routed through the scroll view's ChangeBuff so that the previous highlight is
		// also cleared.
		if(fcSingleton<fcPlayerInfo>.Instance.p_select_character_buff == _type)
		{
			ChangeBuff();
		}
		else
		{
			_select_line.SetActive(false);
		}
	}

	public void ChangeBuff()
	{
		fcSingleton<fcUIManager>.Instance.p_titlebar.p_buff_potion.p_buff_scrollview.ChangeBuff(_type);
	}
}
