/*
 * Shows a mission tip window in one of two layouts. Show stores the mission and picks the world
 * boss layout, which rebuilds a boss model view and its title on every call. Other missions get
 * the regular layout, which composes strategy text, either a rank condition or a reward panel, and
 * a skill list. That content is rebuilt only when the mission key differs from _old_mission, the
 * last mission laid out. Close plays the matching tween in reverse and hides the window once it
 * finishes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class fcUIM_TitleBar_GameTip : MonoBehaviour
{
  fcUIM_Reward_UI _reward_window;

  UILabel _label_strategy_contents;
  UILabel _label_recommend_skill;
  UILabel _label_mission_contents;

  fcUIM_TitleBar_TipSrollView _tip_scrollview;
  fcUIM_TitleBar_TipSrollView _tip_label_scrollview;

  protected fcUITween _ts;
  protected fcUITween _worldboss_ts;

  UISprite _tip_label_bg;


  fcDataInfoMission _show_mission;
  fcDataInfoMission _old_mission;

  /// <summary>
  /// Event_Click compares incoming event names against these three child names, and any match
  /// closes the window.
  /// </summary>
  string _btn_tip_window_exit = "Btn_TipWindowExit";
  string _btn_exit = "Btn_Exit";
  string _tip_bg = "TipBG";

  GameObject _go_not_recommend_label;

  GameObject _go_worldoboss;
  GameObject _go_mission;
  fcUIM_WorldBoss_BossView _boss_view;

  // Use this for initialization
  void Awake () 
  { 
    fcGameObject.FindComponent<fcUIM_Reward_UI>(gameObject, "RewardUI", ref _reward_window);


    fcGameObject.FindComponent<UILabel>( gameObject, "Strategy_Contents_Label", ref _label_strategy_contents );
    fcGameObject.FindComponent<UILabel>( gameObject, "RecommendSkill_Label", ref _label_recommend_skill );
    fcGameObject.FindComponent<UILabel>( gameObject, "MissinContents_Label", ref _label_mission_contents );
    fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Strategy_Label", "GT_Help_Tip_MissionStrategy" );
    fcGameObject.FindComponent<fcUIM_TitleBar_TipSrollView>( gameObject, "TipScrollView", ref _tip_scrollview );
    fcGameObject.FindComponent<fcUIM_TitleBar_TipSrollView>( gameObject, "LabelScrollView", ref _tip_label_scrollview );

    fcGameObject.FindComponent<UISprite>( gameObject, "Label_Bg", ref _tip_label_bg );

    // These are the open and close tweens: each layout plays its own forward, and Close reverses
    // the one that matches the last mission type.
    _ts = fcGameObject.FindComponent<fcUITween>(gameObject, "TipWindowBG", ref _ts, true);
    _worldboss_ts = fcGameObject.FindComponent<fcUITween>(gameObject, "WorldbossBG", ref _worldboss_ts, true);

    _go_worldoboss = fcGameObject.FindChild( gameObject, "WorldbossBG" );
    _go_mission = fcGameObject.FindChild( gameObject, "TipWindowBG" );


    fcUIEventButton.EventClick(gameObject, _btn_tip_window_exit, fcE_SOUND_TYPE.Button);
    fcUIEventButton.EventClick(gameObject, _btn_exit, fcE_SOUND_TYPE.Button);
    fcUIEventButton.EventClick(gameObject, _tip_bg, fcE_SOUND_TYPE.Button);

    var result = fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Not_RecommendSkill_Label", "GT_Not_Recommend_Skill" );
    // This label stays hidden until _SetUI finds an empty skill list.
    _go_not_recommend_label = result.gameObject;
    _go_not_recommend_label.SetActive( false );
  }

  void Event_Click(string event_name)
  {
    if (_btn_tip_window_exit == event_name ||
        _tip_bg == event_name ||
        _btn_exit == event_name)
      Close();
  }


  public fcDataInfoMission  p_show_mission
  {
    get
    {
      return _show_mission;
    }
  }
  /// <summary>
  /// Close reads _old_mission, which one of the two layout methods sets, so Show must run before
  /// Close.
  /// </summary>
  public void Show(fcDataInfoMission mi)
  {
    _show_mission = mi;
    this.gameObject.SetActive(true);

    if( _show_mission._mission_type == fcE_MISSION_TYPE.WorldBoss )
    {
      _SetWorldbossUI();
    }
    else
    {
      _SetUI();
    }
  }

  /// <summary>
  /// Any earlier boss view is destroyed first, so repeated calls never stack two boss models.
  /// </summary>
  void _SetWorldbossUI()
  {
    if(_boss_view != null)
    {
      Destroy(_boss_view.gameObject);
    }
    _boss_view = null;

    _go_worldoboss.SetActive(true);
    _go_mission.SetActive(false);

    _old_mission = _show_mission;


    // The stage level is reduced modulo 200 to index the player's world boss records, so a stage
    // level of 205 reads entry 5.
    int stage_level = _old_mission._stage_level % 200;
    int boss_step = fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._player_worldboss_info._info[stage_level].max_step;


    // A max_step of zero or less becomes 1, so the boss lookup always uses a step of at least 1.
    if(boss_step <= 0)
      boss_step = 1;

    // The boss info returned for this mission key and step is used as the character data key for
    // the displayed boss.
    int boss_info = fcSingleton<fcDataManager>.Instance._other_data.GetBossInfo(_old_mission._key, boss_step);

    fcCharacterInfo char_info = new fcCharacterInfo();
    char_info._data_character = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(boss_info, fcE_DATAINFO_TYPE.Character);
    char_info._level = boss_step; // 보스인 경우 레벨 대신 보스 라운드를 올려준다
    
    fcCharacter boss = new fcCharacter(char_info._data_character);
    boss.Init(char_info);

    // The new view places the boss model through CreateBoss, which returns without placing a model
    // if any part of the lookup fails.
    _boss_view = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_WorldBoss_BossView>(null, "UIM_WorldBoss_BossView");
    _boss_view.CreateBoss(boss);

    // The title is the mission name, then a space, then the GT_Boss_Info text.
    fcGameText.Reset();
    fcGameText.Append(_old_mission._name + " ");
    fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Boss_Info"));
    fcSingleton<fcUIManager>.Instance.SetUILabel(_go_worldoboss, "Title_Label", fcGameText.p_temp_text, false);

    fcSingleton<fcUIManager>.Instance.SetUILabel(_go_worldoboss, "Contents_Label", _old_mission._desc, false);

    
    if(_worldboss_ts != null) 
      _worldboss_ts.Forward();
  }

  /// <summary>
  /// Everything inside this check is skipped when the same mission is shown again. The scroll pivot
  /// reset and the open tween below still run on every call.
  /// </summary>
  void _SetUI()
  {
    // 이미 출력한 메세지면 출력하지 않음.
    if(_old_mission == null || _old_mission._key != _show_mission._key)
    {
      if(_boss_view != null)
      {
        Destroy(_boss_view.gameObject);
      }
      _boss_view = null;

      _go_worldoboss.SetActive(false);
      _go_mission.SetActive(true);

      _old_mission = _show_mission;
  

      // 공략 contents


      fcGameText.Reset();


      // The main tip block is skipped for BattleZone missions. Its template's {Equip}, {Level} and
      // {MyPoint} placeholders are filled right after it is appended.
      if(_old_mission._mission_type != fcE_MISSION_TYPE.BattleZone && _old_mission._mission_type != fcE_MISSION_TYPE.WorldBoss)
      {
        fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_MissionTip_Main"));

        fcGameText.Append("\n - " );
        fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_MyBattlePoint"));

        fcGameText.Replace("{Equip}", fcSingleton<fcGameText>.Instance.GetNumberComma(_old_mission._recommend_battle_point) );
        fcGameText.Replace("{Level}",  _old_mission._recommend_level.ToString() );

        fcGameText.Replace("{MyPoint}",  fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.GetBattlePoint(fcE_DECK_TYPE.None  )) );
      }


      // 입장 배틀포인트
      if(_old_mission._enter_battle_point != 0)
      {
        // Each later block adds a separator only if text already exists. A mission that matches no
        // block shows its description alone, with no leading line break.
        if(fcGameText.Length() > 0)
          fcGameText.Append("\n - ");

        fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_EnterBattlePoint"));

        fcGameText.Replace("{BattlePont}", fcSingleton<fcGameText>.Instance.GetNumberComma(_old_mission._enter_battle_point));
      }


      // The auto-skill line needs three things: the AutoSkill content switch on, a positive auto
      // battle point, and a hero level at or above the configured threshold.
      if(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.AutoSkill) == true && _old_mission._auto_battle_point > 0 && 
        fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level >= fcSingleton<fcDataManager>.Instance._other_data._use_auto_skill_level)
      {
        if(fcGameText.Length() > 0)
          fcGameText.Append("\n");

        fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_MissionTip_AutoSkill"));
        fcGameText.Replace("{Equip}", fcSingleton<fcGameText>.Instance.GetNumberComma(_old_mission._auto_battle_point));
      }

      // 스킵 불가 미션
      if(_old_mission._disable_skip)
      {
        if(fcGameText.Length() > 0)
          fcGameText.Append("\n - ");

        fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_MissionTip_DisableSkip"));
      }


      // 미션 설명
      if(fcGameText.Length() > 0)
        fcGameText.Append("\n");


      fcGameText.Append(_old_mission._desc);
      

      _label_strategy_contents.text = fcGameText.p_temp_text;

      // Sprite height를 Label height에 맞춘다.
      _tip_label_bg.height = _label_strategy_contents.height;

      // 미션 contents
      if(_old_mission._mission_type == fcE_MISSION_TYPE.Normal)
      {
        _reward_window.gameObject.SetActive(false);
        _label_mission_contents.gameObject.SetActive(true);

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "MissinInfo_Label", "GT_S_Rank_Condition");

        fcGameText.SetText("GT_GameTip_Srank");
        fcGameText.Replace("{Value}", _old_mission._s_grade_sector_count.ToString() );



        StringBuilder sb_time = new StringBuilder();
        // The S-grade time is scaled by the hero type's clear-time rate and truncated to whole
        // seconds. For example, 150 seconds gives 2 minutes and 30 seconds.
        int time = (int)(_old_mission._s_grade_time * fcSingleton<fcDataManager>.Instance._other_data.GetMIssionClearTimeRate(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type));

        int min = time / 60;
        if(min > 0)
        {
          string_Expension.Reset( sb_time );
          sb_time.Append( fcSingleton<fcGameText>.Instance.GetText("GT_Minutes") );
          // {Value} in the minutes text is replaced before the seconds text is appended. That way
          // the seconds placeholder is left for sec. If both parts are zero, {Time} becomes an
          // empty string.
          sb_time.Replace("{Value}", min.ToString());
        }

        int sec = time % 60;
        if(sec > 0)
        {
          sb_time.Append(" " + fcSingleton<fcGameText>.Instance.GetText("GT_Seconds"));
          sb_time.Replace("{Value}", sec.ToString());
        }

        fcGameText.Replace("{Time}", sb_time.ToString());


        _label_mission_contents.text = fcGameText.p_temp_text;
      }
      else
      {
        // Non-Normal missions show the reward window in place of the S-rank condition text.
        _reward_window.gameObject.SetActive(true);
        _label_mission_contents.gameObject.SetActive(false);

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "MissinInfo_Label", "GT_Reward_Items");

        _reward_window.Init(_old_mission._sub_mission_type, _old_mission);
      }


      //권장 스킬
      List<fcDataInfoSkill> skill_list = new List<fcDataInfoSkill>();

      // The required-skill list is used only when the deck type has one and the lookup for the
      // hero's character type succeeds. Otherwise the mission's recommended list and label are
      // used.
      if(fcSingleton<fcDataManager>.Instance._other_data.IsEssentialSkillList(_old_mission._deck_type ) == false)
      {
        skill_list = _old_mission._recommend_skill_data_list;
        _label_recommend_skill.text = fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_RecommendSkill"); 
      }
      else 
      {
        bool is_success = fcSingleton<fcDataManager>.Instance._other_data.GetEssentialSkillList(_old_mission._deck_type, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type, out skill_list );

        if(is_success)
        {
          _label_recommend_skill.text = fcSingleton<fcGameText>.Instance.GetText("GT_Required_Skill"); 
        }
        else
        {
          skill_list = _old_mission._recommend_skill_data_list;
          _label_recommend_skill.text = fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_RecommendSkill"); 
        }
      }

      // An empty list shows the no-recommendation label, and the scroll view is still rebuilt from
      // that empty list.
      _go_not_recommend_label.SetActive(skill_list.Count <= 0 ? true : false );
      _tip_scrollview.CreateItem(skill_list);
    }



    _tip_label_scrollview.SetPivot( UIWidget.Pivot.Top, -1);

    if(_ts != null) 
      _ts.Forward();
  }

  public void Close()
  {
    // For world boss missions the boss view is destroyed only after the reverse tween completes,
    // so the model stays visible while the window closes.
    if(_old_mission._mission_type == fcE_MISSION_TYPE.WorldBoss)
    {
      _worldboss_ts.Reverse(()=>{
        if(_boss_view != null)
        {
          Destroy(_boss_view.gameObject);
        }
        this.gameObject.SetActive(false);
      });
    }
    else
    {
      _ts.Reverse(()=>{
        this.gameObject.SetActive(false);
      });
    }
  }
}
