/*
 * Shows one character's health as a gauge split into equal layers, along with its name, level,
 * distance from the player hero and a row of abnormal-state icons. SetTarget picks the target,
 * falling back to the remembered stage boss when given null, and divides max HP into layers. It
 * also resets the labels and rebuilds the icons. UpdateHP then maps current HP to a layer index
 * and a fill inside that layer. When the fill changes, UpdateReduceHP fades overlay sprites over
 * the lost part, and SetColor tints the bar by layer. Awake has to run first, because every method
 * uses the components it finds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fcUIB_BossGageInfo : MonoBehaviour
{
    /// <summary>
    /// The last boss-type target. SetTarget(null) returns to it instead of hiding the gauge.
    /// </summary>
    private fcCharacter _stage_boss;
	private fcCharacter _target;

    UISprite _back_color;
    UISprite _fore_color;    
    UISprite _Reduce1;
    UISprite _Reduce2;
    UISprite _target_icon;
    UISprite _bar_bg;    
    UILabel _gage_count;

    UIProgressBar _hp;
    /// <summary>
    /// The layer index from the previous UpdateHP, compared by UpdateReduceHP to detect a layer
    /// change.
    /// </summary>
    int _prev_count;
    int _cur_count;
    float _cur_hp;
    /// <summary>
    /// _value is the leftover of max HP over the layers, plus one. It is subtracted from HP before
    /// dividing by _gage_amount, the HP per layer.
    /// </summary>
    int _value;
    int _gage_amount;

    /// <summary>
    /// Layer colours indexed modulo five. The front bar uses the current layer and the back bar
    /// uses the layer below it.
    /// </summary>
    Color[] _color_list = new Color[] {
                                    new Color(220f/255f,30f/255f,10f/255f), 
                                    new Color(140f/255f,130f/255f,235f/255f),
                                    new Color(0f/255f,110f/255f,200f/255f),
                                    new Color(130f/255f,170f/255f,0f/255f),
                                    new Color(240f/255f,130f/255f,0f/255f),
                                };

    UILabel _name;
    UILabel _level;
    UILabel _distance;

    UIGrid _buff_table;
    List<fcUIB_BuffListItem> _bufflist = new List<fcUIB_BuffListItem>();

    public fcCharacter p_target { get { return _target; } }

    void Awake()
    {
        fcGameObject.FindComponent(gameObject, "HP", ref _hp);
        fcGameObject.FindComponent(gameObject, "ForeColor", ref _fore_color);
        fcGameObject.FindComponent(gameObject, "BackColor", ref _back_color);

        fcGameObject.FindComponent(gameObject, "Count", ref _gage_count);
        fcGameObject.FindComponent(gameObject, "Reduce1", ref _Reduce1);
        fcGameObject.FindComponent(gameObject, "Reduce2", ref _Reduce2);

        fcGameObject.FindComponent(gameObject, "BossIcon", ref _target_icon);
        fcGameObject.FindComponent(gameObject, "Background", ref _bar_bg);

        fcGameObject.FindComponent(gameObject, "BossName", ref _name);
        fcGameObject.FindComponent(gameObject, "BossLevel", ref _level);

        fcGameObject.FindComponent(gameObject, "Distance", ref _distance);

        fcGameObject.FindComponent(gameObject, "List", ref _buff_table);
        _buff_table.gameObject.SetActive(true);
    }

    public void SetTarget(fcCharacter target)
    {
        // With no new target, the gauge is hidden only when no boss is remembered; otherwise the
        // boss is shown again.
        if (target == null)
        {
            if (_stage_boss == null)
            {
                _target = null;
                gameObject.SetActive(false);

                StopCoroutine(UpdateReduceHP());
                StopCoroutine(UpdateDistance());
                return;
            }
            else
            {
                _target = _stage_boss;
            }
        }
        else
        {
            // 기존 target과 같다.
            if (_target != null && _target.p_battle_uid == target.p_battle_uid)
                return;

            // A character of type Boss or above also becomes the remembered stage boss.
            _target = target;
            if (_target.p_data_character._character_type >= fcE_CHARACTER_TYPE.Boss)
            {
                _stage_boss = target;
            }
        }
        
        // The gauge is shown before the liveness check, so a dead target leaves it visible with
        // _target cleared.
        gameObject.SetActive(true);

        // 타겟이 죽으면...리턴
        if (_target != null && _target.p_live == false)
        {
            _target = null;
            return;
        }

        // Named monsters get the middle-boss frame, higher types get the boss frame, and lower
        // types hide the icon.
        if (_target.p_data_character._character_type == fcE_CHARACTER_TYPE.NamedMonster)
        {
            _target_icon.gameObject.SetActive(true);
            _target_icon.spriteName = "MiddleBossGaugeBG";
            _target_icon.MakePixelPerfect();
            _target_icon.transform.localScale = new Vector3(1f, 1f, 1f);
            _bar_bg.spriteName = "Progreesbar_BG00";
        }
        else if (_target.p_data_character._character_type >= fcE_CHARACTER_TYPE.NamedMonster)
        {
            _target_icon.gameObject.SetActive(true);
            _target_icon.spriteName = "BossGaugeBG";
            _target_icon.MakePixelPerfect();
            _target_icon.transform.localScale = new Vector3(1f, 1f, 1f);
            _bar_bg.spriteName = "Progreesbar_BG01";
        }
        else
        {
            _target_icon.gameObject.SetActive(false);
            _bar_bg.spriteName = "NormalGaugeBG";
        }

        // 몇단계까지 있는지 구한다.
        int count = 1;
        if (_target.p_data_character._character_type >= fcE_CHARACTER_TYPE.NamedMonster)
            count = _target.p_data_character._gage_count;
        // Example: max HP 1003 with 4 layers gives _gage_amount 250 and _value 1003 - 1000 + 1 =
        // 4, so at full HP (1003 - 4) / 250 = 3, the top layer.
        _gage_amount = _target.p_max_hp / count;
        _value = _target.p_max_hp - (_gage_amount * count) + 1;

        if (_gage_amount > 0)
            _cur_count = ((_target.p_hp - _value) / _gage_amount);
        else
            _cur_count = 0;

        // _cur_count is primed first so that UpdateHP sees no layer change for a new target.
        UpdateHP(_target);

        _Reduce1.gameObject.SetActive(false);
        _Reduce2.gameObject.SetActive(false);

        // Types above PlayerHero show the name from data, and heroes show their own name.
        if ((int)_target.p_data_character._character_type > (int)fcE_CHARACTER_TYPE.PlayerHero)
            _name.text = _target.p_data_character._name;
        else
            _name.text = _target.p_name;

        _level.text = _target.p_level.ToString();
        _level.color = fcSingleton<fcUIManager>.Instance.p_battle_ui.GetLevelColor(_target.p_level);

        // Buff
        foreach (fcUIB_BuffListItem item in _bufflist)
            GameObject.Destroy(item.gameObject);
        _bufflist.Clear();

        // Rebuilds the icons from the new target's abnormal states. SetAbnormal calls SetTarget
        // again, which returns early because the uid is unchanged.
        foreach (fcAbnormal aitem in _target.p_abnormal_controller.p_abnormal_list.Values)
            SetAbnormal(_target, aitem);

        _buff_table.repositionNow = true;

        StopCoroutine(UpdateDistance());
        // Starts the 0.2-second distance polling for the new target.
        StartCoroutine(UpdateDistance());
    }

    /// <summary>
    /// Adds or refreshes one icon. It ignores events for another character (compared by p_Uid) or
    /// while the gauge is hidden, then passes the event's character to SetTarget.
    /// </summary>
    public void SetAbnormal(fcCharacter target, fcAbnormal abn)
    {       
        if (target != null && _target != null && target.p_Uid != _target.p_Uid)
            return;
        if (gameObject.activeSelf == false)
            return;                

        SetTarget(target);

        // It also ignores abnormals on anyone other than the current target, and icon type None.
        if (_target != null && _target.p_battle_uid != abn.p_target.p_battle_uid)
            return;

        if (abn.p_data_abnormal._icon_type == fcE_ABNORMAL_ICON_TYPE.None)
            return;

        // Items are matched by abnormal uid, so a repeated abnormal updates its existing icon, for
        // example with a new stack count, rather than adding one.
        fcUIB_BuffListItem item = _bufflist.Find((fcUIB_BuffListItem _item) =>
        {
            return (_item.p_info.p_abnormal_uid == abn.p_abnormal_uid);
        });
        if (item == null)
        {
            fcUIB_BuffListItem ff = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIB_BuffListItem>(_buff_table.transform, "buffListItem", true);
            ff.SetData(abn);
            _bufflist.Add(ff);
        }
        else
        {
            item.SetData(abn);
        }

        _buff_table.repositionNow = true;
        
    }
    /// <summary>
    /// Mirrors SetAbnormal. DeleteSet detaches and hides the item before it is destroyed and
    /// removed from the list.
    /// </summary>
    public void RemoveAbnormal(fcCharacter target, AbnormalInfoData abn)
    {
        if (target != null && _target != null && target.p_Uid != _target.p_Uid)
            return;
        if (gameObject.activeSelf == false)
            return;                

        SetTarget(target);

        if (_target != null && _target.p_battle_uid != abn.target_uid)
            return;

        fcUIB_BuffListItem item = _bufflist.Find((fcUIB_BuffListItem _item) =>
        {
            return (_item.p_info.p_abnormal_uid == abn.abnormal_uid);
        });
        if (item == null)
        {
            return;
        }

        item.DeleteSet();
        
        GameObject.Destroy(item.gameObject);
        _bufflist.Remove(item);

        _buff_table.repositionNow = true;        
    }

    /// <summary>
    /// Example with the numbers above: HP 600 gives (600 - 4) / 250 = 2, a bar value of 600 - 500 =
    /// 100, a fill of 0.4 and the label "x 3". A quotient below zero is clamped to layer 0.
    /// </summary>
    public void UpdateHP(fcCharacter info)
    {
        if (_target == null || gameObject.activeSelf == false)
            return;

        if (info.p_battle_uid != _target.p_battle_uid)
            return;

        int damage = info.p_hp - _value;

        int count = damage / _gage_amount;

        if (count < 0)
            count = 0;

        int bar_value = (info.p_hp - (_gage_amount * count));

        _prev_count = _cur_count;
        _cur_count = count;

        // The old fill is kept so that the fade effect can size the span that was lost.
        _cur_hp = _hp.value;
        _hp.value = ((float)bar_value / (float)_gage_amount);

        // A changed fill starts the fade, which also sets the colours; otherwise only the colours
        // are refreshed.
        if (_hp.value != _cur_hp)
            StartCoroutine(UpdateReduceHP());
        else
            SetColor(_cur_count);
    }

    /// <summary>
    /// _hp.value로 바로 사용하지 않고 _cur_hp에 보관한 이유
    /// _hp.value를 사용하면 여러번에 damage를 받을 경우 연결하기 힘들어진다. 
    /// </summary>
    /// <returns></returns>
    IEnumerator UpdateReduceHP()
    {
        SetColor(_cur_count);

        // Reduce1 starts at the right edge of the new fill.
        float x_pos = _hp.foregroundWidget.transform.localPosition.x + _hp.foregroundWidget.localSize.x * _hp.value;

        Vector3 pos = _Reduce1.transform.localPosition;
        pos.x = x_pos;
        _Reduce1.transform.localPosition = pos;

        _Reduce1.gameObject.SetActive(true);
        _Reduce1.alpha = 1.0f;

        float size_rate = _cur_hp - _hp.value;
        float reduce2_size_rate = _cur_hp;

        // After a layer change, Reduce1 covers from the new fill to the end of the bar, and
        // Reduce2 shows the whole old fill at its former width.
        if (_cur_count != _prev_count)
        {
            size_rate = 1.0f - _hp.value;

            _Reduce2.gameObject.SetActive(true);
            _Reduce2.alpha = 1.0f;

            _Reduce2.width = (int)(_hp.foregroundWidget.localSize.x * reduce2_size_rate);
        }

        float size = _hp.foregroundWidget.localSize.x * size_rate;
        _Reduce1.width = (int)size;

        while (true)
        {
            // Alpha drops by deltaTime each frame, so the overlays fade in about a second, then
            // are hidden with alpha reset for the next use.
            if (_Reduce1.alpha < 0)
            {
                _Reduce1.gameObject.SetActive(false);
                _Reduce1.alpha = 1.0f;

                if (_Reduce2.gameObject.activeSelf)
                {
                    _Reduce2.gameObject.SetActive(false);
                    _Reduce2.alpha = 1.0f;
                }
                yield break;
            }

            _Reduce1.alpha -= Time.deltaTime;

            if (_Reduce2.gameObject.activeSelf)
                _Reduce2.alpha -= Time.deltaTime;

            yield return null;
        }
    }

    /// <summary>
    /// Count 0 leaves the label empty, makes the front colour index 0 and makes the back black,
    /// since (0 - 1) % 5 is -1. Count 6 shows "x 7", with front index 1 and back index 0.
    /// </summary>
    void SetColor(int count)
    {
        if (count > 0)
            _gage_count.text = "x " + (count + 1).ToString();
        else
            _gage_count.text = string.Empty;

        int idx = count % _color_list.Length;
        _fore_color.color = _color_list[idx];

        idx = (count - 1) % _color_list.Length;

        if (idx < 0)
            _back_color.color = Color.black;
        else
            _back_color.color = _color_list[idx];
    }

    /// <summary>
    /// Every 0.2 seconds, writes the distance in whole metres between the server positions of the
    /// player hero and the target. It keeps looping while _target is null and only skips the
    /// update.
    /// </summary>
    IEnumerator UpdateDistance()
    {
        if (_distance == null)
            yield break;
        while (true)
        {
            if (_target != null)
            {
                Vector3 dist = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_server_position - _target.p_server_position;
                _distance.text = ((int)dist.magnitude).ToString() + "m";
            }

            yield return new WaitForSeconds(0.2f);
        }
    }
    
}
