// Why a pending purchase check runs.
public enum fcE_Billing_CheckType
{
	Login_Game = 1,
	Event_Item = 2,
	Click_Cash = 3,
}
