/*
 * Drives the ranking match screen. It shows the local player's own entry and a row of opponent
 * slots, and routes button presses to refresh, deck saving, battle history, rewards, the shop and
 * battle start. ChangePart clears every panel and requests ranking data. SetEnemyInfo takes the
 * answer, possibly over several packets marked by start and end flags, buffers candidates in
 * _temp_list and fills the panels only on the end packet. RefleshTime turns the stored cooltime
 * deadline and the reward countdown into labels, and the _cooltime it leaves gates both refreshing
 * and StartMission.
 */
using System.Collections.Generic;
using UnityEngine;
using BM;
using System;

public class fcUIM_Stage_RankingMatch : fcUIPart
{

	/// <summary>
	/// 出撃準備
	/// </summary>
	const string _btn_save_deck = "Btn_SaveDeck";
	/// <summary>
	/// ヘルプ
	/// </summary>
	const string _btn_tip = "Btn_Tip";
	/// <summary>
	/// 更新
	/// </summary>
	const string _btn_reflesh = "Btn_Reflesh";
	/// <summary>
	/// 戦歴
	/// </summary>
	const string _btn_battle_history = "Btn_BattleHistory";
	/// <summary>
	/// ランキング
	/// </summary>
	const string _btn_ranking = "Btn_Ranking";
	/// <summary>
	/// ランキング報奨一覧
	/// </summary>
	const string _btn_ranking_reward_info = "Btn_RankingReward";
	/// <summary>
	/// カラットショップ
    /// </summary>
	const string _btn_shop = "Btn_Shop";
	/// <summary>
	/// 報酬受取
	/// </summary>
	const string _btn_get_reward = "Btn_GetReward";

	/// <summary>
	/// Every slot component found under this object in Awake. An opponent goes into the first
	/// inactive slot, so this order is the display order.
	/// </summary>
	List<fcUIM_Stage_RankingMatch_Slot> _slots = new List<fcUIM_Stage_RankingMatch_Slot>();
	fcUITween _tp;
	GameObject _go_my_info;
	fcUIM_WorldBoss_RewardWindow _reward_window;
	fcUIM_RankingMatch_BattleHistoryWindow _history_window;

	/// <summary>
	/// 戦歴
	/// </summary>
	public fcUIM_RankingMatch_BattleHistoryWindow p_history_window
	{
		get { return _history_window; }
		set { _history_window = value; }
	}

	/// <summary>
	/// Candidate whose player number matches the local player, set only on the end packet in
	/// SetEnemyInfo. While it is null, StartMission's skill window callback shows an error instead
	/// of sending a battle request.
	/// </summary>
	RankingMatchCandidateInfo _my_info;
	/// <summary>
	/// Rank chosen in the last StartMission call, read later by the skill window callback when it
	/// sends the start request.
	/// </summary>
	int _enemy_rank;

	UILabel _cooltime_label;
	/// <summary>
	/// Seconds left until the cooltime deadline as of the last RefleshTime call. Zero or negative
	/// means no cooltime.
	/// </summary>
	double _cooltime;
	/// <summary>
	/// Taken from the start packet and set by SetReward. While true, the reward button shows a
	/// message instead of sending a request.
	/// </summary>
	bool _is_rewarded;
	/// <summary>
	/// Reward countdown in seconds, set by SetReward and reduced by the argument passed to
	/// RefleshTime.
	/// </summary>
	int _remain_reward_time;
	GameObject _go_get_reward;

	/// <summary>
	/// Shown while a refresh request is pending, and hidden by Update once _update_time_sum reaches
	/// one second.
	/// </summary>
	GameObject _go_disble;
	/// <summary>
	/// Elapsed seconds since the refresh started. Each frame adds the gap between _update_time and
	/// the current time.
	/// </summary>
	double _update_time_sum;
	System.DateTime _update_time = System.DateTime.Now;
	bool _reflesh;

