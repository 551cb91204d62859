// Stand-in for the game's servers: the battle tutorial (the Tutorial-type mission) on the simple battle of GameServer.Battle. Its monster falls to one skill
// and clears no room; once the hero goes on auto with it dead, the boss that the mission's map (data/bundles/Map/<MissionRes>.xml) places in the mission's
// last sector enters, walks up to the hero and swings once a second for State.BossDamage (not while the client has the battle stopped) until the hero falls;
// the tutorial then ends the battle with its own finish request.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Xml;

namespace Servers
{
	public partial class GameServer
	{
		void _AddTutorialHandlers()
		{
			// Auto on: the hero fights on its own (GameServer.Battle's _Fight); in the tutorial, with its monster dead, the boss enters.
			_On(fcPacketType.Packet_AutoTargetReq, (c, r) =>
			{
				c.Auto = r.Skip(10).Bool();
				if (c.Auto && _MissionType(c) == fcE_MISSION_TYPE.Tutorial && c.MonsterHp <= 0 && c.BossKey == 0)
					_EnterBoss(c);
			});
		}

		// The enemy the mission's map places in the mission's last sector (null: no map or none there).
		static XmlElement _LastSectorEnemy(int mission_key)
		{
			Dictionary<string, string> mission = GameData.Row("Mission", mission_key);
			string file = Path.Combine(GameData.Dir, "bundles", "Map", mission["MissionRes"] + ".xml");
			if (!File.Exists(file))
				return null;
			XmlDocument map = new XmlDocument();
			map.Load(file);
			string[] sectors = mission["SectorIndexList"].Split(',');
			return map.SelectSingleNode("/MapData/Sector[@index='" + sectors[sectors.Length - 1].Trim() + "']/Enemy") as XmlElement;
		}

		void _EnterBoss(GameConnection c)
		{
			XmlElement boss = _LastSectorEnemy(c.MissionKey);
			if (boss == null)
				return;
			c.BossKey = int.Parse(boss.GetAttribute("data_key"));
			string[] pos = boss.GetAttribute("position").Split(',');
			float x = float.Parse(pos[0], CultureInfo.InvariantCulture), z = float.Parse(pos[2], CultureInfo.InvariantCulture);
			Dictionary<string, string> data = GameData.Row("Character", c.BossKey);
			int hp = int.Parse(data["HP"]);
			GameAck list = new GameAck(fcPacketType.Packet_CharacterListAck).W(0L).W((byte)1);
			new CharacterBattleInfo { battle_id = 3, character_key = c.BossKey, level = 1, sex = true, hp = hp, max_hp = hp, team_id = (byte)fcE_TEAM.Enemy,
				pos_x = x, pos_z = z, dir_z = -1, move_speed = 2, attack_speed = 1 }.Serialize(list.Body);
			c.Send(list);
			// It stops its attack distance short of the hero.
			float reach = float.Parse(data["AttDistance"], CultureInfo.InvariantCulture);
			CharacterAIInfoData move = new CharacterAIInfoData { state = (byte)fcE_AI_STATE.Move, battle_uid = 3, pos_x = x, pos_z = z, target_pos_x = c.HeroX,
				target_pos_z = c.HeroZ + reach, pos_count = 2 };
			move.pos_x_list[0] = x; move.pos_z_list[0] = z; move.pos_x_list[1] = c.HeroX; move.pos_z_list[1] = c.HeroZ + reach;
			_SendAI(c, move);
			int mission = c.MissionKey;
			Task.Run(async () =>
			{
				try
				{
					while (c.MissionKey == mission && c.BossKey != 0 && c.HeroHp > 0 && c.Client.Connected)
					{
						await Task.Delay(1000);
						if (c.Stopped || c.MissionKey != mission || c.HeroHp <= 0)
							continue;
						_SendAI(c, new CharacterAIInfoData { state = (byte)fcE_AI_STATE.Attack, battle_uid = 3, target_uid = 1, pos_x = c.HeroX, pos_z = c.HeroZ + reach,
							target_pos_x = c.HeroX, target_pos_z = c.HeroZ });
						_HitBack(c, 3, State.BossDamage);
					}
				}
				catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
				{
				}
			});
		}
	}
}
