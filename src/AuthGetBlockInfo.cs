/*
 * Fetches the block records for one account in one app and turns each object in the reply's
 * account_blocks array into a BlockInfo added to Blocks.
 */
using System;
using System.Collections.Generic;

public class AuthGetBlockInfo : WebApiValrelioAuth
{
    public class BlockInfo
    {
        public BlockInfo(long accountNo, short type, short reason, DateTime startTime, DateTime endTime)
        {
            AccountNo = accountNo;
            Type = type;
            Reason = reason;
            StartTime = startTime;
            EndTime = endTime;
        }
        public long AccountNo { get; private set; }
        public short Type { get; private set; }
        public short Reason { get; private set; }
        public DateTime StartTime { get; private set; }
        public DateTime EndTime { get; private set; }
    }

    /// <summary>
    /// Deserialize only appends, so calling it a second time adds to the same list instead of
    /// replacing it.
    /// </summary>
    public List<BlockInfo> Blocks = new List<BlockInfo>();

    public AuthGetBlockInfo(int appId, long accountNo)
        : base(MethodType.GET, string.Format("/api/v1/accounts/{0}/apps/{1}/block", accountNo, appId))
    {
        // Starts false, and Deserialize sets it true for each block entry it parses, so it stays
        // false when the reply holds no blocks.
        p_hide_indicator = false;
    }

    public override void Deserialize(Dictionary<string, object> data)
    {
        object account_blocks;
        // A missing account_blocks key leaves Blocks empty. A value that is not a list, or an
        // entry missing any field, throws.
        if (data.TryGetValue("account_blocks", out account_blocks))
        {
            List<object> values = (List<object>)account_blocks;
            foreach (object value in values)
            {
                Dictionary<string, object> v = (Dictionary<string, object>)value;
                long accountNo = Convert.ToInt64(v["account_no"]);
                short type = Convert.ToInt16(v["type"]);
                short reason = Convert.ToInt16(v["block_reason"]);
                // Convert.ToDateTime parses a string value using the current culture's date
                // formats.
                DateTime startTime = Convert.ToDateTime(v["start_time"]);
                DateTime endTime = Convert.ToDateTime(v["end_time"]);
                Blocks.Add(new BlockInfo(accountNo, type, reason, startTime, endTime));
                p_hide_indicator = true;
            }
        }
    }
}
