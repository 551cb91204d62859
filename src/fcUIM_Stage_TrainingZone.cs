/*
 * Runs the training zone stage part. On enable it slides its left panel in, and it fills the
 * title, description and stamina cost from the selected mission and shows the shared confirm
 * button. Leaving hides that button and plays the slide back. The scene changes to the stage
 * mission part only when the exit button, not the mission, started the close.
 */
using UnityEngine;
using BM;

public class fcUIM_Stage_TrainingZone : fcUIPart
{
	/// <summary>
	/// 閉じるボタンの名前
	/// </summary>
	const string _btn_exit = "Btn_Exit";

	GameObject _left_ui;
	fcUITween _tp;

	/// <summary>
	/// AWake時に1回
	/// </summary>
	void Awake()
	{

		// The slide tween sits under UI_Left, so that child is looked up first.
		_left_ui = fcGameObject.FindChild(gameObject, "UI_Left");


		// コンポーネント取得

		fcGameObject.FindComponent<fcUITween>(_left_ui, "Ani", ref _tp);


		// ボタンイベント登録
		fcUIEventButton.EventClick(gameObject, _btn_exit);




	}


	/// <summary>
	/// ラベルの初期化
	/// </summary>
	void ResetUILabel()
	{
		// ミッション名の初期化
		fcSingleton<fcUIManager>.Instance.SetUILabel(_left_ui, "PVPTitle", fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._name, false);

		// 説明文
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Contents_Label", fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._desc, false);


   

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
	/// BACKキーを押下したとき
	/// </summary>
	public override bool OnBack()
	{
		// ミッション情報ウィンドウを開いていた
		if (fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission_info.Onback())
			return true;


		// パーティセレクトに戻る
		if (p_scene.p_cur_part == (int)fcE_UI_PART.TrainingZone && gameObject.activeSelf)
		{
			// Back goes to the mission info window first. Only when that does not consume the
			// press, and this part is current and visible, does the mission close.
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



		// ミッション情報の初期化
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "StaminaLabel", fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data.p_stamina_value.ToString(), false);

		// 出撃ボタンのフォントを表示する
		fcSingleton<fcUIManager>.Instance.p_stage_ui.p_confirm.Show(true);
		ResetUILabel();


	}
	/// <summary>
	/// 現在のパートを閉じる場合
	/// </summary>
	public override void ClosePart()
	{
        
	}




	/// <summary>
	/// クリックされたとき
	/// </summary>
	void Event_Click(string name)
	{
		if (name == _btn_exit)
		{
			// ステージ選択に移動
			CloseSceneMove();
		}

	}

	/// <summary>
	/// 画面遷移する
	/// </summary>
	/// <param name="close_by_mission">ミッション用の.</param>
	void CloseSceneMove(bool close_by_mission = false)
	{
		//決定ボタンの非表示
		fcSingleton<fcUIManager>.Instance.p_stage_ui.p_confirm.Show(false);

		// The scene change runs in the tween's completion callback, after the slide out.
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
		// Mission-driven close: the info window takes its back step, and only the slide plays.
		fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission_info.Onback();
		CloseSceneMove(true);
	}

}
