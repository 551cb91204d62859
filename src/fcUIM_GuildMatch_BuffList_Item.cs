/*
 * Fills one guild match buff row from its data. It sets three fixed localized headings, a step
 * label made from the shop step text, the point count with digit grouping, and the attack and
 * defense values with a percent sign.
 */
using UnityEngine;

public class fcUIM_GuildMatch_BuffList_Item : MonoBehaviour {
	public void SetData( fcOtherData.fcGuildMatchBuff data ) {
		fcSingleton< fcUIManager >.Instance.SetUILabel(gameObject, "Point_Label", "GT_GuildMatch_BattleZone_Point", true);
		fcSingleton< fcUIManager >.Instance.SetUILabel(gameObject, "Attack_Label", "GT_ITEM_HERO_STATUS_Attack", true);
		fcSingleton< fcUIManager >.Instance.SetUILabel(gameObject, "Deffence_Label", "GT_ITEM_HERO_STATUS_Defense", true);

		fcGameText.SetText("GT_Shop_Step");
		// For step 3, {Value} in the step text becomes "3".
		fcGameText.Replace("{Value}", data._step.ToString());
		fcSingleton< fcUIManager >.Instance.SetUILabel(gameObject, "Step_Label", fcGameText.p_temp_text, false);
		fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Point_Count_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(data._point), false);
		// An _attack of 5 is shown as "5 %".
		fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Attack_Count_Label", (data._attack) + " %", false);
		fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Deffence_Count_Label", (data._deffence) + " %", false);
    }
}