	/// <summary>
    /// AWake時に1回初期化
    /// </summary>
    void Awake()
	{

		// Children and components are looked up by name once here, and the rest of the class uses
		// these references without null checks.
		_go_my_info = fcGameObject.FindChild(gameObject, "MyInfo");
		_go_get_reward = fcGameObject.FindChild(gameObject, "Is_GetReward");
		_go_disble = fcGameObject.FindChild(gameObject, "Disble");
		// Starts hidden; only a refresh or a deck save shows it.
		_go_disble.SetActive(false);
		

		// コンポーネント取得
		fcGameObject.FindComponent<fcUITween>(gameObject, "Ani", ref _tp);
		fcGameObject.FindComponent<UILabel>(gameObject, "CoolTime_Label", ref _cooltime_label, false);

		// ボタンイベント登録
		fcUIEventButton.EventClick(gameObject, _btn_save_deck);
		fcUIEventButton.EventClick(gameObject, _btn_tip);
		fcUIEventButton.EventClick(gameObject, _btn_reflesh);
		fcUIEventButton.EventClick(gameObject, _btn_battle_history);
		fcUIEventButton.EventClick(gameObject, _btn_ranking);
		fcUIEventButton.EventClick(gameObject, _btn_ranking_reward_info);
		fcUIEventButton.EventClick(gameObject, _btn_shop);
		fcUIEventButton.EventClick(gameObject, _btn_get_reward);


		// UIスロットの取得
		fcGameObject.FindComponentsInchild(gameObject, ref _slots);
		fcGameObject.FindComponent<fcUIM_RankingMatch_BattleHistoryWindow>(gameObject, "BattleHistoryWindow", ref _history_window, false);
		// The history window starts closed. The history button opens it and OnBack closes it.
		_history_window.gameObject.SetActive(false);

	}

	/// <summary>
	/// オブジェクトが有効になる時に毎回初期化
	/// </summary>
	void OnEnable()
	{

		//スライド初期位置を設定
		_tp.Forward();

	}

	/// <summary>
	/// ラベルの初期化
	/// </summary>
	void ResetUILabel()
	{
		// ミッション名の初期化
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", "GT_RankingMatch", true);

		// 自分の情報の初期化
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "BattlePoint_Label", string.Empty, false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Fame_Label", string.Empty, false);

        // 未設定の場合のラベル
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "NoneDeffence_Label", "GT_RankingMatch_Deffence_None", true);

