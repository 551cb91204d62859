/*
 * Requests the list of upcoming events for one world and nation code and turns the reply into a
 * tree of typed objects. Deserialize walks the "events" array. For each entry it builds an Event
 * from the scalar fields, then fills the event's ScheduleValues and Compositions, and each
 * Composition in turn collects its Conditions and Rewards. Every nested list is created empty in
 * its constructor, so the parser only adds to lists, and empty arrays in the reply give empty
 * lists rather than null. A missing key, a wrong shape or an out-of-range number throws and stops
 * parsing, leaving Events with the entries completed before the failure.
 */
using System;
using System.Collections.Generic;

public class RelayGetEventsComing : WebApiValrelioRelay
{
    public class Event
    {
        /// <summary>
        /// Takes every scalar field at once. The setters are private, so after construction only
        /// the contents of ScheduleValues and Compositions can change.
        /// </summary>
        public Event(long no, DateTime noticeStartTime, DateTime noticeEndTime, DateTime periodStartTime,
            DateTime periodEndTime, ScheduleType schedule, short applyStartHour, short applyStartMinute, int applyTimeMinutes)
        {
            No = no;
            NoticeStartTime = noticeStartTime;
            NoticeEndTime = noticeEndTime;
            PeriodStartTime = periodStartTime;
            PeriodEndTime = periodEndTime;
            Schedule = schedule;
            ApplyStartHour = applyStartHour;
            ApplyStartMinute = applyStartMinute;
            ApplyTimeMinutes = applyTimeMinutes;

            // The lists start empty so Deserialize can add schedule values and compositions after
            // the event exists.
            ScheduleValues = new List<short>();
            Compositions = new List<Composition>();
        }
        public long No { get; private set; }
        public DateTime NoticeStartTime { get; private set; }
        public DateTime NoticeEndTime { get; private set; }
        public DateTime PeriodStartTime { get; private set; }
        public DateTime PeriodEndTime { get; private set; }
        public ScheduleType Schedule { get; private set; }
        public List<short> ScheduleValues { get; private set; }
        public short ApplyStartHour { get; private set; }
        public short ApplyStartMinute { get; private set; }
        public int ApplyTimeMinutes { get; private set; }
        public List<Composition> Compositions { get; private set; }
        /// <summary>
        /// Deserialize casts Schedule straight from a short, so a value other than 0 to 3 is kept
        /// as an unnamed ScheduleType value rather than rejected.
        /// </summary>
        public enum ScheduleType
        {
            Once = 0,
            Daily = 1,
            Weekly = 2,
            Monthly = 3,
        }
        public class Composition
        {
            public Composition(int no, short type)
            {
                No = no;
                Type = type;

                Conditions = new List<Condition>();
                Rewards = new List<Reward>();
            }
            public int No { get; private set; }
            public short Type { get; private set; }
            public List<Condition> Conditions { get; private set; }
            public List<Reward> Rewards { get; private set; }

            public class Condition
            {
                public Condition(short type, int value)
                {
                    Type = type;
                    Value = value;
                }
                public short Type { get; private set; }
                public int Value { get; private set; }
            }
            public class Reward
            {
                public Reward(short type, int value1, int value2, int count)
                {
                    Type = type;
                    Value1 = value1;
                    Value2 = value2;
                    Count = count;
                }
                public short Type { get; private set; }
                public int Value1 { get; private set; }
                public int Value2 { get; private set; }
                public int Count { get; private set; }
            }
        }
    }

    /// <summary>
    /// Deserialize appends one Event here per element of the reply's events array, in reply order.
    /// </summary>
    public List<Event> Events = new List<Event>();

    /// <summary>
    /// The arguments fill the two placeholders; for example, worldNo 3 and nationCode "KR" give a
    /// path ending in /worlds/3/nations/KR/coming. The nation code is inserted as is, without
    /// escaping.
    /// </summary>
    public RelayGetEventsComing(short worldNo, string nationCode)
        : base(WebApiPacket.MethodType.GET, string.Format("/api/v1/angelstone/events/worlds/{0}/nations/{1}/coming", worldNo, nationCode))
    {

    }

    public override void Deserialize(Dictionary<string, object> data)
    {
        var events = (List<object>)data["events"];
        foreach (var v in events)
        {
            var e = (Dictionary<string, object>)v;
            var no = Convert.ToInt32(e["no"]);
            // Convert.ToDateTime parses string values with the current culture, so the time text
            // must be in a format that culture accepts.
            var noticeStartTime = Convert.ToDateTime(e["notice_start_time"]);
            var noticeEndTime = Convert.ToDateTime(e["notice_end_time"]);
            var periodStartTime = Convert.ToDateTime(e["period_start_time"]);
            var periodEndTime = Convert.ToDateTime(e["period_end_time"]);
            var scheduleType = Convert.ToInt16(e["schedule_type"]);
            var applyStartHour = Convert.ToInt16(e["apply_start_hour"]);
            var applyStartMinute = Convert.ToInt16(e["apply_start_minute"]);
            var applyTimeMinutes = Convert.ToInt32(e["apply_time_minutes"]);

            // The event is built before its lists are read, because ScheduleValues and
            // Compositions only exist on a constructed Event.
            var comingEvent = new Event(no, noticeStartTime, noticeEndTime, periodStartTime, periodEndTime, (Event.ScheduleType)scheduleType, applyStartHour, applyStartMinute, applyTimeMinutes);

            // Each element is converted to Int16 in reply order. A value outside -32768..32767
            // throws OverflowException.
            var scheduleValues = (List<object>)e["schedule_values"];
            foreach (var vv in scheduleValues)
            {
                comingEvent.ScheduleValues.Add(Convert.ToInt16(vv));
            }

            var compositions = (List<object>)e["compositions"];
            foreach (var vv in compositions)
            {
                var c = (Dictionary<string, object>)vv;

                var n = Convert.ToInt32(c["no"]);
                var t = Convert.ToInt16(c["type"]);
                // A composition is filled with its conditions and rewards before it is added to
                // the event, so a failure inside those lists leaves it out.
                var comp = new Event.Composition(n, t);

                var conditions = (List<object>)c["conditions"];
                foreach (var vv2 in conditions)
                {
                    var cond = (Dictionary<string, object>)vv2;

                    var cond_type = Convert.ToInt16(cond["type"]);
                    var cond_value = Convert.ToInt32(cond["value"]);

                    comp.Conditions.Add(new Event.Composition.Condition(cond_type, cond_value));
                }

                var rewards = (List<object>)c["rewards"];
                foreach (var vv2 in rewards)
                {
                    var r = (Dictionary<string, object>)vv2;

                    var reward_type = Convert.ToInt16(r["type"]);
                    var reward_value1 = Convert.ToInt32(r["value1"]);
                    var reward_value2 = Convert.ToInt32(r["value2"]);
                    var reward_count = Convert.ToInt32(r["count"]);

                    comp.Rewards.Add(new Event.Composition.Reward(reward_type, reward_value1, reward_value2, reward_count));
                }

                comingEvent.Compositions.Add(comp);
            }

            // The event is added only after all its nested lists have parsed, so Events never
            // holds a half-built event.
            Events.Add(comingEvent);
        }
    }
}
