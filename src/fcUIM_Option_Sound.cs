/*
 * Binds the sound tab's two volume sliders and its mute toggle to the user config and the sound
 * manager. Awake finds the controls and subscribes to their changes. ChangePart copies the stored
 * values into the controls and only then sets _setting. Until that first call, both handlers
 * return early, so control values are not written back to the config.
 */
using UnityEngine;

public class fcUIM_Option_Sound : fcUIPart
{
	/// Slider
	#region --- Field ---
	// オブジェクト
	UISlider _BgSlider;
	UISlider _EffSlider;

	UIToggle _MuteToggle;

	/// <summary>
	/// False until the first ChangePart; both change handlers return early while it is false.
	/// </summary>
	bool _setting = false;
	#endregion

	/// <summary>
	/// オブジェクト取得
	/// </summary>
	private void Awake()
	{
		fcGameObject.FindComponent<UISlider>(this.gameObject, "BgSlider", ref _BgSlider, false);
		fcGameObject.FindComponent<UISlider>(this.gameObject, "EffSlider", ref _EffSlider, false);

		fcGameObject.FindComponent<UIToggle>(this.gameObject, "MuteToggle", ref _MuteToggle, false);
		
		// Event Delegate 登録
		_BgSlider.onChange.Add(new EventDelegate(this.SoundValueChange));
		_EffSlider.onChange.Add(new EventDelegate(this.SoundValueChange));
		_MuteToggle.onChange.Add(new EventDelegate(this.SoundMute));

		ResetUILabel();
	}

	/// <summary>
	/// 画面Label情報更新
	/// </summary>
	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Frame_Label", "GT_Option_Quality_Frame");
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "BackgroundSound_Label", "GT_Option_BackgroundSound");
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "EffectSound_Label", "GT_Option_EffectSound");
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "SoundMute_Label", "GT_Option_SoundMute");
	}
	
	/// <summary>
	/// サウンド設定切替
	/// </summary>
	public override void ChangePart()
	{
		this._SetOption();
		_setting = true;
	}

	public override void ClosePart()
	{	
	}

	/// <summary>
	/// Valueチェンジ
	/// </summary>
	public void SoundValueChange()
	{
		if (_setting == false)
			return;

		// Both slider values are saved and applied together, whichever slider moved.
		fcSingleton<fcUserConfig>.Instance._option_info._background_sound = _BgSlider.value;
		fcSingleton<fcUserConfig>.Instance._option_info._effect_sound = _EffSlider.value;
		fcSingleton<fcSoundManager>.Instance.SetVolume(_BgSlider.value, _EffSlider.value);
	}

	/// <summary>
	/// Muteボタン
	/// </summary>
	public void SoundMute()
	{
		if (_setting == false)
			return;

		fcSingleton<fcUserConfig>.Instance._option_info._sound_mute = _MuteToggle.value;
		fcSingleton<fcSoundManager>.Instance.SetMute(_MuteToggle.value);
	}
	
	/// <summary>
	/// オプション設定表示
	/// </summary>
	private void _SetOption()
	{
		// Loads the stored volumes and mute state; on the first show _setting is still false, so
		// any change events raised here are not written back.
		_BgSlider.value = fcSingleton<fcUserConfig>.Instance._option_info._background_sound;
		_EffSlider.value = fcSingleton<fcUserConfig>.Instance._option_info._effect_sound;

		_MuteToggle.value = fcSingleton<fcUserConfig>.Instance._option_info._sound_mute;
	}
}
