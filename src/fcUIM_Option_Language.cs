/*
 * Lets the player pick a display language from a flag scroll view. A language that differs from
 * the current one is set globally, and then the game text is downloaded. The callback reloads the
 * text and the game data, restoring the previous language if either step fails. On success it
 * walks every root object and calls each component's public parameterless ResetUILabel, so open
 * screens redraw in the new language.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class fcUIM_Option_Language : fcUIPart
{
	fcUIM_Option_FlagScrollView _scroll = null;

	/// <summary>
	/// Language in use before a switch, restored if loading fails.
	/// </summary>
	fcE_LANGUAGE_TYPE _temp_language;

	/// <summary>
	/// カテゴリー切替
	/// </summary>
	public override void ChangePart()
	{
		// Looked up on the first show and reused after that.
		if (_scroll == null)
		{
			fcGameObject.FindComponent<fcUIM_Option_FlagScrollView>(this.gameObject, "Option_ScrollView", ref _scroll);		
		}

		_scroll.Init();
	}

	public override void ClosePart()
	{	
	}

	/// <summary>
	/// 言語セット
	/// </summary>
	// Callback設定
	public void ChangeLanguage(fcE_LANGUAGE_TYPE language)
	{
		// The loop only confirms that the value is a defined member; an undefined value does
		// nothing.
		Array language_types = Enum.GetValues(typeof(fcE_LANGUAGE_TYPE));
		foreach (fcE_LANGUAGE_TYPE type in language_types)
		{
			if (type != language)
			{
				continue;
			}

			// 言語設定
			this._LanguageCheck(language);
			break;
		}
	}

	/// <summary>
	/// ToggleのON/OFF処理
	/// </summary>
	private void _ToggleOnOff(fcE_LANGUAGE_TYPE Language)
	{
		foreach (fcUIM_Option_FlagItem item in _scroll.p_items)
		{
			if (item._item_type == Language)
			{
				item.p_mark.SetActive(true);
			}
			else
			{
				item.p_mark.SetActive(false);
			}
		}
	}
	/// <summary>
	/// 子オブジェクト言語情報同時変更
	/// </summary>
	private void _ChangeChildLanguage(GameObject parent)
	{
		// Calls ResetUILabel on every component of this object that has one, then recurses
		// depth-first into the children.
		Component[] component_list = parent.GetComponents<Component>();
		if(component_list.Length > 0)
		{
			foreach (Component component in component_list)
			{
				if (component != null)
				{
					Type type = component.GetType();
					var mi = type.GetMethod("ResetUILabel");
					if (mi != null)
					{
						mi.Invoke(component, null);
					}
				}
			}
		}

		foreach (Transform child in parent.transform)
		{
			this._ChangeChildLanguage(child.gameObject);	
		}
	}

	/// <summary>
	/// 言語設定 ボタンイベント
	/// </summary>
	private void _LanguageCheck(fcE_LANGUAGE_TYPE Language)
	{
		// 言語チェック
		if (Language != fcGameServiceType.LANGUAGE_TYPE)
		{
			// 言語変更前の言語保存
			_temp_language = fcGameServiceType.LANGUAGE_TYPE;

			// 再設定
			fcGameServiceType.LANGUAGE_TYPE = Language;

			// ロード開始
			fcSingleton<fcUIManager>.Instance.p_loading.Show(true, false, 60.0f);	// ローディング表示
			// The loading overlay shown above is hidden in _SetLanguageCallback.
			fcVersionInfo.Info_GameTextDown(this._SetLanguageCallback);		// GameTextのダウンロード
		}
		else
		{
			// 現在の言語と同じ
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Option_Language_Same", fcE_MESSAGE_BOX_TYPE.CANCEL, null);
		}
	}

	/// <summary>
	///  言語設定セット
	/// </summary>
	private void _SetLanguage()
	{
		// Resources are refreshed before the reload, again after a failed load once the old
		// language is restored, and again on success.
		fcSingleton<fcResourceManager>.Instance.Refresh();

		string text_ver = string.Empty;
		if (fcSingleton<fcGameText>.Instance.ReloadText(ref text_ver) == false)
		{
			// GameText読み込み失敗
			fcGameServiceType.LANGUAGE_TYPE = _temp_language;
			fcSingleton<fcResourceManager>.Instance.Refresh();
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_TextDownFailed", fcE_MESSAGE_BOX_TYPE.OK);
			return;
		}

		// SPTの更新
		if (fcSingleton<fcDataManager>.Instance.LoadGameDataText() == false)
		{
			// SPT更新失敗
			fcGameServiceType.LANGUAGE_TYPE = _temp_language;
			fcSingleton<fcResourceManager>.Instance.Refresh();
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_TextDownFailed", fcE_MESSAGE_BOX_TYPE.OK);
			return;
		}

		// AssetBundleリソースの更新
		fcSingleton<fcResourceManager>.Instance.Refresh();

		// Saved to the user config only after both the text and the data loads have succeeded.
		fcSingleton<fcUserConfig>.Instance._option_info._language = fcGameServiceType.LANGUAGE_TYPE;

		// 言語設定成功
		// dynamicの子も情報更新したいため
		List<GameObject> parent_list = new List<GameObject>();
		// Only root objects are collected, so each hierarchy is walked once from its top.
		GameObject[] objects = GameObject.FindObjectsOfType<GameObject>();
		foreach (GameObject obj in objects)
		{
			if (obj.transform.parent == null)
			{
				parent_list.Add(obj);
			}
		}

		foreach (GameObject parent in parent_list)
		{
			this._ChangeChildLanguage(parent);	
		}
		this._ToggleOnOff(fcGameServiceType.LANGUAGE_TYPE);			// Toggle切り替え表示設定
		this._scroll.UpdateLabel();
			
		// タイトルバー更新
		fcSingleton<fcUIManager>.Instance.p_titlebar.SetTilteLabel(fcSingleton<fcGameText>.Instance.GetText("GT_Option"));
	}

	/// <summary>
	/// 言語切替
	/// </summary>
	/// <remarks>
	/// 選択した言語のテキストを落とします
	/// </remarks>
	private void _SetLanguageCallback(fcDownInfo downInfo, bool bError)
	{
		// _SetLanguage runs whatever bError is, and the text reload inside it decides whether the
		// switch succeeds.
		fcSingleton<fcUIManager>.Instance.p_loading.Show(false, false, 5.0f);	// ローディング非表示
		this._SetLanguage();// セッティング
		fcSingleton<fcLocalFileManager>.Instance.DataSave(downInfo);//DataSave
	}
}
