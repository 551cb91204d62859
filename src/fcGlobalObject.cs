using System;
using UnityEngine;

/// <summary>
/// The start scene's boot object. It runs the inits that nothing else calls, brings up the UI manager,
/// shows the logo, then runs the loading screen and moves on to the login scene. It stays across
/// scenes and keeps the frame's delta time for the code that reads it.
/// </summary>
public class fcGlobalObject : MonoBehaviour
{
	const string _start_ui_root = "UIRoot_Start";

	public static fcGlobalObject p_GlobalObject = null;
	public float p_delta_time = 0.0f;

	public static DateTime GetGoogleUTC(int timeout)
	{
		return DateTime.UtcNow;
	}

	void Awake()
	{
		p_GlobalObject = this;
		DontDestroyOnLoad(gameObject);

		fcSingleton<fcResourceManager>.Instance.Init();
		fcSingleton<WebApi>.Instance.Initialize();
		fcFacebook.Initialize();
		fcSingleton<fcPurchaseManager>.Instance.Init();

		fcUserConfig config = fcSingleton<fcUserConfig>.Instance;
		config.LoadOption();
		config.LoadBattleOption();
		config.LoadMacro();
		config.LoadChatChannel();
		config.LoadPakageList();
		config.LoadBlockName();
	}

	void Start()
	{
		GameObject start_ui = GameObject.Find(_start_ui_root);
		fcUIS_Logo logo = null;
		fcUIS_Loading loading = null;
		fcGameObject.FindComponent(start_ui, "UIS_Logo", ref logo);
		fcGameObject.FindComponent(start_ui, "UIS_Loading", ref loading);

		fcSingleton<fcUIManager>.Instance.p_s_loading_ui = loading;
		logo.Show(delegate
		{
			loading.StartLoading(delegate
			{
				fcSingleton<fcGameManager>.Instance.ChangeScene(fcE_GAMESCENE_TYPE.LoginScene);
			});
		});
	}

	void Update()
	{
		p_delta_time = Time.deltaTime;
		fcSingleton<fcNetManager>.Instance.UpdatePingInfo();
	}
}
