/*
 * Implements a fixed-size ring buffer behind the Stream API. A read offset and a write offset wrap
 * around the array, and a held-byte count tells an empty buffer from a full one, since both
 * offsets are equal in either state. Callers can copy data in and out with Write, Read and Peek.
 * They can also take at most two ArraySegments over the internal array from ReadSegment or
 * WriteSegment, do their own I/O on them, and then commit the byte count with OnRead or OnWrite.
 * Backup and Restore snapshot and rewind the three counters.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Api
{
    public class CircularBufferStream : Stream
    {
        byte[] __mBuffer = null;
        int    __mBufferSize = 0;
        /// <summary>
        /// Number of unread bytes, from 0 up to __mBufferSize; each read, write and commit keeps it
        /// in step with the two offsets.
        /// </summary>
        int    __mWrittenCount = 0;
        int    __mWriteOffset = 0;
        int    __mReadOffset = 0;

        /// <summary>
        /// These hold -1 until Backup runs. Restore ignores them while they are -1. This field
        /// stores the held-byte count, not a buffer size.
        /// </summary>
        int    __mBackupBufferSize    = -1;  //Receive 시 사용
        int    __mBackupReadOffset    = -1;  //Receive 시 사용
        int    __mBackupWriteOffset   = -1;  //Receive 시 사용

        /// <summary>
        /// The segment properties reuse these lists and clear them on each get, so a returned list
        /// stays valid only until the same property is read again.
        /// </summary>
        List<ArraySegment<byte>> __mReadSegment  = new List<ArraySegment<byte>>();
        List<ArraySegment<byte>> __mWriteSegment = new List<ArraySegment<byte>>();

        /// <summary>
        /// pBufferSize must be greater than zero, because the offsets are wrapped with %
        /// __mBufferSize.
        /// </summary>
        public CircularBufferStream(int pBufferSize)
        {
            __mBufferSize   = pBufferSize;
            __mBuffer       = new byte[pBufferSize];
            __mWrittenCount = 0;
            __mReadOffset   = 0;
            __mWriteOffset  = 0;
        }

        public int WritableCount
        {
            get { return __mBufferSize - __mWrittenCount; }
        }

        public int Readable
        {
            get { return __mWrittenCount; }
        }


        /// <summary>
        /// Copies up to pCount bytes from the read offset without consuming them, and returns how
        /// many were copied. For example, with size 8, read offset 6, 5 bytes held and pCount 4,
        /// overflow is 2: bytes 6..7 are copied, then bytes 0..1, and the method returns 4.
        /// </summary>
        public int Peek(byte[] pBuffer, int pOffset, int pCount)
        {
            if (null == pBuffer)
            {   
                throw new ArgumentNullException("[Peek]", "null == pBuffer");
            }

            if (0 > pOffset || 0 > pCount)
            {   
                throw new ArgumentOutOfRangeException("[Peek]", "pOffset < 0 || pCount < 0");
            }

            if (pBuffer.Length < (pOffset + pCount))
            {   
                throw new ArgumentException("[Peek] Read Over Size", "pBuffer.Length < (pOffset + pCount)");
            }

            // Asking for more than is held is not an error: the count is clamped, so an empty
            // buffer yields 0.
            if (__mWrittenCount < pCount)
            {
                pCount = __mWrittenCount;
            }

            var overFlow = (__mReadOffset + pCount) - __mBufferSize;
            if (0 < overFlow)
            {
                var fisrtPart = pCount - overFlow;

                Array.Copy(__mBuffer, __mReadOffset, pBuffer, pOffset, fisrtPart);
                Array.Copy(__mBuffer, 0, pBuffer, pOffset + fisrtPart, overFlow);
            }
            else
            {
                Array.Copy(__mBuffer, __mReadOffset, pBuffer, pOffset, pCount);
            }

            return pCount;
        }

        /// <summary>
        /// Writes all bytes or none; if the free space is too small it throws and changes nothing.
        /// For example, with size 8, write offset 5 and pCount 6: overflow is 3, so 3 bytes go to
        /// 5..7 and 3 to 0..2, and the new write offset is (5+6)%8 = 3.
        /// </summary>
        public override void Write(byte[] pWriteData, int pOffset, int pCount)
        {
            if (null == __mBuffer)
            {   
                throw new NullReferenceException("[Write] No Buffer!! (null == __mBuffer)");                
            }

            if (0 > pOffset || 0 > pCount)
            {   
                throw new ArgumentOutOfRangeException(string.Format("[Write] Offset = {0}, Count = {1}", pOffset, pCount));
            }

            if (pWriteData.Length < (pOffset + pCount))
            {   
                throw new ArgumentException("[Write]", string.Format("pWriteData.Length = {0}, pOffset = {1}, pCount = {2})", pWriteData.Length, pOffset, pCount));
            }

            if (WritableCount < pCount)
            {   
                throw new ArgumentException("[Write] Over Count", string.Format("Writable = {0}, pCount = {1})", WritableCount, pCount));
            }
 
            var overFlow = (__mWriteOffset + pCount) - __mBufferSize;
            if (0 < overFlow)
            {
                var fisrtPart = pCount - overFlow;

                Array.Copy(pWriteData, pOffset, __mBuffer, __mWriteOffset, fisrtPart);
                Array.Copy(pWriteData, pOffset + fisrtPart, __mBuffer, 0, overFlow);
            }
            else
            {
                Array.Copy(pWriteData, pOffset, __mBuffer, __mWriteOffset, pCount);
            }

            __mWriteOffset = (__mWriteOffset + pCount) % __mBufferSize;
            __mWrittenCount += pCount;
        }

        public override int Read(byte[] pBuffer, int pOffset, int pCount)
        {
            // Peek returns the clamped count, so the offset and held count move by exactly the
            // bytes delivered.
            pCount = Peek(pBuffer, pOffset, pCount);
            __mReadOffset = (__mReadOffset + pCount) % __mBufferSize;
            __mWrittenCount -= pCount;

            return pCount;
        }

        /// <summary>
        /// Reports whether bytes are held right now, not whether reading is supported, so an empty
        /// buffer reports false.
        /// </summary>
        public override bool CanRead
        {
            get { return (0 < __mWrittenCount) ? true : false; }
        }

        public override bool CanWrite
        {
            get { return (0 < WritableCount) ? true : false; }
    	}

        public override bool CanSeek
        {
            get { return false; }
        }

    	/// <summary>
    	/// Discards everything held by resetting the counters; the array contents are left as they
    	/// were.
    	/// </summary>
    	public override void Flush()
    	{
            __mWrittenCount = 0;
            __mReadOffset = 0;
            __mWriteOffset = 0;
    	}
    	
        public override long Length
        {   
            get { throw new NotSupportedException(); }
        }
    	
        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
    	
        public override long Seek(long pOffset, SeekOrigin pOrigin)
    	{
    	   throw new NotSupportedException();
    	}
    	
        public override void SetLength(long pValue)
    	{   
            throw new NotSupportedException();
    	}

        /// <summary>
        /// The held bytes run from the read offset for __mWrittenCount bytes and may wrap past the
        /// end. With size 8, read offset 6 and 5 held, overflow is 3, so the segments are (6, 2)
        /// and (0, 3). An empty buffer gives an empty list.
        /// </summary>
        public List<ArraySegment<byte>> ReadSegment
        {
            get
            {
                __mReadSegment.Clear();

                if (__mWrittenCount < 1)                
                    return __mReadSegment;

                var overFlow = (__mReadOffset + __mWrittenCount) - __mBufferSize;
                if (0 < overFlow)
                {
                    __mReadSegment.Add(new ArraySegment<byte>(__mBuffer, __mReadOffset, __mWrittenCount - overFlow));
                    __mReadSegment.Add(new ArraySegment<byte>(__mBuffer, 0, overFlow));
                }
                else
                {
                    __mReadSegment.Add(new ArraySegment<byte>(__mBuffer, __mReadOffset, __mWrittenCount));
                }

                return __mReadSegment;
            }

        }

        /// <summary>
        /// The free space starts at the write offset. With size 8, write offset 6 and 3 held, 5
        /// bytes are writable and overflow is 3, so the segments are (6, 2) and (0, 3). Commit the
        /// bytes placed there with OnWrite.
        /// </summary>
        public List<ArraySegment<byte>> WriteSegment
        {
            get
            {
                __mWriteSegment.Clear();

                var writableCount = WritableCount;
                if (writableCount < 1)                
                    return __mWriteSegment;

                var overFlow = (__mWriteOffset + writableCount) - __mBufferSize;
                if (0 < overFlow)
                {
                    __mWriteSegment.Add(new ArraySegment<byte>(__mBuffer, __mWriteOffset, writableCount - overFlow));
                    __mWriteSegment.Add(new ArraySegment<byte>(__mBuffer, 0, overFlow));
                }
                else
                {
                    __mWriteSegment.Add(new ArraySegment<byte>(__mBuffer, __mWriteOffset, writableCount));
                }

                return __mWriteSegment;
            }

        }

        /// <summary>
        /// Commits bytes a caller consumed from ReadSegment. If the count exceeds what is held, it
        /// returns false and leaves the state unchanged.
        /// </summary>
        public bool OnRead(int pReadCount)
        {
             if (__mWrittenCount < pReadCount)
             {   
                 return false;
             }

             __mReadOffset = (__mReadOffset + pReadCount) % __mBufferSize;
             __mWrittenCount -= pReadCount;

             return true;
        }

        /// <summary>
        /// Commits bytes a caller placed into WriteSegment. If the count exceeds the free space, it
        /// returns false and leaves the state unchanged.
        /// </summary>
        public bool OnWrite(int pWriteCount)
        {
            var writableCount = WritableCount;
            if (writableCount < pWriteCount)
            {   
                return false;
            }

            __mWriteOffset = (__mWriteOffset + pWriteCount) % __mBufferSize;
            __mWrittenCount += pWriteCount;

            return true;
        }

        #region [Buffer chage Receive   <- Send]

        /// <summary>
        /// Saves only the counters, not the bytes.
        /// </summary>
        public void Backup()
        {
            __mBackupBufferSize     = __mWrittenCount;
            __mBackupReadOffset     = __mReadOffset;
            __mBackupWriteOffset    = __mWriteOffset;
        }

        /// <summary>
        /// Rewinds the counters to the last Backup, so bytes read since then become readable again
        /// from the same positions. Those positions hold the old data only if no later write has
        /// reused them.
        /// </summary>
        public void Restore()
        {
            if (__mBackupBufferSize != -1)
            {
                __mWrittenCount     = __mBackupBufferSize;
                __mReadOffset       = __mBackupReadOffset;
                __mWriteOffset      = __mBackupWriteOffset;                
            }
        }

        #endregion
    }
}
