/*
 * Gives one static Read or Write overload per supported type, so serialisation code can call
 * Marshaller uniformly. Scalar, string and array overloads forward straight to the matching
 * Message method and pass its result back unchanged. Lists are framed as an int element count
 * followed by each element through the scalar overload, and DateTime travels as its tick count.
 * Header is written and read field by field, so both sides depend on the same field order. Reads
 * consume the Message's read cursor in sequence, so values must be read back in the order they
 * were written.
 */
namespace Api
{
	#region Marshaller

	public class Marshaller
	{
		#region Read

		/// <summary>
		/// Each scalar read returns false when too few bytes remain, leaving the read position
		/// where it was and the out value at its type's zero.
		/// </summary>
		public static bool Read(Message msg, out bool v)
		{
			return msg.Read(out v);
		}

		public static bool Read(Message msg, out sbyte v)
		{
			return msg.Read(out v);
		}

		public static bool Read(Message msg, out byte v)
		{
			return msg.Read(out v);
		}

		public static bool Read(Message msg, out char v)
		{
			return msg.Read(out v);
		}

		public static bool Read(Message msg, out short v)
		{
			return msg.Read(out v);
		}

		public static bool Read(Message msg, out ushort v)
		{
			return msg.Read(out v);
		}

		public static bool Read(Message msg, out int v)
		{
			return msg.Read(out v);
		}

		public static bool Read(Message msg, out uint v)
		{
			return msg.Read(out v);
		}

		public static bool Read(Message msg, out long v)
		{
			return msg.Read(out v);
		}

		public static bool Read(Message msg, out ulong v)
		{
			return msg.Read(out v);
		}

		public static bool Read(Message msg, out float v)
		{
			return msg.Read(out v);
		}

		public static bool Read(Message msg, out double v)
		{
			return msg.Read(out v);
		}

		public static bool Read(Message msg, out string v)
		{
			return msg.Read(out v);
		}

		/// <summary>
		/// Reads an int length prefix and then that many bytes; a zero prefix yields an empty
		/// array, not null.
		/// </summary>
		public static bool Read(Message msg, out byte[] v)
		{
			return msg.Read(out v);
		}

		/// <summary>
		/// Reads exactly count bytes with no length prefix, so the caller must already know the
		/// size.
		/// </summary>
		public static bool Read(Message msg, out byte[] v, int count)
		{
			return msg.Read(out v, count);
		}

		/// <summary>
		/// The prefix here counts chars, not bytes; each char takes two bytes of the buffer.
		/// </summary>
		public static bool Read(Message msg, out char[] v)
		{
			return msg.Read(out v);
		}

		public static bool Read(Message msg, out char[] v, int count)
		{
			return msg.Read(out v, count);
		}

		#endregion

		#region Write

		/// <summary>
		/// Writes report no result. Message skips a value only when its buffer has been disposed or
		/// the size is under one byte; otherwise it grows the buffer as needed.
		/// </summary>
		public static void Write(Message msg, bool v)
		{
			msg.Write(v);
		}
		
		public static void Write(Message msg, char v)
		{
			msg.Write(v);
		}

		public static void Write(Message msg, sbyte v)
		{
			msg.Write(v);
		}

		public static void Write(Message msg, byte v)
		{
			msg.Write(v);
		}

		public static void Write(Message msg, short v)
		{
			msg.Write(v);
		}

		public static void Write(Message msg, ushort v)
		{
			msg.Write(v);
		}

		public static void Write(Message msg, int v)
		{
			msg.Write(v);
		}

		public static void Write(Message msg, uint v)
		{
			msg.Write(v);
		}

		public static void Write(Message msg, long v)
		{
			msg.Write(v);
		}

		public static void Write(Message msg, ulong v)
		{
			msg.Write(v);
		}

		public static void Write(Message msg, float v)
		{
			msg.Write(v);
		}

		public static void Write(Message msg, double v)
		{
			msg.Write(v);
		}

		public static void Write(Message msg, char[] v)
		{
			msg.Write(v);
		}

		/// <summary>
		/// Writes an int length prefix and then len chars starting at index 0; nothing at all is
		/// written when v is null or shorter than len.
		/// </summary>
		public static void Write(Message msg, char[] v, int len)
		{
			msg.Write(v, len);
		}

		public static void Write(Message msg, byte[] v)
		{
			msg.Write(v);
		}

		/// <summary>
		/// As with the char form, a null or too-short array writes nothing, not even the prefix.
		/// </summary>
		public static void Write(Message msg, byte[] v, int len)
		{
			msg.Write(v, len);
		}

