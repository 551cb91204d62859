/*
 * Requests the server time from the system/time path on the auth host, then copies year, month,
 * day, hour, minute, second, offset and date_time from the reply into properties.
 */
using System;
using System.Collections.Generic;

public class AuthGetTime : WebApiValrelioAuth
{
    public AuthGetTime()
        : base(MethodType.GET, "/api/v1/system/time")
    {
    }

    public int Year { get; private set; }
    public int Month { get; private set; }
    public int Day { get; private set; }
    public int Hour { get; private set; }
    public int Minute { get; private set; }
    public int Second { get; private set; }
    public int Offset { get; private set; }
    public DateTime DateTime { get; private set; }


    public override void Deserialize(Dictionary<string, object> data)
    {
        // Every key must be present. A missing key throws KeyNotFoundException and leaves the
        // properties assigned before it already set.
        Year = Convert.ToInt32(data["year"]);
        Month = Convert.ToInt32(data["month"]);
        Day = Convert.ToInt32(data["day"]);
        Hour = Convert.ToInt32(data["hour"]);
        Minute = Convert.ToInt32(data["minute"]);
        Second = Convert.ToInt32(data["second"]);
        Offset = Convert.ToInt32(data["offset"]);
        DateTime = Convert.ToDateTime(data["date_time"]);
    }
}
