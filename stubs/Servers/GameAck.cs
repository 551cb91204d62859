// Stand-in for the game's servers: one server-to-client frame, the client's 5-byte header (fcPacketBase) and a plain body written with the client's fcSerializedObject overloads.
using System;

namespace Servers
{
	public class GameAck : fcPacketBase
	{
		public readonly fcByteStream Body = new fcByteStream();

		public GameAck(fcPacketType id)
		{
			type = (ushort)id;
		}

		public GameAck W(bool v) { Serialize(Body, v); return this; }
		public GameAck W(byte v) { Serialize(Body, v); return this; }
		public GameAck W(short v) { Serialize(Body, v); return this; }
		public GameAck W(ushort v) { Serialize(Body, v); return this; }
		public GameAck W(int v) { Serialize(Body, v); return this; }
		public GameAck W(uint v) { Serialize(Body, v); return this; }
		public GameAck W(long v) { Serialize(Body, v); return this; }
		public GameAck W(ulong v) { Serialize(Body, v); return this; }
		public GameAck W(float v) { Serialize(Body, v); return this; }

		// A char[units] string, plain UTF-16, cut to leave a terminating 0 inside the array.
		public static char[] Chars(string text, int units)
		{
			char[] chars = new char[units];
			(text ?? "").CopyTo(0, chars, 0, Math.Min((text ?? "").Length, units - 1));
			return chars;
		}

		public GameAck S(string text, int units)
		{
			Serialize(Body, Chars(text, units));
			return this;
		}

		// Zeroed filler bytes (unused fields, empty fixed-size entries).
		public GameAck Z(int bytes)
		{
			Body.Write(new byte[bytes]);
			return this;
		}

		public GameAck Do(Action<fcByteStream> write)
		{
			write(Body);
			return this;
		}

		public byte[] ToBytes()
		{
			fcByteStream frame = new fcByteStream();
			body_size = (ushort)(5 + Body.p_size);
			encrypted = 0;
			Serialize(frame);
			frame.Write(Body.p_data);
			return frame.p_data;
		}
	}
}
