/*
 * A drag-to-select skill overlay with four skill slots around a point. Awake caches each slot's
 * icon, bounce tween, background sprite and time label, stores the base positions, and hides
 * everything. Init then binds each non-passive hero skill to the slot for its skill_position.
 * ShowAll places the slots around a given point, grays unusable skills and dims all but one.
 * RunSkill, MoveSkill and NotifyMaxCooltime build on ShowAll, and HideUI undoes what they show, so
 * Init must run first or every slot is skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIB_FingerControl : MonoBehaviour {

    public const string _valrelio_line_name = "FincontLine";

    /// <summary>
    /// Index 0 holds "BG" and indexes 1 to 4 hold "BG1" to "BG4"; MoveSkill turns on the one whose
    /// number matches the dragged slot.
    /// </summary>
    GameObject[] _bg = new GameObject[5];
    /// <summary>
    /// The last position given to ShowAll, reused by NotifyMaxCooltime so it re-shows the overlay
    /// at the same spot.
    /// </summary>
    Vector3 _show_pos;
    Vector3[] _bg_pos = new Vector3[5];
    /// <summary>
    /// Two shared materials, the first icon's material and a copy using the shader named with a
    /// "_Gray" suffix; icons only ever swap between these two.
    /// </summary>
    Material _orginal, _gray;

    LineRenderer _line;

    List<fcValrelioSkillInfo> _skill_info_list = new List<fcValrelioSkillInfo>();

    /// <summary>
    /// True from ShowAll until HideUI, because both toggle the main background.
    /// </summary>
    public bool p_is_show 
    {
        get
        {
            return _bg[0].activeSelf;
        }
    }

    void Awake()
    {
        _bg[0] = fcGameObject.FindChild(this.gameObject, "BG");
        for (int i = 0; i < 4; i++)
        {
            //초기화
            GameObject _go_skill_info = fcGameObject.FindChild(this.gameObject, "Skill" + (i + 1).ToString());
            GameObject _go_icon = fcGameObject.FindChild(_go_skill_info, "Icon");            
            UITexture _tex_icon = _go_icon.GetComponent<UITexture>();

            // The gray material is built once from the first slot's icon, so all slots are assumed
            // to share that material.
            if (_orginal == null)
            {
                _orginal = _tex_icon.material;
                _gray = Instantiate(_orginal) as Material;
                _gray.shader = Shader.Find(_orginal.shader.name + "_Gray");
            }

            // The tween is added disabled and plays only when RunSkill restarts it; it scales 1.5
            // to 1 over 0.5 s.
            TweenScale _ts_root = _go_skill_info.GetComponent<TweenScale>();
            if (_ts_root == null)
            {
                _ts_root = _go_skill_info.AddComponent<TweenScale>();
                _ts_root.from = new Vector3(1.5f, 1.5f, 1.5f);
                _ts_root.to = new Vector3(1f, 1f, 1f);
                _ts_root.duration = 0.5f;
                _ts_root.method = UITweener.Method.BounceIn;
                _ts_root.enabled = false;
            }

            UISprite _bg_sp = null;
            fcGameObject.FindComponent<UISprite>(_go_skill_info, "BG", ref _bg_sp, false);

            UILabel _time_lb = null;
            fcGameObject.FindComponent<UILabel>(_go_skill_info, "Time", ref _time_lb, false);

            fcValrelioSkillInfo _info = new fcValrelioSkillInfo();
            _info.icon = _tex_icon;
            _info.go = _go_skill_info;
            // The prefab offset of the slot; ShowAll adds the show position to it, so it must be
            // captured before the slot is ever moved.
            _info.go_pos = _go_skill_info.transform.localPosition;
            _info.ts = _ts_root;
            _info.bg = _bg_sp;
            _info.time = _time_lb;
            
            _skill_info_list.Add(_info);
            _go_skill_info.SetActive(false);

            // BG1 to BG4 are filled here so the next loop can walk all five entries.
            _bg[i + 1] = fcGameObject.FindChild(this.gameObject, "BG" + (i + 1).ToString());
        }


        for (int i = 0; i < 5; i++)
        {
            _bg[i].SetActive(false);
            _bg_pos[i] = _bg[i].transform.localPosition;
        }
    }

    public void Init()
    {
        fcCharacter _hero =  fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero;

        // Slot index i takes skills with skill_position i, so position 0 goes to "Skill1". If two
        // skills share a position, the later one in the dictionary wins, and a slot with no match
        // keeps its previous skill.
        for (int i = 0; i < 4; i++)
        {
            foreach (fcSkill _skill in _hero.p_battle_skill_list.Values)
            {
                if (_skill.p_skill_type == fcE_SKILL_TYPE.Passive) continue;
                if (_skill.skill_position == i)
                {
                    fcValrelioSkillInfo _info = _skill_info_list.Find(
                        delegate(fcValrelioSkillInfo item)
                        {
                            return item.go.name == "Skill" + (i + 1).ToString();
                        });

                    if (_info == null) continue;

                    fcSingleton<fcUIManager>.Instance.CreateTexture(_info.icon, _skill.p_data_skill._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                    _info.icon.material = _orginal;
                    _info.skill = _skill;
                }
            }
        }
    }
    public void ShowAll(fcSkill skill, Vector3 pos, bool hide = true)
    {
        _show_pos = pos;
        foreach (fcValrelioSkillInfo _info in _skill_info_list)
        {
            if (_info.skill == null) continue;

            if (_info.skill.IsUseSkillTime() 
                && fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.IsUseSkillMana(_info.skill))
            {
                _info.icon.material = _orginal;
                _info.time.text = string.Empty;
            }
            else
            {
                _info.icon.material = _gray;

                // Only a partly elapsed cooldown shows a number, truncated: with max 10 and
                // current 3.6 the label reads "6". A current value of 0 or of the max shows
                // nothing.
                if (_info.skill.p_current_cooltime > 0f && _info.skill.p_current_cooltime < _info.skill.p_max_cooltime)
                {
                    _info.time.text = ((int) (_info.skill.p_max_cooltime - _info.skill.p_current_cooltime)).ToString();
                }
                else
                {
                    _info.time.text = string.Empty;
                }
            }

            // A null skill leaves every bound slot at 0.3 alpha.
            if (skill == _info.skill )
            {
                _info.icon.alpha = 1f;
                _info.bg.alpha = 1f;
            }
            else
            {
                _info.icon.alpha = 0.3f;
                _info.bg.alpha = 0.3f;
            }
            _info.go.transform.localPosition = _info.go_pos + pos;
            _info.go.SetActive(true);
        }

        _bg[0].SetActive(true);
        _bg[0].transform.localPosition = _bg_pos[0] + pos;
        for (int i = 1; i < 5; i++)
        {
            _bg[i].SetActive(false);
            _bg[i].transform.localPosition = _bg_pos[i] + pos;
        }

        // Cancelling first means repeated calls restart the one-second hide instead of letting an
        // earlier timer hide the overlay early.
        CancelInvoke("HideUI");
        if (hide)
        {
            Invoke("HideUI", 1.0f);
        }
    }

    public void RunSkill(fcSkill skill, Vector3 pos)
    {
        if (_skill_info_list.Count == 0) return;

        // ShowAll already schedules HideUI. This loop restarts the bounce on the released slot,
        // and the drag line is hidden.
        ShowAll(skill, pos);
        foreach (fcValrelioSkillInfo _info in _skill_info_list)
        {
            if (_info.skill == skill)
            {
                _info.icon.alpha = 1f;
                _info.bg.alpha = 1f;

                // Disabling and resetting first makes a tween that is still playing start again
                // from scale 1.5.
                _info.ts.enabled = false;
                _info.ts.ResetToBeginning();
                _info.ts.PlayForward();
            }
            else
            {
                _info.icon.alpha = 0.3f;
                _info.bg.alpha = 0.3f;
            }
        }

        if (_line != null)
        {
            _line.gameObject.SetActive(false);
        }

        Invoke("HideUI", 1f);
    }

    public void MoveSkill(fcSkill skill, Vector3 pos)
    {
        if (_skill_info_list.Count == 0) return;

        // Passing false keeps the overlay up for the whole drag. ShowAll also puts every slot back
        // at its base position before the dragged one is moved.
        ShowAll(skill, pos, false);
        // Stays 0 when the skill is in no slot, which leaves all four numbered backgrounds off.
        int _skill_idx = 0;
        foreach (fcValrelioSkillInfo _info in _skill_info_list)
        {
            if (_info.skill == skill)
            {
                if (_info.skill.IsUseSkillTime()
                && fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.IsUseSkillMana(_info.skill))
                {
                    if (_orginal != _info.icon.material)
                    {
                        _info.icon.material = _orginal;
                    }
                }
                else
                {
                    if (_gray != _info.icon.material)
                    {
                        _info.icon.material = _gray;
                    }
                }

                // The line is built once and reused. It sits in the slots' parent on layer 8,
                // drawn in local space at z -10, and narrows from 0.2 at its end to 0 at its
                // start.
                if (_line == null)
                {
                    _line = fcSingleton<fcLineRenderer>.Instance.CreateLine(0.2f, 4, Color.white, _valrelio_line_name);
                    _line.gameObject.layer = 8;
                    _line.gameObject.transform.parent = _info.go.transform.parent;
                    _line.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                    _line.gameObject.transform.localPosition = new Vector3(0f, 0f, -10f);
                    _line.useWorldSpace = false;
                    _line.SetWidth(0f, 0.2f);
                }

                _line.gameObject.SetActive(true);
                Vector3 _top = (fcSingleton<fcUIManager>.Instance.GetScreenMousePos()) - pos;


                float _dist_limit = 300f;
                // The slot follows the raw pointer inside 300 units and is otherwise clamped along
                // the same direction: an offset of (600,0) puts it at pos + (300,0).
                if (_top.magnitude < _dist_limit)
                {
                    _info.go.transform.localPosition = fcSingleton<fcUIManager>.Instance.GetScreenMousePos();
                }
                else
                {
                    _info.go.transform.localPosition = pos + _top.normalized * _dist_limit;
                }

                // Measured again from the slot's final place so the line ends on the slot, not on
                // a far pointer.
                _top = _info.go.transform.localPosition - pos;

                // Four evenly spaced points over three steps: an offset of (300,0) gives points at
                // 0, 100, 200 and 300 from pos.
                float _term = _top.magnitude / 3f;
                Vector3 _term_pos = _top.normalized * _term;
                for (int i = 0; i < 4; i++)
                {
                    _line.SetPosition(i, pos + _term_pos * i);
                }

                _skill_idx = GetIndex(_info);
                break;
            }
        }

        for (int i = 1; i < 5; i++)
        {
            if (_skill_idx == i)
            {
                _bg[i].SetActive(true);
            }
            else
            {
                _bg[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Strips "Skill" from the object name, so "Skill3" gives 3; a name whose remainder is not an
    /// integer makes int.Parse throw.
    /// </summary>
    int GetIndex(fcValrelioSkillInfo info)
    {
        string _name = info.go.name.Replace("Skill", string.Empty);
        return int.Parse(_name);
    }

    /// <summary>
    /// Runs by name through Invoke; it stops tweens, destroys attached effects and hides slots,
    /// backgrounds and the line. The return value is always false.
    /// </summary>
    public bool HideUI()
    {
        foreach (fcValrelioSkillInfo _info in _skill_info_list)
        {
            _info.go.SetActive(false);
            _info.ts.enabled = false;
            
            if (_info.eo != null)
            {
                Destroy(_info.eo.gameObject);
                _info.eo = null;
            }
        }

        for (int i = 0; i < 5; i++)
        {
            _bg[i].SetActive(false);
        }

        if (_line != null)
        {
            _line.gameObject.SetActive(false);
        }

        return false;
    }

    /// <summary>
    /// Every slot's effect is destroyed first, so at most one finger effect exists, and only on the
    /// matching slot whose timer check passes.
    /// </summary>
    public void ShowEffect(fcSkill skill)
    {
        foreach (fcValrelioSkillInfo _info in _skill_info_list)
        {
            if (_info.eo != null)
            {
                Destroy(_info.eo.gameObject);
                _info.eo = null;
            }

            if (_info.skill == skill && skill.IsUseSkillTime() )
            {
                _info.eo = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.FingerSkillEffect, _info.icon.gameObject, 35, 1f);
            }
        }
    }

    public void NotifyMaxCooltime(fcSkill skill)
    {
        // Nothing happens once the hero is not alive; otherwise the overlay reappears at the last
        // position and hides itself after a second.
        if (!fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_live) return;

        ShowAll(skill, _show_pos);
        foreach (fcValrelioSkillInfo _info in _skill_info_list)
        {
            if (_info.eo != null)
            {
                Destroy(_info.eo.gameObject);
                _info.eo = null;
            }

            if (_info.skill == skill)
            {
                _info.eo = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.UISkillMaxCooltime, _info.icon.gameObject, 35, 1f);
            }
        }
    }

    /// <summary>
    /// One record per slot, built in Awake; skill is set by Init, and eo holds the effect currently
    /// attached to the icon, if any.
    /// </summary>
    class fcValrelioSkillInfo
    {
        public UITexture icon;
        public fcSkill skill;
        public GameObject go;
        public Vector3 go_pos;
        public TweenScale ts;
        public UISprite bg;
        public fcEffectObject eo;
        public UILabel time;
    }
}
