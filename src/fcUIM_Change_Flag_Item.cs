/*
 * A selectable country row for the flag-change list: SetData fills the name, code and icon, and a
 * click on BG calls SetFlag, which shows the selection marker and passes this row to the main UI's
 * flag-change window when both exist.
 */
using UnityEngine;

public class fcUIM_Change_Flag_Item : MonoBehaviour
{
	private const string _btn_bg = "BG";

	private GameObject _go_select = null;
	private UITexture _flag = null;

	private string _country_code = string.Empty;
	public string p_country_code
	{
		get { return _country_code; }
		set { _country_code = value; }
	}

	private string _country_name = string.Empty;
	public string p_country_name
	{
		get { return _country_name; }
		set { _country_name = value; }
	}

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_bg, fcE_SOUND_TYPE.Button);
		_go_select = fcGameObject.FindChild(gameObject, "Select");
		_go_select.SetActive(false);

		fcGameObject.FindComponent(gameObject, "Flag", out _flag);
	}


	void Event_Click(string strName)
	{
		if (strName == _btn_bg)
			SetFlag();
	}

	public void SetData(fcDataInfoFlag data)
	{
		_country_name = data.GetCountryName();
		_country_code = data._code;

		// An empty country code hides the flag texture, and the icon loads asynchronously only
		// when a name is given.
		_flag.gameObject.SetActive((_country_code == string.Empty) ? false : true);
		if (data._icon != string.Empty)
			fcUIManager.Instance.CreateTextureAsync(_flag, data._icon);

		fcUIManager.Instance.SetUILabel(gameObject, "Name_Label", _country_name, false);
	}

	public void SetSelectUI(bool select)
	{
		_go_select.SetActive(select);
	}

	public void SetFlag()
	{
		SetSelectUI(true);

		if (fcUIManager.Instance.p_main_ui != null && fcUIManager.Instance.p_main_ui.p_flag_change_window != null)
			fcUIManager.Instance.p_main_ui.p_flag_change_window.FlagClose(this);
	}
}
