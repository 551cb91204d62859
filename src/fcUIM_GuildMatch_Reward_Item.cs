/*
 * Fills one hero kill reward row; the step gets a trailing dot (step 3 shows "3."), and the kill
 * and coin counts use comma formatting.
 */
using UnityEngine;

public class fcUIM_GuildMatch_Reward_Item : MonoBehaviour 
{
	public void SetData(fcOtherData.fcGuildMatchHeroKillReward data)
	{
		fcUIManager.Instance.SetUILabel(gameObject, "Step_Label", data._step + ".");
		fcUIManager.Instance.SetUILabel(gameObject, "Kill_Count_Label", fcGameText.Instance.GetNumberComma(data._kill));
		fcUIManager.Instance.SetUILabel(gameObject, "Coin_Count_Label", fcGameText.Instance.GetNumberComma(data._coin));
	}
	
}
