// Stand-in for the game's servers: one client-to-server frame, the body un-XORed with the key in byte 4 and read with the client's fcSerializedObject overloads (strings XORed with 24).
using System;

namespace Servers
{
	public class GameRequest : fcSerializedObject
	{
		public readonly fcPacketType Id;
		readonly fcByteStream _s;

		public GameRequest(byte[] frame)
		{
			for (int i = 5; i < frame.Length; i++)
				frame[i] ^= frame[4];
			_s = new fcByteStream(frame);
			fcPacketBase header = new fcPacketBase();
			header.Deserialize(_s);
			Id = (fcPacketType)header.type;
		}

		public bool Bool() { return Deserialize(_s, false); }
		public byte U8() { return Deserialize(_s, (byte)0); }
		public short I16() { return Deserialize(_s, (short)0); }
		public ushort U16() { return Deserialize(_s, (ushort)0); }
		public int I32() { return Deserialize(_s, 0); }
		public uint U32() { return Deserialize(_s, 0u); }
		public long I64() { return Deserialize(_s, 0L); }
		public ulong U64() { return Deserialize(_s, 0UL); }
		public float F32() { return Deserialize(_s, 0f); }

		public GameRequest Skip(int bytes)
		{
			_s.Read(bytes);
			return this;
		}

		// Reads a struct with the client's own Deserialize(fcByteStream).
		public GameRequest Do(Action<fcByteStream> read)
		{
			read(_s);
			return this;
		}

		public byte[] Rest()
		{
			return _s.Read(_s.p_readable_size) ?? new byte[0];
		}

		// A char[units] string sent through fcNetManager.EncodeString.
		public string S(int units)
		{
			char[] chars = Deserialize(_s, new char[units]);
			int len = 0;
			while (len < units && chars[len] != 0 && chars[len] != 24)
				chars[len] = (char)(chars[len++] ^ 24);
			return new string(chars, 0, len);
		}
	}
}
