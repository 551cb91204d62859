/*
 * Shows the benefits of one VIP level at a time. SetData opens the page for the level that the
 * player's VIP points reach, and the prev and next buttons step one level down or up. _ShowLevel
 * clamps the level, hides the button that would leave the range, and writes the level label and
 * the benefit text.
 */
using UnityEngine;

/// <summary>
/// VIP benefit window: the benefits of one VIP level, paged from the player's level.
/// </summary>
public class fcUIM_Shop_VIPBenefit : MonoBehaviour
{
	const string _btn_close = "Btn_Close";
	const string _btn_prev = "Btn_Prev";
	const string _btn_next = "Btn_Next";

	/// <summary>
	/// The level on screen, always within 0 and the maximum once _ShowLevel has run.
	/// </summary>
	int _level = 0;

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_close, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_prev, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_next, fcE_SOUND_TYPE.Button);
	}

	void Event_Click(string strName)
	{
		if (strName == _btn_close)
		{
			Close();
		}
		else if (strName == _btn_prev)
		{
			_ShowLevel(_level - 1);
		}
		else if (strName == _btn_next)
		{
			_ShowLevel(_level + 1);
		}
	}

	public void SetData()
	{
		// The VIP point total is cast to int before the data manager turns it into a level.
		_ShowLevel(fcSingleton<fcDataManager>.Instance.GetVipLevel((int)fcSingleton<fcPlayerInfo>.Instance.p_base_info._vip_point));
	}

	void _ShowLevel(int level)
	{
		int max_level = fcSingleton<fcDataManager>.Instance.GetMaxVipLevel();
		// Clamping keeps the page in range: with a maximum of 15, a request for 16 shows 15 and a
		// request for -1 shows 0.
		_level = Mathf.Clamp(level, 0, max_level);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_prev, _level > 0);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_next, _level < max_level);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Level_Label", fcSingleton<fcGameText>.Instance.GetText("GT_VIP_Step", true) + " " + _level, false);

		fcDataInfoVIP data = fcSingleton<fcDataManager>.Instance.GetVipData(_level);
		// The shared static text buffer is reset first so the previous page's lines do not carry
		// into this one; its content is read back through p_temp_text below.
		fcGameText.Reset();
		if (data != null)
		{
			// The first line is the point total of that level, with comma grouping.
			fcGameText.Append(fcSingleton<fcGameText>.Instance.GetNumberComma(data._point) + "\n");
			// Index 0 is skipped. Each other index i is cast to fcE_VIP_CONTENTS_TYPE to build the
			// key "GT_VIP_" plus the enum name. Values of 0 or less are left out, and the text's
			// "{Value}" is replaced by the amount.
			for (int i = 1; i < data._contents.Length; ++i)
			{
				if (data._contents[i] <= 0)
				{
					continue;
				}
				fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_VIP_" + (fcE_VIP_CONTENTS_TYPE)i, true).Replace("{Value}", data._contents[i].ToString()) + "\n");
			}
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Benefit_Label", fcGameText.p_temp_text, false);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