        // 設定の保存ボタンのラベル
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_save_deck, "GT_RankingMatch_Deffence_Save", true);


        // スコア報酬の一覧
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_ranking_reward_info, "GT_RewardList", true);

        // 報酬受け取りボタン
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_get_reward, "GT_GetReward", true);

        // ショップボタン
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_shop, "GT_ShopName_" + fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.DeathMatch), true);

    }

    /// <summary>
    /// BACKキーを押した
    /// </summary>
    public override bool OnBack()
	{

        // Open popups are closed first, one per back press, before the part itself is closed.
        if (_reward_window != null && _reward_window.gameObject.activeSelf)
        {
            _reward_window.Close();
            return true;

        }


        if (_history_window != null && _history_window.gameObject.activeSelf)
        {
            _history_window.Close();
            return true;

        }


        // 戻る
        if (p_scene.p_cur_part == (int)fcE_UI_PART.RankingMatch && gameObject.activeSelf)
		{
			// Otherwise back closes the whole mission, but only when this part is current and
			// visible; in every other case it returns false.
			fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission.CloseAni();
			return true;
		}
		return false;

	}

	/// <summary>
	/// パート切り替え時に初期化
	/// </summary>
	public override void ChangePart()
	{
		ResetUILabel();
        // Stays visible until SetEnemyInfo finds the local player's entry and hides it.
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NoneDeffence_Label", true);

		// プレイヤー情報の初期化
		_InitPlayerInfo(_go_my_info, true);

		//下のスロット情報を初期化
		foreach (fcUIM_Stage_RankingMatch_Slot s in _slots)
		{
			// Clearing also deactivates each slot, and that lets SetEnemyInfo treat inactive slots
			// as free.
			_InitPlayerInfo(s.gameObject);
		}
        _go_get_reward.SetActive(false);

        // Fresh ranking data is requested only after every panel is cleared, so no stale entry
        // stays visible while waiting.
        fcSingleton<fcNetManager>.Instance.m_packetHandler_RankingMatch.Packet_GetRankingMatchInfoReq();
	}


	/// <summary>
	/// 現在のパートを閉じる
	/// </summary>
	public override void ClosePart() { }

	/// <summary>
	/// 画面遷移する
	/// </summary>
	/// <param name="close_by_mission">ミッション用の.</param>
	void CloseSceneMove(bool close_by_mission = false)
	{

		// The scene change waits for the reverse slide to finish. With close_by_mission set, only
		// the animation plays.
		_tp.Reverse(() =>
		{

			//ミッションからの呼び出しではなければ
			if (!close_by_mission)
			{
				// ステージ選択に移動
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.Mission);
			}
		});
	}

	/// <summary>
	/// 画面を閉じるアニメーションを再生する
	/// </summary>
	public void CloseAni()
	{
		// Mission-driven close: the mission info window takes its back step first, then the part
		// slides out without changing scene.
		fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission_info.Onback();
		CloseSceneMove(true);
	}

	/// <summary>
	/// 攻撃陣形を保存する付け
	/// </summary>
	public void SaveDeck()
	{

		// Opens the skill window for the defence deck. Its confirm callback closes the window,
		// then refreshes the list and shows the overlay for one second.
		fcSingleton<fcUIManager>.Instance.p_select_skill.Show(true, fcE_DECK_TYPE.RankingMatchDefense, () =>
		{
			// スキル選択窓を閉じる
			fcSingleton<fcUIManager>.Instance.p_select_skill.Show(false, fcE_DECK_TYPE.None);

            // The timer is reset before the flag is set, so the first Update measures from now
            // rather than from an older _update_time.
            _update_time_sum = 0;
            _update_time = System.DateTime.Now;
            _reflesh = true;
            _go_disble.SetActive(true);
            fcSingleton<fcNetManager>.Instance.m_packetHandler_RankingMatch.Packet_RefreshRankingMatchInfoReq();

        });

	}

    private void Update()
    {
        // Example: frames 0.4 s apart give sums of 0.4, 0.8 and 1.2, so the overlay hides on the
        // third frame and the flag clears.
        if(_reflesh)
        {
            var sps = DateTime.Now - _update_time;
            _update_time = DateTime.Now;
            _update_time_sum += sps.TotalSeconds;
            if(_update_time_sum>=1.0f)
            {
                _go_disble.SetActive(false);
                _update_time_sum = 0;
                _reflesh = false;
            }
        }
        else
        {
            // With no pending refresh, the overlay is forced hidden on every frame.
            _go_disble.SetActive(false);
        }
    }
    /// <summary>
    /// クリックされたとき
    /// </summary>
    void Event_Click(string strName)
	{
		// ステージパートに戻す
		if (strName == _btn_save_deck)
		{
			SaveDeck();

		}
		else if(strName == _btn_tip)
		{
			// The help button only shows a tooltip with the ranking info text.
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Ranking_Info", true), string.Empty);


		}
		else if(strName == _btn_reflesh)
		{

			// 未攻撃かつ攻撃されていなく クールタイムが終わていない場合
			if (_cooltime > 0)
			{
				// While a cooltime runs, refreshing becomes an offer to spend carats on removing
				// it. The removal request is sent only from the purchase confirmation.
				fcGameText.SetText("GT_Ranking_CoolTime_Reflesh");
				fcGameText.Replace("{Cost}", fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcDataManager>.Instance._other_data._rankingmatch_remove_wait_time_cost));
				fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcGameText.p_temp_text, fcSingleton<fcDataManager>.Instance._other_data._rankingmatch_remove_wait_time_cost, fcE_SHOP_BUY_TYPE.Carat, () =>
				{
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_RankingMatch.Packet_RemoveRankingMatchCooltimeReq();

                });
			}
			else
			{

                // With no cooltime, the list refreshes at once and the overlay stays up for at
                // least one second.
                _update_time_sum = 0;
                _update_time = DateTime.Now;
                _reflesh = true;
                _go_disble.SetActive(true);
                fcSingleton<fcNetManager>.Instance.m_packetHandler_RankingMatch.Packet_RefreshRankingMatchInfoReq();
			}
		}

		// 戦歴
		else if (strName == _btn_battle_history)
		{
            // The window is activated before Show is called on it.
            _history_window.gameObject.SetActive(true);
            _history_window.Show();
		}

		// ランキング
		else if (strName == _btn_ranking)
		{
			return;

		}

		// スコア報酬の一覧
		else if (strName == _btn_ranking_reward_info)
		{

			// The reward list window is created once under the tween object and reused on later
			// presses.
			if(_reward_window == null)
			{
				// 通知ウィンドウの生成
				_reward_window = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_WorldBoss_RewardWindow>(_tp.gameObject.transform, "UIM_WorldBoss_RewardWindow", true);
			}
			
			_reward_window.gameObject.SetActive(true);
			// データをセット
			_reward_window.SetData();
			// The titlebar collider is turned off while the reward window is shown.
			fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(false);

		}

		// カラットショップへ
		else if (strName == _btn_shop)
		{
            //盤面の復元予約
            fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);

            //ショップ画面へ
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, (int)fcE_UI_PART.None);
            // After the scene change, the shop UI opens on the part mapped to the DeathMatch shop
            // type, the same mapping used for the shop button's label.
            fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.DeathMatch));


        }

		// 報酬受け取り
		else if (strName == _btn_get_reward)
		{
			// Once the reward is marked as taken, pressing again only shows a message.
			if(_is_rewarded)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Get_Message");
			}
			else
			{
				// 応募
				fcSingleton<fcNetManager>.Instance.m_packetHandler_RankingMatch.Packet_RankingMatchRewardReq();

			}


		}
	}
	
	/// <summary>
	/// 対戦相手の初期化
	/// </summary>
	void _InitPlayerInfo(GameObject player, bool is_me = false)
	{

		// Clears the labels, fame badge and icon texture, then hides the object. With is_me set,
		// the rank and name labels and the flag are left untouched.
		GameObject go = player;

		// 自分の情報の初期化
		fcSingleton<fcUIManager>.Instance.SetUILabel(go, "BattlePoint_Label", string.Empty, false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(go, "Level_Label", string.Empty, false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(go, "Fame_Label", string.Empty, false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(go, "MyRanking_Label", string.Empty, false);

		GameObject fame_bg = fcGameObject.FindChild(go, "FameBG");
		fame_bg.SetActive(false);
        UITexture icon = null;
        fcGameObject.FindComponent<UITexture>(go, "PlayerIcon", ref icon, false);
        icon.mainTexture = null;

        if (is_me == false)
		{
            fcSingleton<fcUIManager>.Instance.SetUILabel(go, "Rank_Label", string.Empty, false);
			fcSingleton<fcUIManager>.Instance.SetUILabel(go, "Name_Label", string.Empty, false);
            GameObject flag = fcGameObject.FindChild(go, "Flag");
            flag.SetActive(false);
		}

		player.SetActive(false);
	}

	/// <summary>
	/// 敵の情報をセットする
	/// </summary>
	/// <param name="data">敵の情報.</param>
	public void SetEnemyInfo(fcPacket_GetRankingMatchInfoAck data)
    {
        // A start packet resets the buffered candidates, the own entry, every slot and the reward
        // flag. Later packets only append.
        if (data.start)
        {
            _temp_list.Clear();
            _my_info = null;

            // UIスロットの生成
		    foreach (fcUIM_Stage_RankingMatch_Slot s in _slots)
		    {
			    s.Init();
            }

            //下のスロット情報を初期化
            foreach (fcUIM_Stage_RankingMatch_Slot s in _slots)
            {
                _InitPlayerInfo(s.gameObject);
            }
            _is_rewarded = data.is_rewarded;

        }

        // Only the first candidate_count entries are read, and null ones are skipped.
        for (int i = 0; i < data.candidate_count; ++i)
        {
            RankingMatchCandidateInfo info = data.candidates[i];
            if (info == null)
            {
                continue;
            }
           _temp_list.Add(info);
        }


        // The buffer is re-sorted by ascending rank after each packet, so slots fill from the best
        // rank. Example: ranks 5, 2 and 9 end up as 2, 5 and 9.
        _temp_list.Sort(delegate (RankingMatchCandidateInfo x, RankingMatchCandidateInfo y)
        {
            if (x.rank < y.rank)
            {
                return -1;

            }

            if (x.rank > y.rank)
            {
                return 1;

            }

            return 0;

        });
        // Panels are filled only on the end packet, after the cooltime and reward labels are
        // refreshed.
        if (data.end)
        {
            RefleshTime();
            foreach (RankingMatchCandidateInfo info in _temp_list)
            {
                if (info == null)
                    continue;

                //自分の情報だったら
                if (info.player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
                {
                    // The local player's entry goes to the own-info panel and never takes a slot.
                    _my_info = info;
                    _go_my_info.SetActive(true);

                    fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NoneDeffence_Label", false);

                    // 撃破バトルポイント
                    fcGameText.SetText("GT_RankingMatch_BattlePoint");
                    fcGameText.Replace("{Point}", fcSingleton<fcGameText>.Instance.GetNumberComma(_my_info.battle_point));
                    fcSingleton<fcUIManager>.Instance.SetUILabel(_go_my_info, "BattlePoint_Label", fcGameText.p_temp_text, false);
                    // 名前
                    fcSingleton<fcUIManager>.Instance.SetUILabel(_go_my_info, "Name_Label", fcNetManager.ConvertString(_my_info.name), false);
                    // 順位
                    fcGameText.SetText("GT_Th");
                    fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(_my_info.rank));
                    // The next write replaces the Name_Label text set above with "Lv." plus the
                    // local hero level and the local player's name.
                    fcSingleton<fcUIManager>.Instance.SetUILabel(_go_my_info, "MyRanking_Label", fcGameText.p_temp_text, false);
                    // 自分情報の判定にプレイヤー情報を突っ込む
					fcSingleton<fcUIManager>.Instance.SetUILabel(_go_my_info, "Name_Label", "Lv." + fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level + " " + fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name, false);
                    // 名声レベル
                    // 0の場合は表示しない
                    if (_my_info.level > 0)
                    {
                        // Fame_Label is written only for a positive level; otherwise it keeps the
                        // empty text set by _InitPlayerInfo.
                        fcSingleton<fcUIManager>.Instance.SetUILabel(_go_my_info, "Fame_Label", _my_info.level.ToString(), false);
                    }
                    // 0の場合は表示しない
                    GameObject fame_bg = fcGameObject.FindChild(_go_my_info, "FameBG");
                    fame_bg.SetActive(_my_info.level > 0 ? true : false);

                    // アイコン
                    GameObject icon = fcGameObject.FindChild(_go_my_info, "PlayerIcon");
                    fcSingleton<fcUIManager>.Instance.CreateTexture(icon, fcDataManager.GetHeroIconName(_my_info.hero_key, 1), fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

                    // 国旗
                    UITexture flag = null;
                    fcGameObject.FindComponent<UITexture>(_go_my_info, "Flag", ref flag, false);
                    fcSingleton<fcUIManager>.Instance.SetFlagDataUI(flag, _my_info.nation_code);
                }
                else
                {
                    // 相手側の情報をセット
                    foreach(fcUIM_Stage_RankingMatch_Slot slot in _slots)
                    {
                        // Each opponent takes the first inactive slot. Once all slots are active,
                        // the remaining candidates are not shown.
                        if (slot.gameObject.activeSelf == true)
                            continue;

                        slot.gameObject.SetActive(true);
                        slot.SetData(info);
                        break;
                    }
                }
            }
            
        }
    }


	/// <summary>
	/// 対象の顔情報を取り出す
	/// </summary>
	/// <param name="no">プレイヤーナンバー.</param>
	fcUIM_Stage_RankingMatch_Slot _GetSlot(ulong no)
	{
		// Slots cleared by Init have null data and are skipped. The first slot holding the player
		// number wins.
		foreach (fcUIM_Stage_RankingMatch_Slot s in _slots)
		{
			if (s.p_data != null && s.p_data.player_no == no)
				return s;
		}

		return null;
	}

	/// <summary>
	/// プレイヤーナンバーが存在するかを返す.
	/// </summary>
	public bool GetPlayerNumber(ulong no)
	{
		// True when some slot currently holds data for that player number.
		if(_GetSlot(no) != null)
		{
			return true;
		}

		return false;

	}

	/// <summary>
	/// プレイヤーナンバーを指定して戦闘開始
	/// </summary>
	public void StartMission(ulong no)
	{

		// Resolves the player number to that slot's rank and reuses the rank overload. An unknown
		// number does nothing.
		fcUIM_Stage_RankingMatch_Slot slot = _GetSlot(no);

		if (slot == null)
			return;

		StartMission(slot.p_data.rank);

	}


    /// <summary>
    /// Candidates gathered across the packets between the start and end flags.
    /// </summary>
    List<RankingMatchCandidateInfo> _temp_list = new List<RankingMatchCandidateInfo>();
    public void RefleshTime(int time = 0)
	{
		// 攻撃可能時間を更新
        var cds = fcSingleton<fcPlayerInfo>.Instance.p_rankingmatch_remove_cooltime - DateTime.Now;
        // Example: a deadline 90 seconds ahead gives 90 and shows the cooltime label. A deadline
        // already passed gives a negative value and hides it.
        _cooltime = cds.TotalSeconds;
        // With no argument, the reward countdown stays unchanged. Example: SetReward(30) then
        // RefleshTime(10) leaves 20.
        _remain_reward_time -= time;

        if (_cooltime > 0)
		{
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "CoolTimeBG", true);

            fcGameText.SetText("GT_CoolTime");
            // クールタイム中 + revive_time
			fcGameText.Append(" : " + fcSingleton<fcGameText>.Instance.GetText("GT_Remain_Time", true));
			fcGameText.Replace("{Time}", fcSingleton<fcGameText>.Instance.GetTimeShortString(_cooltime));
			_cooltime_label.text = fcGameText.p_temp_text;
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "CoolTimeBG", false);
		}

		// The reward button shows the remaining wait only when the reward is taken and time
		// remains; otherwise it shows its normal label.
		if(_is_rewarded && _remain_reward_time > 0)
		{
			fcGameText.SetText("GT_Remain_Time");
			fcGameText.Replace("{Time}", fcSingleton<fcGameText>.Instance.GetTimeShortString(_remain_reward_time));
			fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_get_reward, fcGameText.p_temp_text, false);

		}
		else
		{
			// 報酬受け取りボタン
			fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_get_reward, "GT_GetReward", true);

		}

	}

	/// <summary>
	/// 報酬時間を返すサーバからの返事が遅いの、とりあえず時間を受け取って、1秒たてば報酬もらえるよにする.
	/// </summary>
	public void SetReward(int time)
	{
		// Records the countdown and marks the reward as taken, so the button only shows a message.
		// The labels are refreshed at once.
		_remain_reward_time = time;
		_is_rewarded = true;
		RefleshTime();
		_go_get_reward.SetActive(false);
		// The taken state is also stored on the player info, outside this part.
		fcSingleton<fcPlayerInfo>.Instance.p_rankingmatch_reward = true;
        fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(false);


    }

	/// <summary>
	/// 対戦相手を選択して開始する
	/// </summary>
	public void StartMission(int rank)
	{

		// The mission data supplies the stamina cost, deck type and key used below.
		fcDataInfoMission data_mission = fcSingleton<fcDataManager>.Instance._other_data.GetMapKeyByHeroLevelOne(fcE_MISSION_TYPE.RankingMatch, 0, fcE_SUB_MISSION_TYPE.None);

        //決定ウインドウ

        if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.RankingMatch] < data_mission.p_stamina_value)
        {
            // With too little ranking match stamina, the stamina purchase window opens instead of
            // a battle.
            fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcE_STAMINA_TYPE.RankingMatch, false);
            return;
        }

		// The same carat offer as the refresh button, with the start error text in front.
		if(_cooltime > 0)
		{

			fcGameText.SetText("GT_Ranking_StartCoolTime_Error");
			fcGameText.Append("\n" + fcSingleton<fcGameText>.Instance.GetText("GT_Ranking_CoolTime_Reflesh", true));
			fcGameText.Replace("{Cost}", fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcDataManager>.Instance._other_data._rankingmatch_remove_wait_time_cost));
			fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcGameText.p_temp_text, fcSingleton<fcDataManager>.Instance._other_data._rankingmatch_remove_wait_time_cost, fcE_SHOP_BUY_TYPE.Carat, () =>
			{
                fcSingleton<fcNetManager>.Instance.m_packetHandler_RankingMatch.Packet_RemoveRankingMatchCooltimeReq();

            });

		}
		else
		{
			// Stored in a field because the skill window callback runs later and reads it from
			// there.
			_enemy_rank = rank;
			//スキル選択ウインドウ
			fcSingleton<fcUIManager>.Instance.p_select_skill.Show(true, data_mission._deck_type, () =>
			{
				// Without the player's own entry from the last ranking data, no start request is
				// sent and an error message is shown.
				if (_my_info == null)
				{
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Ranking_Deck_Error");
					return;
				}

				fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_StartRankingMatchReq(data_mission._key, _enemy_rank);

			});

		}

	}
}
