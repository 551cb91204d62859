using System.Threading;
using Xunit;

public class UITests
{
	static fcUIManager UI { get { return fcSingleton<fcUIManager>.Instance; } }

	[Fact]
	public void The_message_box_calls_back_with_the_button_pressed()
	{
		using GameHost host = TestHost.Start();
		Assert.True(host.WaitFor("Btn_TermsOK_Global", 20), host.Show());
		fcSingleton<fcPlayerInfo>.Instance.p_login_type = eLOGIN_TYPE.NONE;
		host.Tap("Check_Service");
		host.Tap("Check_Privacy");
		host.Tap("Btn_TermsOK_Global");
		Assert.True(host.Tap("Btn_GuestLogin"), host.Show());
		Assert.Contains("Play as a guest?", host.Show());

		// Cancel logs out: the login scene loads again and opens its screen anew.
		host.Tap("UIG_BoxBase/Btn_Cancel");
		Assert.True(host.WaitFor("View_Login", 10), host.Show());
		Assert.False(UI.p_message_box.p_is_show);

		host.Tap("Btn_GuestLogin");
		host.Tap("UIG_BoxBase/Btn_OK");
		Assert.True(host.WaitFor("UISS_ServerSelect", 10), host.Show());
	}

	[Fact]
	public void A_lobby_screen_opens_switches_part_and_goes_back()
	{
		using GameHost host = ConnectionTests.StartInLobby("Tester1");
		host.Tap("UIM_TitleBar/Btn_Option");
		Assert.True(host.WaitFor("Option_GameQuality", 5), host.Show());
		host.Tap("UIM_Option/Sound");
		Assert.Equal((int)fcE_UI_PART.Sound, UI.m_iCurPart);
		Assert.Contains("Option_Sound", host.Show());
		Assert.DoesNotContain("Option_GameQuality", host.Show());

		host.Tap("UIM_TitleBar/Btn_Exit");
		Assert.True(host.WaitFor("UIM_Main", 5), host.Show());
		Assert.DoesNotContain("UIM_Option", host.Show());
		Assert.Equal((int)fcE_UI_TYPE.M_Main, UI.m_iCurUIType);
	}

	[Fact]
	public void Back_goes_to_the_reserved_screen_once_and_an_open_box_takes_it_first()
	{
		using GameHost host = ConnectionTests.StartInLobby("Tester1");
		host.Tap("UIM_Main/StartButton");
		Assert.Equal((int)fcE_UI_TYPE.M_Stage, UI.m_iCurUIType);
		int stage_part = UI.m_iCurPart;
		host.Tap("UIM_Stage/Btn_ContinuityQuest");
		Assert.Equal((int)fcE_UI_TYPE.M_ContinueityQuest, UI.m_iCurUIType);

		// An open OK/Cancel box takes the back press: it closes with Cancel, the screen stays.
		fcE_MESSAGE_BOX_CONFIRM_TYPE got = fcE_MESSAGE_BOX_CONFIRM_TYPE.OK;
		UI.p_message_box.ShowMessage("?", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, result => got = result);
		Assert.True(UI.OnBack());
		Assert.Equal(fcE_MESSAGE_BOX_CONFIRM_TYPE.CANCEL, got);
		Assert.Equal((int)fcE_UI_TYPE.M_ContinueityQuest, UI.m_iCurUIType);

		// The quest list swallows back for its first real second.
		Thread.Sleep(1100);
		host.Tap("UIM_TitleBar/Btn_Exit");
		Assert.Equal((int)fcE_UI_TYPE.M_Stage, UI.m_iCurUIType);
		Assert.Equal(stage_part, UI.m_iCurPart);
		Assert.Equal(fcE_UI_TYPE.None, UI.p_reservation_scene);

		host.Tap("UIM_TitleBar/Btn_Exit");
		Assert.Equal((int)fcE_UI_TYPE.M_Main, UI.m_iCurUIType);
		Assert.Contains("UIM_Main", host.Show());
	}
}
