using System;
using Servers;
using UnityEngine;
using Xunit;

public class LobbyTests
{
	static void Tap(GameHost host, string name, string wait_for = null)
	{
		Assert.True(host.Tap(name), "tap " + name + "\n" + host.Show());
		if (wait_for != null)
			Assert.True(host.WaitFor(wait_for, 20), "waiting for " + wait_for + "\n" + host.Show());
	}

	// Taps the button of the first active row (row name) whose labels show that text.
	static void TapRow(GameHost host, string row, string text, string button)
	{
		foreach (GameObject root in new System.Collections.Generic.List<GameObject>(Engine.Roots))
			foreach (Transform t in root.GetComponentsInChildren<Transform>())
				if (t.name == row && t.gameObject.activeInHierarchy && Array.Exists(t.GetComponentsInChildren<UILabel>(), l => l.text == text))
				{
					Transform b = Array.Find(t.GetComponentsInChildren<Transform>(), x => x.name == button);
					Assert.True(b != null && UICamera.Tap(b.gameObject), "tap " + row + "/" + button + "\n" + host.Show());
					host.Wait(0.1f);
					return;
				}
		Assert.Fail("no " + row + " showing " + text + "\n" + host.Show());
	}

	[Fact]
	public void Shop_buys_gold_with_carats_refreshes_and_buys_from_the_random_shop()
	{
		using GameHost host = ConnectionTests.StartInLobby("Shopper");
		GamePlayer p = host.Game.State.FindPlayer("Shopper");
		Tap(host, "Btn_Shop", "Refreshes AM");
		Assert.True(host.WaitFor("Buy_Label \"1,000\"", 20), host.Show());
		Tap(host, "Btn_Reset", "UIG_Purchase");
		Tap(host, "Btn_Ok", "Label_Carat \"90\"");
		Tap(host, "UIM_Shop_Item/Btn_Purchase", "UIG_Purchase");
		Tap(host, "Btn_Ok", "Label_Money \"9,000\"");
		Assert.Contains("SoldOut", host.Show());

		TapRow(host, "UIM_Shop_PartItem", "Gold", "Background");
		Assert.True(host.WaitFor("Pouch of Gold", 20), host.Show());
		TapRow(host, "UIM_Shop_Item", "Pouch of Gold", "Btn_Purchase");
		Tap(host, "Btn_Ok", "Label_Money \"19,000\"");
		Assert.Contains("Label_Carat \"80\"", host.Show());
		Assert.Equal(19000, p.Gold);
		Assert.Equal(80, p.Carat);
	}

	[Fact]
	public void Mailbox_pages_and_receives_a_mail()
	{
		using GameHost host = ConnectionTests.StartInLobby("Mailer");
		GamePlayer p = host.Game.State.FindPlayer("Mailer");
		for (int i = 1; i <= 11; i++)
			host.Game.State.AddPresent(p, fcE_REWARD_TYPE.Gold, 0, i * 100);
		Tap(host, "Btn_MailBox", "Reward_Value \"1,100\"");
		Assert.DoesNotContain("Reward_Value \"100\"", host.Show());
		Tap(host, "Btn_Read_More_Item/BG", "Reward_Value \"100\"");
		TapRow(host, "MailBox_Item", "1,100", "Btn_Get");
		Assert.True(host.WaitFor("Label_Money \"11,100\"", 20), host.Show());
		Assert.DoesNotContain("Reward_Value \"1,100\"", host.Show());
		Assert.Equal(10, p.Presents.Count);
	}

	[Fact]
	public void Quests_give_the_reward_of_a_complete_quest_once()
	{
		using GameHost host = ConnectionTests.StartInLobby("Quester");
		GamePlayer p = host.Game.State.FindPlayer("Quester");
		host.Game.State.AddQuest(p, 1, 3, (int)fcE_QUEST_STATUS.Complete);
		host.Game.State.AddQuest(p, 11, 10, (int)fcE_QUEST_STATUS.Complete);
		Tap(host, "Btn_Achievement", "Btn_GetReward");
		Tap(host, "Btn_GetReward", "Label_Money \"11,000\"");
		Tap(host, "UIM_Quest/Weekly");
		Tap(host, "Btn_GetReward", "Label_Carat \"130\"");
		Assert.Equal((int)fcE_QUEST_STATUS.Reward, p.Quests[1].status);
		Assert.Equal(11000, p.Gold);
	}
}
