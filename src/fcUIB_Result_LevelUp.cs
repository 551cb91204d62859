/*
 * Plays the post-battle level-up display: Show(true) starts two UI effects, sets the level label
 * and, 2.5 seconds later, runs LevelDesc. LevelDesc plays the hero's level dialogue through the
 * shared talk box only for a level above the one stored in fcUserConfig, and every path ends in
 * close, which removes the effects, runs the caller's callback once and hides the object.
 */
using System.Collections.Generic;
using UnityEngine;

//--------------------------------------------------
//--------------------------------------------------
//전투 후 레벨업 연출
public class fcUIB_Result_LevelUp : MonoBehaviour
{
    private fcEffectObject _eo1;
    private fcEffectObject _eo2;

    private GameObject _go_ui;

    private Callback _on_close;

    bool _show_reward = false;

    void Awake()
    {
        _go_ui = fcGameObject.FindChild(gameObject, "UI");
    }

    public void Show(bool show, Callback cb)
    {
        if (show == true)
        {
            base.gameObject.SetActive(show);

            _eo1 = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.Mission_clear, _go_ui, 1000, 1f);
            _eo2 = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.ResultUILevelUp, _go_ui, 1000, 1f);

            var level = 0;
            // Below the max hero level the hero's own level is shown; at the cap the label shows
            // p_base_info.p_level instead.
            if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._max_hero_level)
            {
                level = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level;
                _show_reward = true;
            }
            else
            {
                level = fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level;
                _show_reward = false;
            }

            fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "Level", level.ToString(), false);

            _on_close = cb;
            // Invoke finds LevelDesc by its name string, so renaming that method silently breaks
            // the delay.
            base.Invoke("LevelDesc", 2.5f);
        }
        else
        {
            _show_reward = false;

            close();
        }
    }



    void LevelDesc()
    {
        // Example: with 12 already stored, hero level 12 closes at once, while level 13 looks up
        // dialogue and stores 13 before playing it.
        var level = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level;

        //이전에 본 큰 레벨에 대한 영웅 레벨업 대화를 확인한 경우 바로 보상 확인
        if (level <= fcSingleton<fcUserConfig>.Instance.p_hero_level_desc)
        {
            close();
            return;
        }

        //영웅 레벨 대화
        var desc = fcSingleton<fcDataManager>.Instance._other_data.GetHeroLeveDesc(level);
        if (desc != null)
        {
            //1회만 진행
            fcSingleton<fcUserConfig>.Instance.SaveHeroLevelDesc(level);

            // Copied because HeroLevelDesc removes lines as they are shown.
            var list = new List<string>(desc);

            HeroLevelDesc(list);
        }
        else
        {
            close();
        }
    }

    void HeroLevelDesc(List<string> desc)
    {
        if (desc.Count == 0)
        {
            close();
            return;
        }

        // Each talk box callback drops the line just shown and recurses, so the list shrinks one
        // line per dismissal until Count reaches zero and close runs.
        fcSingleton<fcUIManager>.Instance.p_talk_box.SetData(desc[0], () =>
            {
                if (desc.Count > 0)
                {
                    desc.RemoveAt(0);
                }

                HeroLevelDesc(desc);
            }, true, false, 0);
    }



    void close()
    {
        if (_eo1 != null)
        {
            Destroy(_eo1.gameObject);
            _eo1 = null;
        }
        if (_eo2 != null)
        {
            Destroy(_eo2.gameObject);
            _eo2 = null;
        }

        OnClose();
        base.gameObject.SetActive(false);
    }

    void OnClose()
    {
        if (_on_close != null)
        {
            _on_close();
            _on_close = null;
            // The talk box is hidden only when a callback was still pending, so a second close
            // leaves it alone.
            fcSingleton<fcUIManager>.Instance.p_talk_box.Hide();
        }
    }


}
