using System;
using Servers;
using UnityEngine;
using Xunit;

public class LobbyHeroTests
{
	static void Tap(GameHost host, string name)
	{
		Assert.True(host.WaitFor(name, 20), "waiting for " + name + "\n" + host.Show());
		Assert.True(host.Tap(name), "tap " + name + "\n" + host.Show());
	}

	// Waits in real time (server replies) until done holds.
	static bool WaitUntil(GameHost host, Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(15);
		while (!done() && DateTime.Now < end)
			host.Wait(0.1f);
		return done();
	}

	// Taps the index-th item of a list (items of a list share one name).
	static void TapItem(GameHost host, string list, int index)
	{
		GameObject grid = host.Find(list);
		Assert.True(grid != null && grid.transform.childCount > index, host.Show());
		Assert.True(UICamera.Tap(grid.transform.GetChild(index).gameObject), host.Show());
		host.Wait(0.1f);
	}

	static void SelectHero(GameHost host, int index, ushort key)
	{
		TapItem(host, "Scroll_View/Grid", index);
		Assert.True(WaitUntil(host, () => fcSingleton<fcUIManager>.Instance.p_select_hero_ui.select_hero._key == key), host.Show());
	}

	[Fact]
	public void A_second_hero_is_created_changed_to_and_made_leader()
	{
		using GameHost host = ConnectionTests.StartInLobby("Heroes1");
		GamePlayer player = host.Game.State.FindPlayer("Heroes1");
		Tap(host, "Btn_HeroChange");
		Assert.True(host.WaitFor("Add Slot", 20), host.Show());
		TapItem(host, "Scroll_View/Grid", 1);
		Tap(host, "Ranger");
		Tap(host, "BTN_Create");
		Assert.True(host.WaitFor("CharacterLevel_Label \"Ranger Lv 1\"", 20), host.Show());
		Assert.Equal(2, player.Heroes.Count);
		ulong ranger = player.HeroNo;
		ushort ranger_key = player.HeroKey;

		ushort knight = (ushort)(player.Heroes.Find(h => h.hero_no != ranger).hero_key);
		Tap(host, "Btn_HeroChange");
		Assert.True(host.WaitFor("Ranger\\nLv.1", 20), host.Show());
		SelectHero(host, 1, knight);
		Tap(host, "BTN_CharacterSelect");
		Assert.True(host.WaitFor("CharacterLevel_Label \"Knight Lv 1\"", 20), host.Show());
		Assert.NotEqual(ranger, player.HeroNo);

		Tap(host, "Btn_HeroChange");
		Assert.True(host.WaitFor("Ranger\\nLv.1", 20), host.Show());
		SelectHero(host, 1, ranger_key);
		Tap(host, "BTN_LeaderSelect");
		Assert.True(WaitUntil(host, () => player.LeaderNo == ranger), host.Show());
		Assert.Equal(ranger, fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_leader_hero_no);
		Assert.Contains("Leader", host.Show());
	}

	// An item the server gives the player in the lobby, arriving as the server's AddItemAck does.
	static ItemProperty GiveItem(GameHost host, GamePlayer player, ushort key, uint count = 1)
	{
		ItemProperty item = host.Game.State.AddItem(player, key, count);
		new fcGM_Packet_AddItemAck(item, fcE_CHANGE_ITEM_REASON.ADD_DEFAULT).Update();
		return item;
	}

	[Fact]
	public void An_item_is_equipped_and_unequipped_from_hero_info_and_the_stats_follow()
	{
		using GameHost host = ConnectionTests.StartInLobby("Equip1");
		GamePlayer player = host.Game.State.FindPlayer("Equip1");
		ItemProperty sword = GiveItem(host, player, 101);
		Tap(host, "Btn_Hero");
		Assert.True(host.WaitFor("HeroOffensiveLabel \"30\"", 20), host.Show());
		Tap(host, "ScrollView_Inven/UIM_ItemSlot0");
		host.Wait(1);
		Assert.Fail(host.Show());
	}
}
