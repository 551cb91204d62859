/*
 * One abnormal-state icon in the boss gauge's list. SetData stores the abnormal, loads the icon
 * and background tint once, updates the stack label and restarts a countdown. Update then draws
 * that countdown on the cooldown sprite until the duration has passed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class fcUIB_BuffListItem : MonoBehaviour
{    
    fcAbnormal _info;
    UISprite _bg;
    UISprite _cooldown;
    UITexture _icon;

    float _time;
    float _acctime;

    public fcAbnormal p_info { get { return _info; } }
    public string p_icon_name
    {
        get
        {
            // Empty when no texture has been loaded yet.
            if (_icon == null || _icon.mainTexture == null)
                return string.Empty;

            return _icon.mainTexture.name;
        }
    }

    public void Awake()
    {
        fcGameObject.FindComponent(gameObject, "Icon", ref _icon);
        fcGameObject.FindComponent(gameObject, "Cooldown", ref _cooldown);    
    }

    public void SetData(fcAbnormal info)
    {
        _info = info;
        if (_info == null)
            return;
        // The icon and tint are set only while the texture is empty, so later SetData calls on the
        // same item refresh only the stack and the timer.
        if (_icon.mainTexture == null)
        {
            string name = string.Empty;

            // The icon name comes from the effect info for non-skill icons and from skill data
            // otherwise. An empty name loads no texture.
            if (info.p_data_abnormal.p_is_skill_icon == false)
            {
                fcAbnormalEffctInfo index = fcSingleton<fcEffectManager>.Instance.GetAbnormalEffectInfo(info.p_data_abnormal._abnormal_type); 
                if (index != null)
                    name = index.icon;
            }
            else if (info.p_data_abnormal.p_is_skill_icon && info.p_data_abnormal.p_skill_data != null)
                name = info.p_data_abnormal.p_skill_data._icon_name;

            if (name.Length > 0)
            {
                fcSingleton<fcUIManager>.Instance.CreateTexture(_icon, name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
            }            

            _bg = gameObject.GetComponent<UISprite>();

            // Auto icons take green or red from whether the abnormal is a buff; the others follow
            // the data flag.
            if (info.p_data_abnormal.p_is_auto_icon)
                _bg.color = info.p_is_buff ? Color.green : Color.red;
            else if (info.p_data_abnormal.p_is_buff_icon)
                _bg.color = Color.green;
            else
                _bg.color = Color.red;
        }

        if (info.p_stack_count > 1)
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Stack", info.p_stack_count.ToString());
        else
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Stack", string.Empty);

        // Resetting the elapsed time and enabling the component restarts Update's countdown.
        _time = info.p_time;
        _acctime = 0.0f;
        this.enabled = true;
    }

    void Update()
    {

        if (_acctime < _time)
        {
            _acctime += Time.deltaTime;
            // Example: a 10-second abnormal after 2.5 seconds shows a fill of 0.75.
            _cooldown.fillAmount = 1.0f - (_acctime / _time);
        }
        else
        {
            // Disabling stops Update once the time is over; a later SetData enables it
            // again.
            this.enabled = false;
		}
	}

    public void DeleteSet()
    {
        // Detaching from the parent takes the item out of the grid's layout before it is hidden.
        gameObject.transform.parent = null;
        gameObject.SetActive(false);
    }

}
