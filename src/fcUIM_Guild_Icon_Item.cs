/*
 * Drives one guild icon entry in a list. Awake wires the "Icon" child's click, caches its texture
 * and hides the "FullBG" overlay; SetData stores the icon info and loads its texture; clicking the
 * icon passes that info to the scroll view two levels up.
 */
using UnityEngine;

public class fcUIM_Guild_Icon_Item : MonoBehaviour
{
    private const string _icon = "Icon";

    private UITexture _icon_tex;
    private fcDataInfoGuildIcon _item_info;

    public fcDataInfoGuildIcon p_item_info 
    { 
        get { return _item_info; }
        set { _item_info = value; }
    }
    
    private void Awake()
    {
        fcUIEventButton.EventClick(this.gameObject, _icon, fcE_SOUND_TYPE.Button);
        // SetData draws into this cached texture, so it relies on Awake having run first.
        fcGameObject.FindComponent<UITexture>(this.gameObject, _icon, ref _icon_tex, false);
        fcGameObject.FindChild(this.gameObject, "FullBG").SetActive(false);
    }

    private void Event_Click(string strName)
    { 
        if(strName == _icon)
        {
            // Selection depends on the item sitting exactly two levels below the scroll view;
            // reparenting breaks it.
            this.gameObject.transform.parent.transform.parent.GetComponent<fcUIM_Guild_IconScollView>().SelectItem(_item_info);
        }
    }
    
    public void SetData(fcDataInfoGuildIcon Data)
    {
        _item_info = Data;
        fcSingleton<fcUIManager>.Instance.CreateTexture(_icon_tex, Data._texture_name, fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);
    }

    public void SetBlindOnOff(bool Value)
    {
        fcGameObject.FindChild(this.gameObject, "FullBG").SetActive(Value); 
    }

}
