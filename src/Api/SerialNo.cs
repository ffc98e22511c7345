/*
 * Packs a timestamp in seconds, a chunk id, an object id and a 16-bit counter into one 64-bit
 * value, and lets callers compare and unpack that value. Init sets static chunk and object ids
 * that every later NewSerialNo call stamps into its result. Equality, hashing and ordering all use
 * the packed value alone. Because the time sits in the top 32 bits, values sort by time first.
 */
using System;
namespace Api
{
  [Serializable]
  public struct SerialNo : IComparable<SerialNo>, IEquatable<SerialNo>
  {
    public static long mNull = 0;

    private long mValue;

    private int mTime;

    private byte mChunkId;

    private byte mObjectId;

    private ushort mIncrement;
    static SerialNo sNullSerial;

    public static SerialNo Null
    {
      get
      {
        return sNullSerial;
      }
    }
    static byte sChunkId;

    static byte sObjectId;

    /// <summary>
    /// Counter shared by every NewSerialNo call in the process; only its low 16 bits are used.
    /// </summary>
    static int sIncrement;

    public long Value
    {
      get
      {
        return mValue;
      }
    }

    public int Time
    {
      get
      {
        return mTime;
      }
    }

    public byte ChunkId
    {
      get
      {
        return mChunkId;
      }
    }

    public byte ObjectId
    {
      get
      {
        return mObjectId;
      }
    }

    public ushort Increment
    {
      get
      {
        return mIncrement;
      }
    }

    static SerialNo()
    {
      sNullSerial = default(SerialNo);
      mNull = 0L;
      sChunkId = 0;
      sObjectId = 0;
      sIncrement = 0;
    }

    /// <summary>
    /// Unpacks the fields from the given value, so reading a value and packing it again gives back
    /// the same value.
    /// </summary>
    public SerialNo(long value)
    {
      Unpack(value, out mTime, out mChunkId, out mObjectId, out mIncrement);
      mValue = value;
    }

    public SerialNo(DateTime time, byte chunkId, byte objectId, ushort increment)
      : this(UtilTime.TimeToSeconds(time), chunkId, objectId, increment)
    {
    }

    public SerialNo(int time, byte chunkId, byte objectId, ushort increment)
    {
      mTime = time;
      mChunkId = chunkId;
      mObjectId = objectId;
      mIncrement = increment;
      mValue = Pack(time, chunkId, objectId, increment);
    }

    /// <summary>
    /// Orders by the signed 64-bit value, so the time decides first, then the chunk, then the
    /// object, then the increment.
    /// </summary>
    public int CompareTo(SerialNo other)
    {
      return mValue.CompareTo(other.mValue);
    }

    public bool Equals(SerialNo other)
    {
      return other.Value == Value;
    }

    public override bool Equals(object obj)
    {
      if (obj is SerialNo)
      {
        return Equals((SerialNo)obj);
      }

      return false;
    }

    public override int GetHashCode()
    {
      return mValue.GetHashCode();
    }

    /// <summary>
    /// Splits the id into two bytes: 0x0102 gives chunk 1 and object 2. Until Init runs, both are
    /// zero.
    /// </summary>
    public static void Init(ushort id)
    {
      sChunkId = (byte)(id >> 8);
      sObjectId = (byte)id;
    }

    public static void Init(byte chunkId, byte objectId)
    {
      sChunkId = chunkId;
      sObjectId = objectId;
    }

    public static SerialNo NewSerialNo()
    {
      return NewSerialNo(UtilTime.TimeToSeconds(DateTime.UtcNow));
    }

    public static SerialNo NewSerialNo(int time)
    {
      // Interlocked keeps concurrent callers from getting the same count. The mask wraps the
      // count, so after 65535 the next serial gets increment 0, and two serials made in the same
      // second can then be equal.
      int increment = System.Threading.Interlocked.Increment(ref sIncrement) & 65535;
      return new SerialNo(time, sChunkId, sObjectId, (ushort)increment);
    }

    public static long NewSerialValue()
    {
      return NewSerialNo().Value;
    }

    public static SerialNo Parse(string text)
    {
      // Convert.ToInt64 throws on text that is not a valid integer or is out of range.
      return new SerialNo(Convert.ToInt64(text));
    }

    public static long Pack(int time, byte chunkId, byte objectId, ushort increment)
    {
      long high = time;
      // The fields do not overlap, so adding them is the same as OR-ing them. For time 1, chunk 2,
      // object 3 and increment 4, the sum is 4294967296 + 33554432 + 196608 + 4 = 4328718340.
      return (high << 32) + ((long)chunkId << 24) + (objectId << 16) + increment;
    }

    public static void Unpack
    (
      long value,
      out int time,
      out byte chunkId,
      out byte objectId,
      out ushort increment
    )
    {
      // Each cast keeps only the low bits of the shifted value, which is exactly one field.
      time = (int)(value >> 32);
      chunkId = (byte)(value >> 24);
      objectId = (byte)(value >> 16);
      increment = (ushort)value;
    }

    public static DateTime ToDateTime(long value)
    {
      // Reads the same top 32 bits that Unpack reads as the time.
      int seconds = (int)(value >> 32);
      return UtilTime.IntToTime(seconds);
    }

    public static byte ToChunk(long value)
    {
      return (byte)(value >> 24);
    }

    public static byte ToObject(long value)
    {
      return (byte)(value >> 16);
    }

    public static ushort ToIncrement(long value)
    {
      return (ushort)value;
    }

    public static bool operator <(SerialNo left, SerialNo right)
    {
      return left.CompareTo(right) < 0;
    }

    public static bool operator <=(SerialNo left, SerialNo right)
    {
      return left.CompareTo(right) <= 0;
    }

    public static bool operator >(SerialNo left, SerialNo right)
    {
      return left.CompareTo(right) > 0;
    }

    public static bool operator >=(SerialNo left, SerialNo right)
    {
      return left.CompareTo(right) >= 0;
    }

    public static bool operator ==(SerialNo left, SerialNo right)
    {
      return left.Equals(right);
    }

    public static bool operator !=(SerialNo left, SerialNo right)
    {
      return !(left == right);
    }
  }

}
