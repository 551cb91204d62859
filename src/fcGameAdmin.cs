/*
 * Handles chat lines starting with "@" as admin commands. The text after removing "@" is split
 * into a command word and up to four parameters, each parsed to an int that stays 0 when empty or
 * unparsable. A command whose name equals an fcE_ADMIN_COMMAND member either toggles a local flag,
 * resolves skill or item keys from data tables, or resets local state, and then sends an admin
 * request to the server. The return value tells whether the line was taken as a command, not
 * whether it succeeded.
 */
using System;
using System.Linq;

public class fcGameAdmin : fcSingleton<fcGameAdmin>
{
	public bool _show_speed_button;

	public bool ProcessAdmin(string strChat)
	{
		if (strChat.Length <= 0)
		{
			return false;
		}
		// Only text whose first character is "@" counts; false lets the line be treated as
		// ordinary chat.
		if (strChat.IndexOf("@") != 0)
		{
			return false;
		}
		// A non-admin's "@" line is still swallowed by returning true, so nothing further happens
		// to it.
		if (!fcSingleton<fcPlayerInfo>.Instance.p_is_admin)
		{
			return true;
		}
		strChat = strChat.Replace("@", string.Empty);
		string strCommand = string_Expension.GetStrParam(strChat, 0);
		if (strCommand.Length <= 0)
		{
			return true;
		}
		string strParam1 = string_Expension.GetStrParam(strChat, 1);
		string strParam2 = string_Expension.GetStrParam(strChat, 2);
		string strParam3 = string_Expension.GetStrParam(strChat, 3);
		string strParam4 = string_Expension.GetStrParam(strChat, 4);
		int param1 = 0;
		int param2 = 0;
		int param3 = 0;
		int param4 = 0;
		// Parse failures are ignored, so "abc" leaves param1 at 0 while strParam1 keeps the text
		// for name searches.
		if (strParam1.Length > 0)
		{
			try
			{
				param1 = Convert.ToInt32(strParam1);
			}
			catch
			{
			}
		}
		if (strParam2.Length > 0)
		{
			try
			{
				param2 = Convert.ToInt32(strParam2);
			}
			catch
			{
			}
		}
		if (strParam3.Length > 0)
		{
			try
			{
				param3 = Convert.ToInt32(strParam3);
			}
			catch
			{
			}
		}
		if (strParam4.Length > 0)
		{
			try
			{
				param4 = Convert.ToInt32(strParam4);
			}
			catch
			{
			}
		}
		Array values = Enum.GetValues(typeof(fcE_ADMIN_COMMAND));
		foreach (fcE_ADMIN_COMMAND command in values)
		{
			if (strCommand == command.ToString())
			{
				// speed only flips the local button flag and sends no request.
				if (command == fcE_ADMIN_COMMAND.speed)
				{
					this._show_speed_button = !this._show_speed_button;
				}
				else
				{
					if (command == fcE_ADMIN_COMMAND.skill || command == fcE_ADMIN_COMMAND.angel)
					{
						// For angel, a literal "0" skips the lookup and sends 0 as is. Otherwise
						// param1 is tried as a skill key, then strParam1 as a name for the hero's
						// character type, taking the first match with _order above 0.
						if (command == fcE_ADMIN_COMMAND.skill || strParam1 != "0")
						{
							fcDataInfoSkill skill_info = null;
							if (param1 > 0)
							{
								skill_info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(param1, fcE_DATAINFO_TYPE.Skill);
							}
							if (skill_info == null)
							{
								System.Collections.Generic.List<fcDataInfoSkill> list = new System.Collections.Generic.List<fcDataInfoSkill>();
								if (fcSingleton<fcDataManager>.Instance.GetDataInfoSkillByName(strParam1, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type, ref list))
								{
									foreach (fcDataInfoSkill current in list)
									{
										if (current._order > 0)
										{
											skill_info = current;
											break;
										}
									}
								}
							}
							if (skill_info == null)
							{
								return true;
							}
							param1 = skill_info._key;
						}
					}
					else
					{
						if (command == fcE_ADMIN_COMMAND.item)
						{
							fcDataInfoItem item_info = null;
							if (param1 > 0)
							{
								item_info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(param1, fcE_DATAINFO_TYPE.Item);
							}
							// No item by key, so the table at index 10 of _data_list is searched:
							// items for no character type or the hero's type, whose name contains
							// strParam1 (empty matches all) and whose drop group level equals
							// param3.
							if (item_info == null)
							{
								int count = 0;
								foreach (fcDataInfoBase current in fcSingleton<fcDataManager>.Instance._data_list[10].Values)
								{
									fcDataInfoItem item = (fcDataInfoItem)current;
									if (item.p_character_type == fcE_CHARACTER_TYPE.None || item.p_character_type == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type)
									{
										if (strParam1.Length <= 0 || item._name.Contains(strParam1))
										{
											if (item._drop_group_level == param3)
											{
												// Each match is queued as a delayed order, count
												// seconds later (0, 1, 2 ...), up to 10 items, and
												// the method returns without a direct request.
												fcSingleton<fcGameMessageManager>.Instance.AddMessage(new fcGM_Send_Delay_AdminOrder((float)count * 1f, command, item._key, 1, 0));
												count++;
												if (count >= 10)
												{
													break;
												}
											}
										}
									}
								}
								return true;
							}
							// An item found by key but meant for another character type is dropped
							// without a request.
							if (item_info == null || (item_info.p_character_type != fcE_CHARACTER_TYPE.None && item_info.p_character_type != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type))
							{
								return true;
							}
							param1 = item_info._key;
						}
						else
						{
							if (command == fcE_ADMIN_COMMAND.cooltime)
							{
								fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.ResetCooltime(false);
							}
							else
							{
								if (command == fcE_ADMIN_COMMAND.mission)
								{
									if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null)
									{
										fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission.Clear();
									}
								}
								else
								{
									if (command == fcE_ADMIN_COMMAND.tutorial)
									{
										fcSingleton<fcTutorialManager>.Instance.ResetData(0);
									}
								}
							}
						}
					}
					// Every matched command except speed reaches this send with the possibly
					// rewritten param1.
					fcSingleton<fcNetManager>.Instance.m_packetHandler_Admin.Packet_AdminReq(command, param1, param2, param3, param4);
				}
			}
		}
		return true;
	}
}
