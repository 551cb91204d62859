/*
 * Drives the UI manager through a running host: the guest-login confirmation box, option parts,
 * back navigation past an open box, ranking sub-parts, the account page by login type, and a scan
 * of the source for text keys missing from the English table. Most tests start in the lobby and
 * pass the screen dump from Show as the failure message, so a failed check prints the screen.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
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
		// Cleared before the terms are accepted so no saved login type signs in by itself and the
		// guest login button can be tapped.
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
		// got starts at OK, so only the callback can turn it into CANCEL for the check below.
		UI.p_message_box.ShowMessage("?", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, result => got = result);
		// True means the back press was consumed, here by the box rather than by screen
		// navigation.
		Assert.True(UI.OnBack());
		Assert.Equal(fcE_MESSAGE_BOX_CONFIRM_TYPE.CANCEL, got);
		Assert.Equal((int)fcE_UI_TYPE.M_ContinueityQuest, UI.m_iCurUIType);

		// The quest list swallows back for its first real second.
		Thread.Sleep(1100);
		host.Tap("UIM_TitleBar/Btn_Exit");
		Assert.Equal((int)fcE_UI_TYPE.M_Stage, UI.m_iCurUIType);
		Assert.Equal(stage_part, UI.m_iCurPart);
		// The reservation is used up by this back, so the next Exit goes on to Main instead of
		// returning to Stage.
		Assert.Equal(fcE_UI_TYPE.None, UI.p_reservation_scene);

		host.Tap("UIM_TitleBar/Btn_Exit");
		Assert.Equal((int)fcE_UI_TYPE.M_Main, UI.m_iCurUIType);
		Assert.Contains("UIM_Main", host.Show());
	}

	[Fact]
	public void A_ranking_part_opens_its_sub_rankings_and_the_friend_ranking_leaves_out_a_stranger()
	{
		using GameHost host = ConnectionTests.StartInLobby("Ranker");
		// A stranger on account -2 whose Death Match rating puts it in the overall ranking, though
		// it is no friend of the player.
		host.Game.State.AddHero(host.Game.State.AddPlayer(-2, "Stranger"), 1).DeathMatchRating = 1500;
		host.Tap("Btn_Rank");
		TestHost.Step(host, "Part_Label \"Death Match\"", "UIM_Ranking_PartItem/Background#2");
		// The trailing quote matches the end of a name label, so Stranger must show in the overall
		// list before the friend sub-part is opened.
		Assert.True(host.WaitFor("Stranger\"", 20) && host.Show().Contains("SubPart_Label \"Death Match Friend\""), host.Show());
		Assert.True(host.Tap("UIM_Ranking_SubPartItem/Background#2"), host.Show());
		Assert.True(TestHost.Until(host, () => !host.Show().Contains("Stranger\"")), host.Show());
	}

	[Fact]
	public void The_account_page_shows_a_guest_the_platform_links_and_a_linked_account_the_export_and_unlink()
	{
		using GameHost host = ConnectionTests.StartInLobby("Linker");
		host.Tap("UIM_TitleBar/Btn_Option");
		host.Tap("UIM_Option/AccountLinking");
		string shown = host.Show();
		Assert.True(shown.Contains("Btn_FacebookLogin") && !shown.Contains("Btn_ExportAccount") && !shown.Contains("Btn_CutOutLink"), shown);
		Assert.Contains("Link to Facebook", shown);

		// Set directly; switching to Sound and back rebuilds the account page for the new login
		// type.
		fcSingleton<fcPlayerInfo>.Instance.p_login_type = eLOGIN_TYPE.FACEBOOK;
		host.Tap("UIM_Option/Sound");
		host.Tap("UIM_Option/AccountLinking");
		shown = host.Show();
		Assert.True(!shown.Contains("Btn_FacebookLogin") && shown.Contains("Btn_ExportAccount") && shown.Contains("Btn_CutOutLink"), shown);
	}

	[Fact]
	public void Every_text_key_the_built_code_names_has_an_English_text()
	{
		string root = GameHost.FindRepoRoot();
		// Keys are the text before the first tab, and lines with no tab or a tab at the start are
		// skipped: a line GT_OK, tab, OK gives GT_OK.
		var texts = File.ReadAllLines(Path.Combine(root, "data", "web", "GameText_ENG.txt")).Where(l => l.IndexOf('\t') > 0).Select(l => l.Substring(0, l.IndexOf('\t'))).ToHashSet();
		// Files excluded with Compile Remove are not scanned; the attribute value is compared with
		// each file's bare name.
		var removed = Regex.Matches(File.ReadAllText(Path.Combine(root, "src", "Game.csproj")), "<Compile Remove=\"([^\"]+)\"").Select(m => m.Groups[1].Value).ToHashSet();
		var keys = Enum.GetNames(typeof(fcE_Localize)).ToList();
		foreach (string file in Directory.GetFiles(Path.Combine(root, "src"), "*.cs").Where(f => !removed.Contains(Path.GetFileName(f))))
		{
			string code = Regex.Replace(Regex.Replace(File.ReadAllText(file), "/\\*.*?\\*/", "", RegexOptions.Singleline), "//.*", "");
			// A key is a quoted literal starting GT_ whose last character is a letter or digit and
			// that no plus follows: "GT_HP" counts, while "GT_SLOT_" + i and "GT_A" + n are
			// skipped as prefixes built at run time.
			keys.AddRange(Regex.Matches(code, "\"(GT_\\w*[^_\\W])\"(?!\\s*\\+)").Select(m => m.Groups[1].Value));
		}
		Assert.Empty(keys.Distinct().Where(k => !texts.Contains(k)));
	}
}
