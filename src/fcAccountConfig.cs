/// <summary>
/// Saves the account login token (p_account_access_token) to the game config.
/// </summary>
public class fcAccountConfig : fcSingleton<fcAccountConfig>
{
	public void SaveInfo()
	{
		fcGameConfig.Set("AccessToken", fcSingleton<fcPlayerInfo>.Instance.p_account_access_token);
		fcGameConfig.Save();
	}
}
