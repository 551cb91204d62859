/*
 * Keeps a growable byte buffer with a separate read cursor. Writes append at the end or patch
 * existing bytes in place, and reads copy from the cursor and may advance it. RemoveRead drops the
 * consumed prefix so the cursor restarts at zero.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class fcByteStream
{
	public fcByteStream()
	{
		Reset();
	}

    public fcByteStream(byte[] bytes)
    {
        Write(bytes, bytes.Length);
    }

    public fcByteStream(byte[] bytes, int length)
    {
        Write(bytes, length);
    }

    public byte[] p_data
    {
        get
        {
            return _data.ToArray();
        }
    }

    public int p_size
    {
        get
        {
            return _data.Count;
        }
    }

    public int p_readable_size
    {
        get
        {
            return _data.Count - _read_pos;
        }
    }

    public void Reset()
    {
        _read_pos = 0;
        _data.Clear();
    }

    /// <summary>
    /// Overwrites bytes from an absolute index without ever growing the buffer, because positions
    /// past the current size are skipped. For example, writing 4 bytes at index 8 of a 10-byte
    /// buffer changes only indices 8 and 9.
    /// </summary>
    public void WriteHead(int index, byte[] byte_stream, int length)
    {
        for (int i = 0; i < length && i < byte_stream.Length; i++)
        {
            int access_index = index + i;
            if (access_index < _data.Count)
            {
                _data[index + i] = byte_stream[i];
            }
        }
    }

    public void Write(byte[] byte_stream)
    {
        if (byte_stream.Length <= 0)
            return;

        _data.AddRange(byte_stream);
    }

    public void Write(byte[] byte_stream, int length)
    {
        if (length <= 0)
            return;

        if (byte_stream.Length <= 0)
            return;

        for (int i = 0; i < length && i < byte_stream.Length; i++)
        {
            _data.Add(byte_stream[i]);
        }
    }

    /// <summary>
    /// Copies the smaller of length and the unread count into byte_stream from its offset 0. It
    /// returns true even for a short read, and false only for a non-positive length or when nothing
    /// is unread. With read_only the cursor stays where it is, so the call acts as a peek.
    /// </summary>
    public bool Read(byte[] byte_stream, int length, bool read_only = false)
    {
        if (length <= 0)
            return false;

        int readable_size = _data.Count - _read_pos;
        if (readable_size <= 0)
            return false;

        int read_size = length;

        if (length > readable_size)
        {
            read_size = readable_size;
        }

        System.Array.Copy(_data.ToArray(), _read_pos, byte_stream, 0, read_size);

        if(!read_only)
            _read_pos += read_size;

        return true;
    }

    /// <summary>
    /// Clamps the same way as Read but starts from an absolute index, and neither uses nor moves
    /// the read cursor.
    /// </summary>
    public bool ReadHead(int index, byte[] byte_stream, int length)
    {
        if (length <= 0)
            return false;

        int readable_size = _data.Count - index;
        if (readable_size <= 0)
            return false;

        int read_size = length;

        if (length > readable_size)
        {
            read_size = readable_size;
        }

        System.Array.Copy(_data.ToArray(), index, byte_stream, 0, read_size);

        return true;
    }
    
    /// <summary>
    /// For example, with 10 bytes and the cursor at 4, the last 6 bytes remain and are readable
    /// from index 0.
    /// </summary>
    public void RemoveRead()
    {
        _data.RemoveRange(0, _read_pos);
        _read_pos = 0;
    }


    /// <summary>
    /// The returned array is always length long, so after a short read its tail stays zero. It is
    /// null when Read fails, which includes a length of 0.
    /// </summary>
    public byte[] Read(int length, bool read_only = false)
    {
        byte[] temp = new byte[length];

        if (Read(temp, length, read_only) == false)
            return null;

        return temp;
    }

    protected int _read_pos;
    protected List<byte> _data = new List<byte>();

}
