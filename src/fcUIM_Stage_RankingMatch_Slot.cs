/*
 * Shows one opponent row of the ranking match list and starts a battle against it. The parent part
 * fills the row through SetData and clears it through Init. For entries with no hero number,
 * SetData takes level, hero key, battle point and name from dummy data looked up by rank. The
 * battle button hands the stored rank back to the parent's StartMission.
 */
using UnityEngine;
using BM;
using System;

public class fcUIM_Stage_RankingMatch_Slot : MonoBehaviour
{

	UITexture _icon;
    UITexture _flag;


	/// <summary>
	/// 出撃
	/// </summary>
	const string _btn_battle = "Btn_Battle";
	const string _btn_info = "Btn_Info";

	RankingMatchCandidateInfo _data;
	public RankingMatchCandidateInfo p_data { get { return _data; } }
	fcCharacter _dummy_data;

    /// <summary>
    /// AWake時に1回
    /// </summary>
    void Awake()
	{

		// UIの取得
		fcGameObject.FindComponent<UITexture>(gameObject, "PlayerIcon", ref _icon, false);
        fcGameObject.FindComponent<UITexture>(gameObject, "Flag", ref _flag, false);


		// ボタンイベント登録
		fcUIEventButton.EventClick(gameObject, _btn_battle);
		fcUIEventButton.EventClick(gameObject, _btn_info);

	}

	/// <summary>
	/// クリック
	/// </summary>
	void Event_Click(string strName)
	{
		if (strName == _btn_battle)
		{
			// An empty slot ignores the press.
			if (_data == null)
			{
				return;
			}
			fcSingleton<fcUIManager>.Instance.p_stage_ui.p_ranking_match.StartMission(_data.rank);

		}

		else if (strName == _btn_info)
		{

			if (_data.player_no <= 0 || _data.hero_no <= 0)
			{
				return;
			}

		}
	}

	public void SetData(RankingMatchCandidateInfo data)
	{
        _data = data;

		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_battle, "GT_Ranking_Battle", true);

		bool flg = true;
		string p_name = string.Empty;

		// NPCから取得
		if (_data.hero_no <= 0)
		{

			// ダミーデータを取得
			if (!fcSingleton<fcDataManager>.Instance._other_data.GetRankingMatchDummyData(_data.rank, ref _dummy_data, ref _data.battle_point) || _dummy_data == null )
			{
				// When no dummy data exists for this rank, the slot is cleared and no labels or
				// images are set.
				Init();
				flg = false;
			}

			// 取得できたらデータを置き換える
			else
			{
				// アイコン
				_data.hero_level = (short)_dummy_data.p_level;
				// These writes change the candidate object itself, as does battle_point written
				// through ref above, so every holder of that object sees the dummy values.
				_data.hero_key = (short)_dummy_data.p_CharacterKey;

				_dummy_data.p_name = fcSingleton<fcDataManager>.Instance.GetDummyName(fcNetManager.ConvertString(_data.name));
				p_name = _dummy_data.p_name;
			}


		}

		else
		{
			p_name = fcNetManager.ConvertString(_data.name);

		}

		if (!flg)
			return;

		// 撃破バトルポイント
		fcGameText.SetText("GT_BattlePoint");
		fcGameText.Replace("{Point}", fcSingleton<fcGameText>.Instance.GetNumberComma(_data.battle_point));
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "BattlePoint_Label", fcGameText.p_temp_text, false);
		// 順位
		fcGameText.SetText("GT_Th");
		fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(_data.rank));
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Rank_Label", fcGameText.p_temp_text, false);
		// 名前
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Name_Label", "Lv." + _data.hero_level + " " + p_name, false);
		// 名声レベル
		// 0の場合は表示しない
		if (_data.level > 0)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Fame_Label", _data.level.ToString(), false);
		}
        // 0の場合は表示しない
        GameObject fame_bg = fcGameObject.FindChild(gameObject, "FameBG");
		// The fame badge appears only for a positive level, and Fame_Label is written only in that
		// case.
		fame_bg.SetActive(_data.level > 0 ? true : false);

		// 国旗
		fcSingleton<fcUIManager>.Instance.SetFlagDataUI(_flag, data.nation_code);

		// アイコン
		fcSingleton<fcUIManager>.Instance.CreateTexture(_icon, fcDataManager.GetHeroIconName(_data.hero_key, 1), fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
	}

	public void Init()
	{

		// Clears the data and the text only; icon, flag, badge and active state are left
		// unchanged.
		_data = null;
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "BattlePoint_Label", string.Empty, false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Level_Label", string.Empty, false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Fame_Label", string.Empty, false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Rank_Label", string.Empty, false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Name_Label", string.Empty, false);

	}
}