		/// <summary>
		/// Null and empty strings both go out as a zero length, so both read back as an empty
		/// string.
		/// </summary>
		public static void Write(Message msg, string v)
		{
			msg.Write(v);
		}

		/// <summary>
		/// List framing is an int count, then each element in index order, with the element format
		/// chosen by the overload for the element type. For example, {-1, 5} is laid out as 02 00
		/// 00 00 FF 05 on a little-endian machine, because BitConverter follows the machine byte
		/// order.
		/// </summary>
		public static void Write(Message msg, System.Collections.Generic.List<sbyte> vlist)
		{
			int count = vlist.Count;
			msg.Write(count);

			for (int i = 0; i < count; i++) 
			{
				Write(msg, vlist[i]);
			}
		}

		/// <summary>
		/// A new list is assigned before anything is read, so the caller always gets a non-null
		/// list; after an element failure it holds the elements read so far. If the count itself
		/// cannot be read, Message sets count to 0, the loop does not run and the result is an
		/// empty list with true.
		/// </summary>
		public static bool Read(Message msg, out System.Collections.Generic.List<sbyte> vlist)
		{
			vlist = new System.Collections.Generic.List<sbyte>();

			int count = 0;
			msg.Read(out count);
			for (int i = 0; i < count; i++) 
			{
				sbyte v;
				if (Read(msg, out v) == false)
				{
					return false;
				}
				vlist.Add(v);
			}

			return true;
		}

		public static void Write(Message msg, System.Collections.Generic.List<byte> vlist)
		{
			int count = vlist.Count;
			msg.Write(count);
			
			for (int i = 0; i < count; i++) 
			{
				Write(msg, vlist[i]);
			}
		}

		public static bool Read(Message msg, out System.Collections.Generic.List<byte> vlist)
		{
			vlist = new System.Collections.Generic.List<byte>();
			
			int count = 0;
			msg.Read(out count);
			for (int i = 0; i < count; i++) 
			{
				byte v;
				if (Read(msg, out v) == false)
				{
					return false;
				}
				vlist.Add(v);
			}
			
			return true;
		}

		public static void Write(Message msg, System.Collections.Generic.List<short> vlist)
		{
			int count = vlist.Count;
			msg.Write(count);
			
			for (int i = 0; i < count; i++) 
			{
				Write(msg, vlist[i]);
			}
		}

		public static bool Read(Message msg, out System.Collections.Generic.List<short> vlist)
		{
			vlist = new System.Collections.Generic.List<short>();
			
			int count = 0;
			msg.Read(out count);
			for (int i = 0; i < count; i++) 
			{
				short v;
				if (Read(msg, out v) == false)
				{
					return false;
				}
				vlist.Add(v);
			}
			
			return true;
		}

		public static void Write(Message msg, System.Collections.Generic.List<ushort> vlist)
		{
			int count = vlist.Count;
			msg.Write(count);
			
			for (int i = 0; i < count; i++) 
			{
				Write(msg, vlist[i]);
			}
		}

		public static bool Read(Message msg, out System.Collections.Generic.List<ushort> vlist)
		{
			vlist = new System.Collections.Generic.List<ushort>();
			
			int count = 0;
			msg.Read(out count);
			for (int i = 0; i < count; i++) 
			{
				ushort v;
				if (Read(msg, out v) == false)
				{
					return false;
				}
				vlist.Add(v);
			}
			
			return true;
		}

		public static void Write(Message msg, System.Collections.Generic.List<int> vlist)
		{
			int count = vlist.Count;
			msg.Write(count);
			
			for (int i = 0; i < count; i++) 
			{
				Write(msg, vlist[i]);
			}
		}

		public static bool Read(Message msg, out System.Collections.Generic.List<int> vlist)
		{
			vlist = new System.Collections.Generic.List<int>();
			
			int count = 0;
			msg.Read(out count);
			for (int i = 0; i < count; i++) 
			{
				int v;
				if (Read(msg, out v) == false)
				{
					return false;
				}
				vlist.Add(v);
			}
			
			return true;
		}

		public static void Write(Message msg, System.Collections.Generic.List<uint> vlist)
		{
			int count = vlist.Count;
			msg.Write(count);
			
			for (int i = 0; i < count; i++) 
			{
				Write(msg, vlist[i]);
			}
		}

