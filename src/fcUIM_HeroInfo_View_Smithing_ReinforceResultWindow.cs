/*
 * Shows the result popup after an auto-reinforce run, fills its message and gold and consumable
 * counts, and plays the popup in and out with a tween. Either show method stores the caller's
 * callback, writes the labels, then calls _Show, which lazily finds the tween if Awake has not run
 * yet. Close, reached from the OK or background button, runs the stored callback at once and hides
 * the panel only after the reverse tween finishes.
 */
using UnityEngine;

public class fcUIM_HeroInfo_View_Smithing_ReinforceResultWindow : MonoBehaviour
{

	private const string _btn_ok = "Btn_OK";
	private const string _btn_bg = "BackBG";

	/// <summary>
	/// Tween on the child "Base"; its GameObject's active state is what p_active reports and what
	/// _Show tests to decide between opening and closing.
	/// </summary>
	protected fcUITween _ts;	
    public bool p_active
    {
        get { return _ts.gameObject.activeSelf; }
    }

	void Awake()
	{
        fcUIEventButton.EventClick(gameObject, _btn_ok, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_bg, fcE_SOUND_TYPE.Button);
        fcGameObject.FindComponent<fcUITween>(gameObject, "Base", ref _ts);
        _ts.gameObject.SetActive(false);
	}

	void Event_Click(string strName)
	{
		// Either the OK button or a click on the background dismisses the popup.
		if(_btn_ok == strName || _btn_bg == strName)
		{
			Close();
		}
	}

	private Callback _call;
	public void ReinforceResult(bool complete, int level, int gold, int Consumable, Callback end)
	{
		_call = end;
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "ReinforceResult", true);
		// SetText, Replace and p_temp_text share one static text buffer, so they must run in this
		// order before another text is built.
		fcGameText.SetText(complete == true ? "GT_Auto_Reinforce_Result_Complete" : "GT_Auto_Reinforce_Result_Stop");
		fcGameText.Replace("{Level}", level.ToString());
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "AutoReinforceResult_Label", fcGameText.p_temp_text);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "GoldCount_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(gold));
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "ConsumableCount_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(Consumable));
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "UseConsumble_Label", "GT_Auto_Reinforce_Use_Consumable");
		_Show();
	}

	public void ReReinforceResult(bool complete, int count, int gold, int Consumable, Callback end)
	{
		_call = end;
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "ReinforceResult", true);
		fcGameText.SetText(complete == true ? "GT_Auto_Reinforce_Change_Result_Complete" : "GT_Auto_Reinforce_Change_Result_Stop");
		fcGameText.Replace("{Count}", count.ToString());
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "AutoReinforceResult_Label", fcGameText.p_temp_text);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "GoldCount_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(gold));
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "ConsumableCount_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(Consumable));
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "UseConsumble_Label", "GT_Auto_Reinforce_Use_Consumable");
		_Show();
	}

	private void _Show()
    {

		if (_ts == null)
		{
			// Covers a call made before this component's Awake has run.
			Awake();
		}
		// A second show request while the panel is still open closes it instead; because _call was
		// just overwritten, the new callback is the one that runs.
		if (_ts.gameObject.activeSelf == true)
		{
			Close();
			return;
		}
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_ok, "GT_OK");
        _ts.gameObject.SetActive(true);
        if (_ts != null)
        {
            _ts.Forward();
        }
    }

	public void Close()
	{
		// The callback fires before the close animation plays, not after it.
		if(_call != null)
		{
			_call();
		}
        _ts.Reverse(delegate
        {
            _ts.ResetBeginnig();
            _ts.gameObject.SetActive(false);
        });
    }

}
