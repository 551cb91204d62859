/*
 * Declares the shared base for server-manager packets and a packet that reads the server clock.
 * Each subclass passes the static BaseUrlAddress to WebApiPacket when it is constructed, so the
 * address must be set before any such packet is created. Changing it later affects only packets
 * built afterwards.
 */
using System.Collections.Generic;
using System;

public abstract class WebApiValrelioServerManagerPacket : WebApiPacket
{
    protected WebApiValrelioServerManagerPacket(MethodType method, string path)
        : base(method, BaseUrlAddress, path)
    {
    }

    public static string BaseUrlAddress { get; set; }
}

public class SMGetTime : WebApiValrelioServerManagerPacket
{
    public int Year { get; private set; }
    public int Month { get; private set; }
    public int Day { get; private set; }
    public int Hour { get; private set; }
    public int Minute { get; private set; }
    public int Second { get; private set; }
    public int Offset { get; private set; }
    public DateTime DateTime { get; private set; }

    public SMGetTime()
        : base(MethodType.GET, "/api/v1/system/time")
    {
    }

    public override void Deserialize(Dictionary<string, object> data)
    {
        Year = Convert.ToInt32(data["year"]);
        Month = Convert.ToInt32(data["month"]);
        Day = Convert.ToInt32(data["day"]);
        Hour = Convert.ToInt32(data["hour"]);
        Minute = Convert.ToInt32(data["minute"]);
        Second = Convert.ToInt32(data["second"]);
        // The separate date parts, Offset and DateTime are each stored as sent. None of them is
        // combined with or checked against the others.
        Offset = Convert.ToInt32(data["offset"]);

        DateTime = Convert.ToDateTime(data["date_time"]);
    }
}