		public static bool Read(Message msg, out System.Collections.Generic.List<uint> vlist)
		{
			vlist = new System.Collections.Generic.List<uint>();
			
			int count = 0;
			msg.Read(out count);
			for (int i = 0; i < count; i++) 
			{
				uint v;
				if (Read(msg, out v) == false)
				{
					return false;
				}
				vlist.Add(v);
			}
			
			return true;
		}

		public static void Write(Message msg, System.Collections.Generic.List<long> vlist)
		{
			int count = vlist.Count;
			msg.Write(count);
			
			for (int i = 0; i < count; i++) 
			{
				Write(msg, vlist[i]);
			}
		}

		public static bool Read(Message msg, out System.Collections.Generic.List<long> vlist)
		{
			vlist = new System.Collections.Generic.List<long>();
			
			int count = 0;
			msg.Read(out count);
			for (int i = 0; i < count; i++) 
			{
				long v;
				if (Read(msg, out v) == false)
				{
					return false;
				}
				vlist.Add(v);
			}
			
			return true;
		}

		public static void Write(Message msg, System.Collections.Generic.List<string> vlist)
		{
			int count = vlist.Count;
			msg.Write(count);
			
			for (int i = 0; i < count; i++) 
			{
				Write(msg, vlist[i]);
			}
		}

		/// <summary>
		/// Each string element carries its own int byte-length prefix inside the list, so a list of
		/// two strings has three length fields in total.
		/// </summary>
		public static bool Read(Message msg, out System.Collections.Generic.List<string> vlist)
		{
			vlist = new System.Collections.Generic.List<string>();
			
			int count = 0;
			msg.Read(out count);
			for (int i = 0; i < count; i++) 
			{
				string v;
				if (Read(msg, out v) == false)
				{
					return false;
				}
				vlist.Add(v);
			}
			
			return true;
		}

		/// <summary>
		/// Only the tick count is stored, so DateTimeKind is not carried. The value is rebuilt with
		/// the DateTime(long) constructor even when the read fails, in which case ticks is 0 and dt
		/// becomes DateTime.MinValue.
		/// </summary>
		public static bool Read(Message msg, out System.DateTime dt)
		{
			long ticks;
			bool result = msg.Read(out ticks);
			dt = new System.DateTime(ticks);
			return result;
		}
		
		/// <summary>
		/// Message.Write(DateTime) writes dt.Ticks as an eight-byte long, matching the long read
		/// above.
		/// </summary>
		public static void Write(Message msg, System.DateTime dt)
		{
			msg.Write(dt);
		}

		/// <summary>
		/// Uses the same framing as the other lists: the count is read first, then each element
		/// through the DateTime overload at eight bytes each.
		/// </summary>
		public static bool Read(Message msg, out System.Collections.Generic.List<System.DateTime> dtList)
		{
			int icount;
			msg.Read(out icount);
			
			dtList = new System.Collections.Generic.List<System.DateTime>();
			for (int i = 0; i < icount; ++i) 
			{
				System.DateTime dt;
				if (Read(msg, out dt) == false)
				{
					return false;
				}
				dtList.Add(dt);
			}
			
			return true;
		}

		public static void Write(Message msg, System.Collections.Generic.List<System.DateTime> dtList)
		{
			int icount = dtList.Count;
			msg.Write(icount);

			for (int i = 0; i < icount; ++i)
			{
				Write(msg, dtList[i]);
			}
		}
		
		#endregion

		#region CustumType

		/// <summary>
		/// Field order here must match the Read below exactly; each field's wire format is chosen
		/// by the overload for its declared type.
		/// </summary>
		public static void Write(Message msg, Header v)
		{
			msg.Write(v.pl);
			msg.Write(v.pk);
			msg.Write(v.pm);
			msg.Write(v.pn);
			msg.Write(v.po);
			msg.Write(v.pp);
			msg.Write(v.pq);
		}
		
		/// <summary>
		/// Fields are filled in order straight through out arguments. Reading stops at the first
		/// field that fails, leaving later fields at their defaults, and the partly filled Header
		/// is still returned through v.
		/// </summary>
		public static bool Read(Message msg, out Header v)
		{
			v = new Header();
			
			if (Read(msg, out v.pl) == false) return false;
			if (Read(msg, out v.pk) == false) return false;
			if (Read(msg, out v.pm) == false) return false;
			if (Read(msg, out v.pn) == false) return false;
			if (Read(msg, out v.po) == false) return false;
			if (Read(msg, out v.pp) == false) return false;
			if (Read(msg, out v.pq) == false) return false;
			
			return true;
		}

		#endregion
	}

	#endregion
}
