/*
 * Writes primitive values and arrays to an fcByteStream as raw BitConverter bytes in the machine's
 * byte order, and reads them back in the same sizes. Bool and byte take 1 byte, char and 16-bit
 * integers take 2, 32-bit integers and float take 4, and 64-bit integers and double take 8.
 * Nothing in the output marks a type or length, so a reader must call the matching overloads in
 * the same order as the writer. Array overloads write only the elements, so the count has to
 * travel some other way.
 */
using System;

/// <summary>
/// Holds no state, so one instance can serve any number of streams.
/// </summary>
public class fcSerializedObject
{
	public fcSerializedObject()
	{
	}


	/// <summary>
	/// BitConverter gives one byte for a bool: 1 for true, 0 for false.
	/// </summary>
	public void Serialize(fcByteStream buffer, bool obj)
		{
			buffer.Write(System.BitConverter.GetBytes(obj), 1);
		}

		/// <summary>
		/// Like every array overload of Serialize, a count of 0 returns before obj is touched, so a
		/// null array is accepted then. A negative count, the default, means the whole array. A
		/// count above obj.Length throws IndexOutOfRangeException after the earlier elements were
		/// written.
		/// </summary>
		public void Serialize(fcByteStream buffer, bool[] obj, int array_count = -1)
		{
			if (array_count == 0)
				return; //nothing to copy

			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				buffer.Write(System.BitConverter.GetBytes(obj[i]), 1);
			}
		}

		/// <summary>
		/// A char goes out as its two UTF-16 code unit bytes, so 'A' gives 41 00 on a little-endian
		/// machine.
		/// </summary>
		public void Serialize(fcByteStream buffer, System.Char obj)
		{
			buffer.Write(System.BitConverter.GetBytes(obj), 2);
		}

		public void Serialize(fcByteStream buffer, System.Char[] obj, int array_count = -1)
		{
			if (array_count == 0)
				return; //nothing to copy

			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				buffer.Write(System.BitConverter.GetBytes(obj[i]), 2);
			}
		}


		/// <summary>
		/// The byte is widened to Int16, and the two-byte result is passed with a count of 1. On a
		/// little-endian machine the first of those bytes is the value itself, so 200 gives C8 00.
		/// </summary>
		public void Serialize(fcByteStream buffer, System.Byte obj)
		{
			buffer.Write(System.BitConverter.GetBytes((System.Int16)obj), 1);
		}

		public void Serialize(fcByteStream buffer, System.Byte[] obj, int array_count = -1)
		{
			if (array_count == 0)
				return; //nothing to copy

			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				buffer.Write(System.BitConverter.GetBytes((System.Int16)obj[i]), 1);
			}
		}

		/// <summary>
		/// Unsigned and signed 16-bit values both take two bytes, so 65535 here and -1 in the Int16
		/// overload produce the same FF FF.
		/// </summary>
		public void Serialize(fcByteStream buffer, System.UInt16 obj)
		{
			buffer.Write(System.BitConverter.GetBytes(obj), 2);
		}

		public void Serialize(fcByteStream buffer, System.UInt16[] obj, int array_count = -1)
		{
			if (array_count == 0)
				return; //nothing to copy

			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				buffer.Write(System.BitConverter.GetBytes(obj[i]), 2);
			}
		}

		public void Serialize(fcByteStream buffer, System.Int16 obj)
		{
			buffer.Write(System.BitConverter.GetBytes(obj), 2);
		}

		public void Serialize(fcByteStream buffer, System.Int16[] obj, int array_count = -1)
		{
			if (array_count == 0)
				return; //nothing to copy

			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				buffer.Write(System.BitConverter.GetBytes(obj[i]), 2);
			}
		}


		/// <summary>
		/// Four bytes, low byte first on little-endian hardware, so 300 becomes 2C 01 00 00.
		/// </summary>
		public void Serialize(fcByteStream buffer, System.UInt32 obj)
		{
			buffer.Write(System.BitConverter.GetBytes(obj), 4);
		}

		public void Serialize(fcByteStream buffer, System.UInt32[] obj, int array_count = -1)
		{
			if (array_count == 0)
				return; //nothing to copy

			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				buffer.Write(System.BitConverter.GetBytes(obj[i]), 4);
			}
		}

		public void Serialize(fcByteStream buffer, System.Int32 obj)
		{
			buffer.Write(System.BitConverter.GetBytes(obj), 4);
		}

		public void Serialize(fcByteStream buffer, System.Int32[] obj, int array_count = -1)
		{
			if (array_count == 0)
				return; //nothing to copy

			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				buffer.Write(System.BitConverter.GetBytes(obj[i]), 4);
			}
		}


		/// <summary>
		/// Eight bytes, which only the UInt64 reader turns back into the same value.
		/// </summary>
		public void Serialize(fcByteStream buffer, System.UInt64 obj)
		{
			buffer.Write(System.BitConverter.GetBytes(obj), 8);
		}

		public void Serialize(fcByteStream buffer, System.UInt64[] obj, int array_count = -1)
		{
			if (array_count == 0)
				return; //nothing to copy

			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				buffer.Write(System.BitConverter.GetBytes(obj[i]), 8);
			}
		}

		public void Serialize(fcByteStream buffer, System.Int64 obj)
		{
			buffer.Write(System.BitConverter.GetBytes(obj), 8);
		}

		public void Serialize(fcByteStream buffer, System.Int64[] obj, int array_count = -1)
		{
			if (array_count == 0)
				return; //nothing to copy

			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				buffer.Write(System.BitConverter.GetBytes(obj[i]), 8);
			}
		}


		/// <summary>
		/// IEEE 754 single precision in four bytes, so 1.0f is 00 00 80 3F on little-endian
		/// hardware.
		/// </summary>
		public void Serialize(fcByteStream buffer, System.Single obj)
		{
			buffer.Write(System.BitConverter.GetBytes(obj), 4);
		}

		public void Serialize(fcByteStream buffer, System.Single[] obj, int array_count = -1)
		{
			if (array_count == 0)
				return; //nothing to copy

			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				buffer.Write(System.BitConverter.GetBytes(obj[i]), 4);
			}
		}

		/// <summary>
		/// IEEE 754 double precision in eight bytes, so the value comes back bit for bit.
		/// </summary>
		public void Serialize(fcByteStream buffer, System.Double obj)
		{
			buffer.Write(System.BitConverter.GetBytes(obj), 8);
		}

		public void Serialize(fcByteStream buffer, System.Double[] obj, int array_count = -1)
		{
			if (array_count == 0)
				return; //nothing to copy

			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				buffer.Write(System.BitConverter.GetBytes(obj[i]), 8);
			}
		}

