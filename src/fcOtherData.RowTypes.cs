/*
 * Plain row records for fcOtherData's tables. Each nested class only holds public fields that the
 * sheet parsers fill after construction, except fcBossInfo, which takes its three values through
 * its constructor. String fields start as empty strings, and list or dictionary fields start as
 * new empty collections, so a row whose columns were never set still reads as empty rather than
 * null.
 */
using System.Collections.Generic;

// Data rows held by fcOtherData, filled by the AddXxx parsers of the OtherDataList sheet.
public partial class fcOtherData
{
	public class fcBossInfo
	{
		public int p_map_key;
		public int p_moster_key;
		public int p_step_level;

		/// <summary>
		/// Arguments are stored in the order map, monster, step. A call that swaps map_key and
		/// moster_key still compiles, since all three are int.
		/// </summary>
		public fcBossInfo( int map_key, int moster_key, int step_level )
		{
			p_map_key = map_key;
			p_moster_key = moster_key;
			p_step_level = step_level;
		}
	}

	public class fcWorldbossRewardInfo
	{
		public int p_gold;
		public int p_carat;
		public int p_group_key;
	}

	public class fcEndlessDungeonRewardInfo
	{
		public int p_gold;
		public int p_carat;
		public int p_group_key;
		public int p_step;
	}

	public class fcReinforceCostInfo
	{
		public int _count;
		public int _material_count;
		public int _cost;
	}

	public class reinforce_tierup_cost
	{
		public int _material_count;
		public int _gold;
	}

	public class monster_stat
	{
		public int _attack;
		public int _defense;
		public int _hp;
	}

	public class fcAvatarOptionUpgrade
	{
		public int _next_exp;
		public int _cost;
	}

	public class fcArtifactTransInfo
	{
		public int _cost;
		public int _add_reinforce_count;
	}

	public class fcShopInfo
	{
		public int _default_slot;
		public int _max_slot;
	}

	public class fcCharacterStateInfo
	{
		public float _attack;
		public float _defense;
		public float _difficulty;
	}

	public class fcDeathMatchOpenTime
	{
		public int _start_hour;
		public int _end_hour;
		public int _minute;
	}

	public class fcGameTipInfo
	{
		public int _min_level;
		public int _max_level;
		/// <summary>
		/// Both texts default to empty, so a tip read before its columns are parsed gives an empty
		/// string, not null.
		/// </summary>
		public string _text = string.Empty;
		public string _object = string.Empty;
	}

	/// <summary>
	/// Holds no fields, so an instance carries no data of its own.
	/// </summary>
	public class fcOpenContentsInfo
	{
	}

	public class fcRankingMatchDummy
	{
		public int _min_rank;
		public int _max_rank;
		public int _character_key;
		public int _level;
		public int _battle_point;
	}

	public class fcTimeContentsInfo
	{
		public int _start_hour;
		public int _end_hour;
	}

	public class fcCharacterView_ReinforceEffect
	{
		public string p_bone_name = string.Empty;
		public string p_effect_name = string.Empty;
	}

	public class fcSkillReinforceNeedMaterial
	{
		public int _normal_material_key;
		public int _special_material_key;
		public int _increase_attack;
		public int _increase_hp;
	}

	public class fcSkillReinforceNeedCount
	{
		public int _level;
		public int _normal_material_count;
		public int _special_material_count;
		public int _reinforce_cost;
	}

	public class fcGuildMatchMapInfo
	{
		public int _guildmatch_key;
		public int _guildmatch_battlezone_key;
	}

	public class fcGuildMatchReward
	{
		public int _rank;
		public int _coin;
	}

	public class fcGuildMatchTime
	{
		// Start hour per time key.
		public Dictionary<int, int> _hour_list = new Dictionary<int, int>();
	}

	public class fcGuildMatchStage
	{
		/// <summary>
		/// Starts empty; entries keep the order the caller adds them in, and duplicates are kept.
		/// </summary>
		public List<int> _stage_list = new List<int>();
	}

	public class fcGuildMatchBuff
	{
		public int _step;
		public int _point;
		public int _attack;
		public int _deffence;
	}

	public class fcGuildMatchHeroKillReward
	{
		public int _step;
		public int _kill;
		public int _coin;
	}

	public class fcGuildMatchTower
	{
		public int _no;
		public string _tower_name = string.Empty;
	}

	public class fcCommunityWebUrl
	{
		public enum fcE_Open_Type
		{
			Browser,
		}

		public enum fcE_Include_Type
		{
			Exclude,
		}

		public string _web_name = string.Empty;
		public string _web_url = string.Empty;
		/// <summary>
		/// An empty list, not null, when no codes are given.
		/// </summary>
		public List<string> _country_code_list = new List<string>();
		/// <summary>
		/// Each enum here has a single member with value zero, so a new row starts as Browser and
		/// Exclude until a parser assigns otherwise.
		/// </summary>
		public fcE_Open_Type _web_open_type;
		public fcE_Include_Type _web_include_type;
	}

	public class fcQuickMenuInfo
	{
		public string _name = string.Empty;
		public int _map_key;
	}
}
