/*
 * Requests the logs of one guild from the board host, sending count as a parameter, and turns each
 * object in the reply's guild_logs array into a GuildLog. A missing guild_logs key leaves the list
 * empty.
 */
using System;
using System.Collections.Generic;

public class BoardGetGuildLogs : WebApiValrelioBoard
{
    public class GuildLog
    {
        /// <summary>
        /// Reads all six fields from one log object. A missing key throws KeyNotFoundException, and
        /// each number must fit its target type or Convert throws OverflowException.
        /// </summary>
        public GuildLog(Dictionary<string, object> guildLog)
        {
            GuildNo = Convert.ToInt64(guildLog["guild_no"]);
            AccountNo = Convert.ToInt64(guildLog["account_no"]);
            PlayerName = Convert.ToString(guildLog["player_name"]);
            LogType = Convert.ToInt16(guildLog["log_type"]);
            Message = Convert.ToString(guildLog["message"]);
            Value = Convert.ToInt64(guildLog["value"]);
        }
        public long GuildNo { get; private set; }
        public long AccountNo { get; private set; }
        public string PlayerName { get; private set; }
        public short LogType { get; private set; }
        public string Message { get; private set; }
        public long Value { get; private set; }
    }

    public List<GuildLog> GuildLogs { get; private set; }

    public BoardGetGuildLogs(long guildNo, int count)
        : base(MethodType.GET, string.Format("/api/v1/angelstone/guild_logs/guilds/{0}", guildNo))
    {
        // Created before any reply arrives so GuildLogs is empty, not null, when the reply lacks
        // guild_logs.
        GuildLogs = new List<GuildLog>();
        Parameters.Add("count", count);
    }
    public override void Deserialize(Dictionary<string, object> data)
    {
        object guildLogs;
        // Entries are appended, so a second Deserialize call on the same object extends the list
        // rather than replacing it.
        if (data.TryGetValue("guild_logs", out guildLogs))
        {
            List<object> values = (List<object>)guildLogs;
            foreach (object value in values)
            {
                Dictionary<string, object> v = (Dictionary<string, object>)value;
                GuildLogs.Add(new GuildLog(v));
            }
        }
    }
}