//***************DESERIALIZATION*************


		public System.Boolean Deserialize(fcByteStream buffer, System.Boolean obj)
		{
			// In every single-value reader the obj argument only picks the overload, and the
			// result comes from the stream. Any nonzero byte reads as true.
			return System.BitConverter.ToBoolean(buffer.Read(1, false), 0);
		}

		/// <summary>
		/// Fills obj in place and returns the same array, and a count of 0 reads nothing. A
		/// negative count means obj.Length, which throws on a null array. A count above obj.Length
		/// throws IndexOutOfRangeException after the earlier elements are filled.
		/// </summary>
		public System.Boolean[] Deserialize(fcByteStream buffer, System.Boolean[] obj, int array_count = -1)
		{
			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				obj[i] = System.BitConverter.ToBoolean(buffer.Read(1, false), 0);
			}

			return obj;
		}


		public System.Char Deserialize(fcByteStream buffer, System.Char obj)
		{
			// Two bytes in the machine's order, matching what the char writer produces.
			return System.BitConverter.ToChar(buffer.Read(2, false), 0);
		}

		public System.Char[] Deserialize(fcByteStream buffer, System.Char[] obj, int array_count = -1)
		{
			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				obj[i] = System.BitConverter.ToChar(buffer.Read(2, false), 0);
			}

			return obj;
		}

		public System.Byte Deserialize(fcByteStream buffer, System.Byte obj)
		{
			// Takes the first byte of a one-byte read, which pairs with the byte writer's count of
			// 1.
			return buffer.Read(1, false)[0];
		}

		public System.Byte[] Deserialize(fcByteStream buffer, System.Byte[] obj, int array_count = -1)
		{
			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				obj[i] = buffer.Read(1, false)[0];
			}

			return obj;
		}


		public System.UInt16 Deserialize(fcByteStream buffer, System.UInt16 obj)
		{
			// Reads the two bytes the UInt16 writer produced. Reading the same bytes with the
			// Int16 reader instead turns 65535 into -1.
			return System.BitConverter.ToUInt16(buffer.Read(2, false), 0);
		}

		public System.UInt16[] Deserialize(fcByteStream buffer, System.UInt16[] obj, int array_count = -1)
		{
			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				obj[i] = System.BitConverter.ToUInt16(buffer.Read(2, false), 0);
			}

			return obj;
		}

		public System.Int16 Deserialize(fcByteStream buffer, System.Int16 obj)
		{
			return System.BitConverter.ToInt16(buffer.Read(2, false), 0);
		}

		public System.Int16[] Deserialize(fcByteStream buffer, System.Int16[] obj, int array_count = -1)
		{
			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				obj[i] = System.BitConverter.ToInt16(buffer.Read(2, false), 0);
			}

			return obj;
		}


		public System.UInt32 Deserialize(fcByteStream buffer, System.UInt32 obj)
		{
			// Four bytes, so 2C 01 00 00 reads back as 300 on little-endian hardware.
			return System.BitConverter.ToUInt32(buffer.Read(4, false), 0);
		}

		public System.UInt32[] Deserialize(fcByteStream buffer, System.UInt32[] obj, int array_count = -1)
		{
			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				obj[i] = System.BitConverter.ToUInt32(buffer.Read(4, false), 0);
			}

			return obj;
		}

		public System.Int32 Deserialize(fcByteStream buffer, System.Int32 obj)
		{
			return System.BitConverter.ToInt32(buffer.Read(4, false), 0);
		}

		public System.Int32[] Deserialize(fcByteStream buffer, System.Int32[] obj, int array_count = -1)
		{
			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				obj[i] = System.BitConverter.ToInt32(buffer.Read(4, false), 0);
			}

			return obj;
		}


		public System.UInt64 Deserialize(fcByteStream buffer, System.UInt64 obj)
		{
			// Eight bytes. Reading the same bytes with the Int64 reader turns values above
			// Int64.MaxValue into negatives.
			return System.BitConverter.ToUInt64(buffer.Read(8, false), 0);
		}

		public System.UInt64[] Deserialize(fcByteStream buffer, System.UInt64[] obj, int array_count = -1)
		{
			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				obj[i] = System.BitConverter.ToUInt64(buffer.Read(8, false), 0);
			}

			return obj;
		}

		public System.Int64 Deserialize(fcByteStream buffer, System.Int64 obj)
		{
			return System.BitConverter.ToInt64(buffer.Read(8, false), 0);
		}

		public System.Int64[] Deserialize(fcByteStream buffer, System.Int64[] obj, int array_count = -1)
		{
			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				obj[i] = System.BitConverter.ToInt64(buffer.Read(8, false), 0);
			}

			return obj;
		}


		public System.Single Deserialize(fcByteStream buffer, System.Single obj)
		{
			// Four bytes reinterpreted as a float, so 00 00 80 3F gives 1.0f on little-endian
			// hardware.
			return System.BitConverter.ToSingle(buffer.Read(4, false), 0);
		}

		public System.Single[] Deserialize(fcByteStream buffer, System.Single[] obj, int array_count = -1)
		{
			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				obj[i] = System.BitConverter.ToSingle(buffer.Read(4, false), 0);
			}

			return obj;
		}

		public System.Double Deserialize(fcByteStream buffer, System.Double obj)
		{
			// Eight bytes reinterpreted as a double, exactly as the double writer stored them.
			return System.BitConverter.ToDouble(buffer.Read(8, false), 0);
		}

		public System.Double[] Deserialize(fcByteStream buffer, System.Double[] obj, int array_count = -1)
		{
			// Same count rule as the other array readers, with a separate 8-byte read for each
			// element.
			if (array_count < 0)
				array_count = obj.Length;

			for (int i = 0; i < array_count; i++)
			{
				obj[i] = System.BitConverter.ToDouble(buffer.Read(8, false), 0);
			}

			return obj;
		}
}
