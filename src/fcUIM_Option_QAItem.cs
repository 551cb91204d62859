/*
 * Fills one Q&A entry: the title label, then the contents label with the game tip stored under
 * that title.
 */
using UnityEngine;
 
public class fcUIM_Option_QAItem : MonoBehaviour
{
	public void SetData(string title)
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "QATitle", title);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "QAContants", fcSingleton<fcDataManager>.Instance._other_data.p_option_game_tip[title]);
	}
}
