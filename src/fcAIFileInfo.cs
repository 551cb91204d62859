/*
 * Reads a unit's AI XML into flags, two messages, and skills keyed by number. Load returns false
 * when the text does not parse or has no root element, and leaves every field unchanged in that
 * case. Each Skill child records its use message by key, and its data skill goes to the PvP list
 * or the normal list when the data manager knows the key. FindSkillEnableInfo then looks up those
 * records.
 */
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The client's part of a unit's AI file (XML text): behaviour flags, the die and create messages
/// and the skills the AI adds, with the message each skill shows when used.
/// Root attributes: no_rotation, not_pass, no_reward, not_create_effect, patrol, no_target,
/// respawn_target, die_message, create_message; children Skill (key, pvp, use_message).
/// </summary>
public class fcAIFileInfo
{
	bool _is_no_rotation;
	bool _is_not_pass;
	bool _is_no_reward;
	bool _not_create_effect;
	bool _is_patrol;
	bool _is_no_target;
	bool _respawn_target;
	string _die_message = string.Empty;
	string _create_message = string.Empty;
	List<fcDataInfoSkill> _add_skill_list = new List<fcDataInfoSkill>();
	List<fcDataInfoSkill> _add_pvp_skill_list = new List<fcDataInfoSkill>();
	/// <summary>
	/// Holds a record for every Skill key read, including keys the data manager does not know.
	/// </summary>
	Dictionary<int, fcSkillEnableInfo> _skill_enable_list = new Dictionary<int, fcSkillEnableInfo>();

	public bool p_is_no_rotation { get { return _is_no_rotation; } }
	public bool p_is_not_pass { get { return _is_not_pass; } }
	public bool p_is_no_reward { get { return _is_no_reward; } }
	public bool p_not_create_effect { get { return _not_create_effect; } }
	public bool p_is_patrol { get { return _is_patrol; } }
	public bool p_is_no_target { get { return _is_no_target; } }
	public bool p_respawn_target { get { return _respawn_target; } }
	public string p_die_message { get { return _die_message; } }
	public string p_create_message { get { return _create_message; } }
	public List<fcDataInfoSkill> p_add_skill_list { get { return _add_skill_list; } }
	public List<fcDataInfoSkill> p_add_pvp_skill_list { get { return _add_pvp_skill_list; } }

	public bool Load(string text)
	{
		XmlDocument doc = new XmlDocument();
		try
		{
			doc.LoadXml(text);
		}
		catch (XmlException)
		{
			return false;
		}

		XmlNode root = doc.DocumentElement;
		if (root == null)
		{
			return false;
		}
		_is_no_rotation = fcMapInfoBase.GetBool(root, "no_rotation");
		_is_not_pass = fcMapInfoBase.GetBool(root, "not_pass");
		_is_no_reward = fcMapInfoBase.GetBool(root, "no_reward");
		_not_create_effect = fcMapInfoBase.GetBool(root, "not_create_effect");
		_is_patrol = fcMapInfoBase.GetBool(root, "patrol");
		_is_no_target = fcMapInfoBase.GetBool(root, "no_target");
		_respawn_target = fcMapInfoBase.GetBool(root, "respawn_target");
		_die_message = fcMapInfoBase.GetString(root, "die_message");
		_create_message = fcMapInfoBase.GetString(root, "create_message");

		// Only direct children named Skill are read; any other child is skipped.
		foreach (XmlNode node in root.ChildNodes)
		{
			if (node.Name != "Skill")
			{
				continue;
			}
			int key = fcMapInfoBase.GetInt(node, "key");
			fcSkillEnableInfo enable_info = new fcSkillEnableInfo();
			enable_info.skill_key = key;
			enable_info.use_message = fcMapInfoBase.GetString(node, "use_message");
			// A repeated key replaces the earlier record, but its data skill is still added to a
			// list a second time.
			_skill_enable_list[key] = enable_info;

			fcDataInfoSkill data_skill = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(key, fcE_DATAINFO_TYPE.Skill);
			// An unknown key keeps its enable record but is added to neither skill list.
			if (data_skill != null)
			{
				if (fcMapInfoBase.GetBool(node, "pvp"))
				{
					_add_pvp_skill_list.Add(data_skill);
				}
				else
				{
					_add_skill_list.Add(data_skill);
				}
			}
		}
		return true;
	}

	public fcSkillEnableInfo FindSkillEnableInfo(int skill_key)
	{
		// Returns null for a key that no Skill element gave.
		fcSkillEnableInfo info = null;
		_skill_enable_list.TryGetValue(skill_key, out info);
		return info;
	}
}
