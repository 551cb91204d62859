/*
 * A single country row in the guild search flag list. SetData fills the name label and the flag
 * texture from a flag data row. Clicking the row background marks it selected and passes the item
 * to the guild list's search window through FlagClose.
 */
using UnityEngine;

public class fcUIM_Guild_CountryItem : MonoBehaviour
{
    const string _btn_bg = "BG";

    string _country_code = string.Empty;
    public string p_country_code { get { return _country_code; } set { _country_code = value; } }
    string _country_name = string.Empty;
    public string p_country_name { get { return _country_name; } set { _country_name = value; } }

    GameObject _go_select;

    UITexture _flag;

    void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _btn_bg, fcE_SOUND_TYPE.Button);

        _go_select = fcGameObject.FindChild(gameObject, "Select");
        _go_select.SetActive(false);

        fcGameObject.FindComponent(gameObject, "Flag", ref _flag);
    }

    #region UIEvent

    void Event_Click(string strName)
    {
        if (strName == _btn_bg)
        {
            SetFlag();
        }
    }
    #endregion
  
    public void SetData(fcDataInfoFlag data)
    {
        _country_name = data.GetCountryName();
        _country_code = data._code;
        // An empty country code hides the flag image, but the name label is still filled.
        _flag.gameObject.SetActive(_country_code == string.Empty ? false : true);

        // The texture loads asynchronously and is skipped for an empty icon name, so the flag can
        // appear after SetData returns.
        if (data._icon != string.Empty)
            fcSingleton<fcUIManager>.Instance.CreateTextureAsync(_flag, data._icon, null);

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Name_Label", _country_name);
    }

    public void SetSelectUI(bool select)
    {
        _go_select.SetActive(select);
    }

    /// <summary>
    /// Only turns this row's marker on; the previous row's marker must be cleared by the caller, as
    /// CountryScrollView does before calling this.
    /// </summary>
    public void SetFlag()
    {
        SetSelectUI(true);
        
        fcSingleton<fcUIManager>.Instance.p_guild_list_ui.p_search_window.FlagClose(this);
    }
}
