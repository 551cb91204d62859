/*
 * Payload types for herald broadcasts. HeraldName carries a fixed 13-element char array, and
 * HeraldObject appends object_key after it, so each override runs the base method first to keep
 * the name ahead of the key in the byte order.
 */
using UnityEngine;

public class HeraldName : fcSerializedObject
{
    public char[] name = new char[13];

    public HeraldName()
    {
    }

    public virtual void Serialize(ref fcByteStream stream)
    {
        Serialize(ref stream, name);
    }

    public virtual void Deserialize(ref fcByteStream stream)
    {
        name = (char[])Deserialize(ref stream, name);
    }
}

public class HeraldObject : HeraldName
{
    public int object_key;

    public HeraldObject()
    {
    }

    public override void Serialize(ref fcByteStream stream)
    {
        base.Serialize(ref stream);

        Serialize(ref stream, object_key);
    }

    public override void Deserialize(ref fcByteStream stream)
    {
        base.Deserialize(ref stream);

        object_key = (int)Deserialize(ref stream, object_key);
    }
}
