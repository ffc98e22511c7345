/*
 * Holds a growable byte buffer with separate read and write cursors and converts primitive values,
 * arrays, strings and DateTime to bytes and back with BitConverter, so byte order is the
 * machine's. Writes append at WriteOffset after __CanWrite has grown the buffer. Reads consume
 * from ReadOffset once __CanRead has checked the remaining length. Peek methods read at an
 * absolute offset and move neither cursor. Variable-length values carry an int length prefix,
 * counted in bytes for byte arrays and strings and in chars for char arrays. After Dispose the
 * buffer is null, so scalar reads and peeks return false and writes are skipped.
 */
namespace Api
{
	#region Message
    public class Message : System.IDisposable
	{
        /// <summary>
        /// Starts with a 1024-byte buffer; the 128-byte minimum applies only to the sized
        /// constructor and to growth.
        /// </summary>
        public Message()
        {
            __mBuffer = NewArray(1024);
            Reset();
        }

        /// <summary>
        /// Requests below 128 bytes are raised to 128, so Message(16) still allocates 128 bytes.
        /// </summary>
        public Message(int capacity)
        {
            Reset();

			if (capacity < DEFAULT_CAPACITY) 
			{
				capacity = DEFAULT_CAPACITY;
			}

            __mBuffer = NewArray(capacity);
        }

        /// <summary>
        /// Copies the stream's entire remaining content. WriteOffset ends at its length, so the
        /// content is ready to read from offset 0.
        /// </summary>
        public Message(System.IO.Stream stream)
        {
            Reset();
            __SetStream(stream);
        }

        /// <summary>
        /// Uses the given array itself as the buffer, not a copy, so later changes to that array
        /// show through. Growth during a write replaces it with a new array.
        /// </summary>
        public Message(byte[] value)
        {
            Reset();
            __SetBytes(value);
        }

        private static byte[] NewArray(int capacity)
        {
            return new byte[capacity];
        }

        /// <summary>
        /// Returns the whole backing array, including unused capacity past DataSize, and null after
        /// Dispose.
        /// </summary>
        public byte[] GetData()
        {
            return __mBuffer;
        }

        /// <summary>
        /// Gives the buffer's capacity, not the amount written; DataSize gives the written length.
        /// </summary>
        public int GetLength()
        {
            return __mBuffer.Length;
        }

        ~Message()
        {
            // The finalizer path passes false so that SuppressFinalize is not called during
            // finalization.
            __Dispose(false);
        }

        /// <summary>
        /// 메모리를 정리합니다.
        /// </summary>
        public void Dispose()
        {
            __Dispose(true);
        }

        /// <summary>
        /// 읽기과 쓰기 위치를 리셋합니다.
        /// </summary>
        public void Reset()
        {
            __mWriteOffset = 0;
            __mReadOffset = 0;
        }

		#region Member

        /// <summary>
        /// The __mDisposed flag makes repeat calls do nothing. Dropping the buffer reference is
        /// what disables later use, since __CanPeek, __CanRead and __CanWrite all test for null.
        /// </summary>
        private void __Dispose(bool disposing)
        {
            if (__mDisposed == false)
            {
                __mDisposed = true;

                if (disposing) System.GC.SuppressFinalize(this);
                __mBuffer = null;
                __mReadOffset = 0;
                __mWriteOffset = 0;
            }
        }

        /// <summary>
        /// Adds an eighth of the current capacity, kept between 4 and 1024 bytes, to the needed
        /// size, and never returns less than 128. Example: with a 1024-byte buffer and 1026 bytes
        /// needed, the step is 1024/8 = 128 and the new capacity is 1154. With a 16-byte buffer the
        /// step rises to the minimum of 4.
        /// </summary>
        private int __GetRecommendedCapacity(int vInitSize)
        {
            int nIncrementSize = __mBuffer.Length / 8;
            nIncrementSize = System.Math.Min(nIncrementSize, 1024);
            nIncrementSize = System.Math.Max(nIncrementSize, 4);

            return System.Math.Max(DEFAULT_CAPACITY, vInitSize + nIncrementSize);
        }

        private void __SetStream(System.IO.Stream pStream)
        {
            if (false == pStream.CanRead)
            {
                throw new System.ArgumentException("[SetStream]", "!pStream.CanRead");
            }

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                int n_read = 0;

                // Reads 1024-byte chunks until Read returns 0. WriteOffset accumulates every byte
                // read, so it ends equal to the copied length.
                do
                {
                    byte[] b_buffer = new byte[1024];
                    n_read = pStream.Read(b_buffer, 0, 1024);
                    ms.Write(b_buffer, 0, n_read);
					__mWriteOffset += n_read;

                } while (pStream.CanRead && (0 < n_read));

                // ToArray gives an array exactly as long as the data, so GetLength, DataSize and
                // WriteOffset all agree afterwards.
                __mBuffer = ms.ToArray();
            }
        }

        private void __SetBytes(byte[] value)
        {
			__mBuffer = value;
			__mWriteOffset = value.Length;
        }

        /// <summary>
        /// Bounds are checked against the buffer's full length rather than DataSize, so unwritten
        /// capacity counts as readable. A count below 1 throws instead of returning false, which is
        /// why the array and string peeks skip this call for zero lengths. The test is written as
        /// length minus offset to avoid the int overflow that offset + count could hit.
        /// </summary>
        private bool __CanPeek(int offset, int count)
        {
            if (count < 1)
            {
                throw new System.ArgumentException("[CanPeek]", "pCount < 1");
            }

            if (__mBuffer == null)
            {
                return false;
            }

            if (offset < 0 || GetLength() - offset < count)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Works like __CanPeek but from ReadOffset, again bounded by buffer length rather than
        /// DataSize. A size below 1 returns false instead of throwing, which is why variable-length
        /// reads handle zero lengths before calling it.
        /// </summary>
        private bool __CanRead(int nSize)
        {
            if (nSize < 1)
            {
                return false;
            }

            if (__mBuffer == null)
            {
                return false;
            }

            if (GetLength() - ReadOffset < nSize)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true once the buffer can hold nSize more bytes at WriteOffset, reallocating when
        /// needed. Only the first WriteOffset bytes are copied into the new array, so anything past
        /// the write cursor is lost on growth. A size below 1 returns false, so zero-length
        /// payloads write nothing.
        /// </summary>
        private bool __CanWrite(int nSize)
        {
            if (nSize < 1)
            {
                return false;
            }

            if (__mBuffer == null)
            {
                return false;
            }

            if (GetLength() < (WriteOffset + nSize))
            {
                int pNewSize = WriteOffset + nSize;
                pNewSize = __GetRecommendedCapacity(pNewSize);

                byte[] pNewBuffer = NewArray(pNewSize);
                System.Array.Copy(__mBuffer, pNewBuffer, WriteOffset);
                __mBuffer = pNewBuffer;
            }

            return true;
        }

		#endregion

		#region Peek

		/// <summary>
		/// Peeks read at an absolute offset and never move ReadOffset, so a value can be inspected
		/// and later read normally.
		/// </summary>
		public bool Peek(int offset, out ushort value)
		{
			value = 0;
			if (__CanPeek(offset, 2) == false)
			{
				return false;
			}
			
			value = System.BitConverter.ToUInt16(__mBuffer, offset);
			return true;
		}

		public bool Peek(int offset, out bool value)
		{
			if (__CanPeek(offset, 1) == false)
			{
				value = false;
				return false;
			}

			value = System.BitConverter.ToBoolean(__mBuffer, offset);
			return true;
		}

		public bool Peek(int offset, out sbyte value)
		{
			if (__CanPeek(offset, 1) == false)
			{
				value = 0;
				return false;
			}
			
			value = (sbyte)__mBuffer[offset];
			return true;
		}

		public bool Peek(int offset, out byte value)
		{
			if (__CanPeek(offset, 1) == false)
			{
				value = 0;
				return false;
			}

			value = __mBuffer[offset];
			return true;
		}

		public bool Peek(int offset, out char value)
		{
			if (__CanPeek(offset, 2) == false)
			{
				value = '\0';
				return false;
			}

			value = System.BitConverter.ToChar(__mBuffer, offset);
			return true;
		}

		/// <summary>
		/// Reads the int prefix at offset and the data right after it; a zero prefix gives an empty
		/// array. Example: a prefix of 3 at offset 10 copies bytes 14 to 16.
		/// </summary>
		public bool Peek(int offset, out byte[] buffer)
		{
			int bytesCount;
			Peek(offset, out bytesCount);
			offset += sizeof(int);
			
			buffer = null;
			if (bytesCount < 0 || (bytesCount > 0 && __CanPeek(offset, sizeof(byte) * bytesCount) == false))
			{
				return false;
			}

			buffer = new byte[bytesCount];
			
			System.Array.ConstrainedCopy(__mBuffer, offset, buffer, 0, bytesCount);
			return true;
		}
		
		/// <summary>
		/// This is a fixed-length peek with no prefix. The out array is allocated up front, so on
		/// failure the caller still gets a zeroed array of maxLength.
		/// </summary>
		public bool Peek(int offset, out byte[] buffer, int maxLength)
		{
			buffer = new byte[maxLength];
			if (__CanPeek(offset, sizeof(byte) * maxLength) == false)
			{
				return false;
			}
			
			System.Array.ConstrainedCopy(__mBuffer, offset, buffer, 0, maxLength);
			return true;
		}
		
		/// <summary>
		/// The prefix counts chars, and BlockCopy moves two bytes per char, so a prefix of 3 spans
		/// 6 data bytes.
		/// </summary>
		public bool Peek(int offset, out char[] value)
		{
			int bytesCount;
			Peek(offset, out bytesCount);
			offset += sizeof(int);
			
			value = null;
			if (bytesCount < 0 || (bytesCount > 0 && __CanPeek(offset, sizeof(char) * bytesCount) == false))
			{
				return false;
			}

			value = new char[bytesCount];
			
			System.Buffer.BlockCopy(__mBuffer, offset, value, 0, sizeof(char) * bytesCount);
			return true;
		}

		public bool Peek(int offset, out char[] value, int maxLength)
		{
			value = new char[maxLength];
			if (__CanPeek(offset, sizeof(char) * maxLength) == false)
			{
				return false;
			}

			System.Buffer.BlockCopy(__mBuffer, offset, value, 0, sizeof(char) * maxLength);
			return true;
		}

		public bool Peek(int offset, out double value)
		{
			value = 0;
			if (__CanPeek(offset, 8) == false)
			{
				return false;
			}

			value = System.BitConverter.ToDouble(__mBuffer, offset);
			return true;
		}

		public bool Peek(int offset, out short value)
		{
			value = 0;
			if (__CanPeek(offset, 2) == false)
			{
				return false;
			}

			value = System.BitConverter.ToInt16(__mBuffer, offset);
			return true;
		}

		public bool Peek(int offset, out int value)
		{
			value = 0;
			if (__CanPeek(offset, 4) == false)
			{
				return false;
			}

			value = System.BitConverter.ToInt32(__mBuffer, offset);
			return true;
		}

		public bool Peek(int offset, out long value)
		{
			value = 0;
			if (__CanPeek(offset, 8) == false)
			{
				return false;
			}

			value = System.BitConverter.ToInt64(__mBuffer, offset);
			return true;
		}

		public bool Peek(int offset, out float value)
		{
			value = 0;
			if (__CanPeek(offset, 4) == false)
			{
				return false;
			}

			value = System.BitConverter.ToSingle(__mBuffer, offset);
			return true;
		}

		/// <summary>
		/// A negative length prefix throws ArgumentException rather than returning false. Decoding
		/// covers exactly strLength bytes through UtilString.ByteToString.
		/// </summary>
		public bool Peek(int offset, out string value)
		{
			int strLength;
			Peek(offset, out strLength);
			offset += sizeof(int);

			if (strLength < 0)
			{
				throw new System.ArgumentException("[Peek]", "aCount < 0");
			}

			if (strLength > 0 && __CanPeek(offset, strLength) == false)
			{
				value = System.String.Empty;
				return false;
			}

			value = Api.UtilString.ByteToString(__mBuffer, offset, strLength);
			return true;
		}
		
		public bool Peek(int offset, out uint value)
		{
			value = 0;
			if (__CanPeek(offset, 4) == false)
			{
				return false;
			}

			value = System.BitConverter.ToUInt32(__mBuffer, offset);
			return true;
		}
		
		public bool Peek(int offset, out ulong value)
		{
			value = 0;
			if (__CanPeek(offset, 8) == false)
			{
				return false;
			}

			value = System.BitConverter.ToUInt64(__mBuffer, offset);
			return true;
		}

		#endregion

		#region Read

		/// <summary>
		/// Each scalar read checks the size first and advances ReadOffset by that size only on
		/// success, so a failed read leaves the cursor where it was.
		/// </summary>
		public bool Read(out ushort value)
		{
			value = 0;
			if (__CanRead(2) == false)
			{
				return false;
			}
			
			value = System.BitConverter.ToUInt16(__mBuffer, __mReadOffset);
			__mReadOffset += 2;
			return true;
		}

		/// <summary>
		/// BitConverter.ToBoolean treats any nonzero byte as true.
		/// </summary>
		public bool Read(out bool v)
		{
			if (__CanRead(1) == false)
			{
				v = false;
				return false;
			}

			v = System.BitConverter.ToBoolean(__mBuffer, __mReadOffset);
			__mReadOffset++;
			return true;
		}

		public bool Read(out sbyte v)
		{
			if (__CanRead(1) == false)
			{
				v = 0;
				return false;
			}
			
			v = (sbyte)__mBuffer[__mReadOffset];
			++__mReadOffset;
			return true;
		}
		
		public bool Read(out byte v)
		{
			if (__CanRead(1) == false)
			{
				v = 0;
				return false;
			}
			
			v = __mBuffer[__mReadOffset];
			__mReadOffset++;
			return true;
		}

		public bool Read(out char pData)
		{
			if (__CanRead(2) == false)
			{
				pData = '\0';
				return false;
			}

			pData = System.BitConverter.ToChar(__mBuffer, __mReadOffset);
			__mReadOffset += sizeof(char);

			return true;
		}

		/// <summary>
		/// Reads the int byte count and then the bytes. Zero returns an empty array before
		/// __CanRead, which would reject a size of 0. When the data is short, the prefix has
		/// already been consumed and ReadOffset stays just after it.
		/// </summary>
		public bool Read(out byte[] pBufferValue)
		{
			int bytesCount;
			pBufferValue = null;
			if (Read(out bytesCount) == false)
			{
				return false;
			}

			pBufferValue = null;
			if (bytesCount == 0)
			{
				pBufferValue = new byte[0];
				return true;
			}
			
			if (__CanRead(sizeof(byte) * bytesCount) == false)
			{
				return false;
			}

			pBufferValue = new byte[bytesCount];

			System.Array.ConstrainedCopy(__mBuffer, __mReadOffset, pBufferValue, 0, bytesCount);
			__mReadOffset += sizeof(byte) * bytesCount;
			return true;
		}
		
		/// <summary>
		/// This is a fixed-length read with no prefix, and maxLength 0 yields an empty array.
		/// Otherwise the array is allocated before the check, so failure still returns a zeroed
		/// array.
		/// </summary>
		public bool Read(out byte[] pBufferValue, int maxLength)
		{
			pBufferValue = null;
			if (maxLength == 0)
			{
				pBufferValue = new byte[0];
				return true;
			}
			
			pBufferValue = new byte[maxLength];
			if (__CanRead(sizeof(byte) * maxLength) == false)
			{
				return false;
			}
			
			System.Array.ConstrainedCopy(__mBuffer, __mReadOffset, pBufferValue, 0, maxLength);
			__mReadOffset += sizeof(byte) * maxLength;
			return true;
		}

		/// <summary>
		/// The prefix counts chars. For a prefix of 5, 10 bytes are copied and ReadOffset moves by
		/// 4 + 10 in total.
		/// </summary>
		public bool Read(out char[] pStrValue)
		{
			int strLength;
			pStrValue = null;
			if (Read(out strLength) == false)
			{
				return false;
			}

			if (strLength == 0) 
			{
				pStrValue = new char[0];
				return true;
			}

			if (__CanRead(sizeof(char) * strLength) == false)
			{
				return false;
			}

			pStrValue = new char[strLength];

			System.Buffer.BlockCopy(__mBuffer, __mReadOffset, pStrValue, 0, sizeof(char) * strLength);
			__mReadOffset += sizeof(char) * strLength;
			return true;
		}

		public bool Read(out char[] pStrValue, int maxLength)
		{
			pStrValue = null;
			if (maxLength == 0) 
			{
				pStrValue = new char[0];
				return true;
			}
			
			pStrValue = new char[maxLength];
			if (__CanRead(sizeof(char) * maxLength) == false)
			{
				return false;
			}
			
			System.Buffer.BlockCopy(__mBuffer, __mReadOffset, pStrValue, 0, sizeof(char) * maxLength);
			__mReadOffset += sizeof(char) * maxLength;
			return true;
		}
		
		public bool Read(out double value)
		{
			value = 0;
			if (__CanRead(sizeof(double)) == false)
			{
				return false;
			}

			value = System.BitConverter.ToDouble(__mBuffer, __mReadOffset);
			__mReadOffset += sizeof(double);
			return true;
		}
        
		public bool Read(out short value)
        {
			value = 0;
            if (__CanRead(sizeof(short)) == false)
            {
                return false;
            }

            value = System.BitConverter.ToInt16(__mBuffer, __mReadOffset);
            __mReadOffset += sizeof(short);
            return true;
        }

        public bool Read(out int value)
        {
			value = 0;
            if (__CanRead(sizeof(int)) == false)
            {
                return false;
            }

            value = System.BitConverter.ToInt32(__mBuffer, __mReadOffset);
            __mReadOffset += sizeof(int);
            return true;
        }

        public bool Read(out long value)
        {
			value = 0;
            if (__CanRead(sizeof(long)) == false)
            {
                return false;
            }

            value = System.BitConverter.ToInt64(__mBuffer, __mReadOffset);
            __mReadOffset += sizeof(long);
            return true;
        }

        public bool Read(out float value)
        {
			value = 0;
            if (__CanRead(sizeof(float)) == false)
            {
                return false;
            }

            value = System.BitConverter.ToSingle(__mBuffer, __mReadOffset);
            __mReadOffset += sizeof(float);
            return true;
        }
        
        /// <summary>
        /// Reads an int byte length, then decodes exactly that many bytes through
        /// UtilString.ByteToString. Zero gives an empty string and a negative length throws
        /// ArgumentException. A short buffer returns false with the prefix already consumed.
        /// </summary>
        public bool Read(out string value)
        {
            value = System.String.Empty;
           
            int strLength;
            if (Read(out strLength) == false)
            {
                return false;
            }

            if (strLength < 0)
            {
                throw new System.ArgumentException("String buffer 255 overflow", "aCount < 0");
            }
            
            if (strLength == 0)
            {
				return true;
            }

			if (__CanRead(strLength) == false)
			{
				return false;
			}

			value = Api.UtilString.ByteToString(__mBuffer, __mReadOffset, strLength);
            __mReadOffset += strLength;

            return true;
        }       
		
		public bool Read(out uint value)
		{
			value = 0;
			if (__CanRead(sizeof(uint)) == false)
			{
				return false;
			}
			
			value = System.BitConverter.ToUInt32(__mBuffer, __mReadOffset);
			__mReadOffset += sizeof(uint);
			return true;
		}

		public bool Read(out ulong value)
		{
			value = 0;
			if (__CanRead(sizeof(ulong)) == false)
			{
				return false;
			}
				
			value = System.BitConverter.ToUInt64(__mBuffer, __mReadOffset);
			__mReadOffset += sizeof(ulong);
			return true;
		}

        /// <summary>
        /// Each fixed-size write copies the BitConverter bytes at WriteOffset and then advances it
        /// by the value's size; __CanWrite has already grown the buffer when needed.
        /// </summary>
        public void Write(bool value)
        {
            int nSize = sizeof(bool);
            if (__CanWrite(nSize) == false)
            {
                return;
            }

            System.Array.Copy(System.BitConverter.GetBytes(value), 0, __mBuffer, WriteOffset, nSize);
            WriteOffset += nSize;
        }
		
		public void Write(char pData)
		{
			int nSize = sizeof(char);
			if (__CanWrite(nSize) == false)
			{
				return;
			}
			
			System.Array.Copy(System.BitConverter.GetBytes(pData), 0, __mBuffer, WriteOffset, nSize);
			WriteOffset += nSize;
		}
        
        public void Write(byte value)
        {
            int nSize = sizeof(byte);
            if (__CanWrite(nSize) == false)
            {
                return;
            }

            // Single bytes are stored directly, with no BitConverter temporary array.
            __mBuffer[WriteOffset] = value;
            WriteOffset += nSize;
        }

        public void Write(sbyte value)
        {
            int nSize = sizeof(byte);
            if (__CanWrite(nSize) == false)
            {
                return;
            }

            // The cast keeps the bit pattern, so -1 is stored as 0xFF and Read(out sbyte) casts it
            // back to -1.
            __mBuffer[WriteOffset] = (byte)value;
            WriteOffset += nSize;
        }

        public void Write(double value)
        {
            int nSize = sizeof(double);
            if (__CanWrite(nSize) == false)
            {
                return;
            }

            System.Array.Copy(System.BitConverter.GetBytes(value), 0, __mBuffer, WriteOffset, nSize);
            WriteOffset += nSize;
        }
        
        public void Write(float value)
        {
            int nSize = sizeof(float);
            if (__CanWrite(nSize) == false)
            {
                return;
            }

            System.Array.Copy(System.BitConverter.GetBytes(value), 0, __mBuffer, WriteOffset, nSize);
            WriteOffset += nSize;
        }

        public void Write(int value)
        {
            int nSize = sizeof(int);
            if (__CanWrite(nSize) == false)
            {
                return;
            }

            System.Array.Copy(System.BitConverter.GetBytes(value), 0, __mBuffer, WriteOffset, nSize);
            WriteOffset += nSize;
        }
		
		public void Write(uint value)
		{
			int nSize = sizeof(uint);
			if (__CanWrite(nSize) == false)
			{
				return;
			}
			
			System.Array.Copy(System.BitConverter.GetBytes(value), 0, __mBuffer, WriteOffset, nSize);
			WriteOffset += nSize;
		}

        public void Write(long value)
        {
            int nSize = sizeof(long);
            if (__CanWrite(nSize) == false)
            {
                return;
            }

            System.Array.Copy(System.BitConverter.GetBytes(value), 0, __mBuffer, WriteOffset, nSize);
            WriteOffset += nSize;
        }
		
		public void Write(ulong value)
		{
			int nSize = sizeof(ulong);
			if (__CanWrite(nSize) == false)
			{
				return;
			}
			
			System.Array.Copy(System.BitConverter.GetBytes(value), 0, __mBuffer, WriteOffset, nSize);
			WriteOffset += nSize;
		}

        public void Write(short value)
        {
            int nSize = sizeof(short);
            if (__CanWrite(nSize) == false)
            {
                return;
            }

            System.Array.Copy(System.BitConverter.GetBytes(value), 0, __mBuffer, WriteOffset, nSize);
            WriteOffset += nSize;
        }
		
		public void Write(ushort value)
		{
			int nSize = sizeof(ushort);
			if (__CanWrite(nSize) == false)
			{
				return;
			}
			
			System.Array.Copy(System.BitConverter.GetBytes(value), 0, __mBuffer, WriteOffset, nSize);
			WriteOffset += nSize;
		}

		/// <summary>
		/// The prefix is written even for a null or empty array, as 0. __CanWrite then rejects size
		/// 0, so no copy follows and a null array is never touched.
		/// </summary>
		public void Write(byte[] pBufferData)
		{
			int nSize = 0;
			if (pBufferData != null) 
			{
				nSize = pBufferData.Length;
			}
			
			Write(nSize);
			
			if (__CanWrite(nSize) == false)
			{
				return;
			}
			
			System.Array.Copy(pBufferData, 0, __mBuffer, WriteOffset, nSize);
			WriteOffset += nSize;	
		}

		public void Write(byte[] pBuffer, int len)
		{
			Write(pBuffer, 0, len);
			return;
		}

		/// <summary>
		/// offset and count select a slice of pBuffer. A null array, or one shorter than count,
		/// writes nothing at all, not even the prefix. The prefix is the byte count, so Read(out
		/// byte[]) reads the slice back.
		/// </summary>
		public void Write(byte[] pBuffer, int offset, int count)
		{
			if (pBuffer == null || pBuffer.Length < count) 
			{
				return;
			}
			
			int nSize = sizeof(byte) * count;
			Write(nSize);
			
			if (__CanWrite(nSize) == false)
			{
				return;
			}
			
			System.Array.Copy(pBuffer, offset, __mBuffer, WriteOffset, nSize);
			WriteOffset += nSize;	
		}

		/// <summary>
		/// The prefix is the number of chars, while two bytes per char are copied, so ['a','b']
		/// writes prefix 2 and then 4 bytes.
		/// </summary>
		public void Write(char[] pStrData)
		{
			int nStrSize = 0;
			if (pStrData != null) 
			{
				nStrSize = pStrData.Length;
			}

			Write(nStrSize);

			if (__CanWrite(sizeof(char) * nStrSize) == false)
			{
				return;
			}

			System.Buffer.BlockCopy(pStrData, 0, __mBuffer, WriteOffset, sizeof(char) * nStrSize);
			nStrSize = sizeof(char) * nStrSize;
			WriteOffset += nStrSize;	
		}
		
		public void Write(char[] pStrData, int len)
		{
			Write(pStrData, 0, len);
			return;
		}
		
		/// <summary>
		/// Here offset is a char index, so BlockCopy scales it by 2 to get the source byte
		/// position; the prefix is count in chars.
		/// </summary>
		public void Write(char[] pStrData, int offset, int count)
		{
			if (pStrData == null || pStrData.Length < count) 
			{
				return;
			}
			
			int nSize = sizeof(char) * count;
			Write(count);
			
			if (__CanWrite(nSize) == false)
			{
				return;
			}
			
			System.Buffer.BlockCopy(pStrData, sizeof(char) * offset, __mBuffer, WriteOffset, nSize);
			WriteOffset += nSize;	
		}

		/// <summary>
		/// Encodes with UtilString.StringToByte and writes the byte length as the prefix, which is
		/// the framing Read(out string) expects.
		/// </summary>
		public void Write(string str)
		{
			if (str == null || str.Length == 0) 
			{
				Write(0);
				return;
			}

			byte[] bytes = Api.UtilString.StringToByte(str);
			Write(bytes, bytes.Length);
		}

		/// <summary>
		/// Only the tick count is written, as eight bytes.
		/// </summary>
		public void Write(System.DateTime dt)
		{
			Write(dt.Ticks);
		}

		#endregion

        public int Capacity
        {
            get
            {
                if (__mBuffer == null)
                {
					return 0;
                }

				return __mBuffer.Length;
            }
        }

        /// <summary>
        /// True while at least one byte of the buffer lies at or after ReadOffset; like the reads,
        /// it measures against capacity, not DataSize.
        /// </summary>
        public bool Peekable
        {
            get
            {
                if (__mBuffer == null)
                {
                    return false;
                }

                if (__mBuffer.Length < __mReadOffset + 1)
                {
                    return false;
                }

                return true;
            }
        }
		
		/// <summary>
		/// The write cursor doubles as the amount of data, so moving WriteOffset back changes
		/// DataSize too.
		/// </summary>
		public int DataSize
		{
			get
			{
				return __mWriteOffset;
			}
		}
		
		/// <summary>
		/// No range check is done here. Callers can rewind or skip with it, and later reads and
		/// writes still go through the size checks.
		/// </summary>
		public int WriteOffset
		{
			get
			{
				return __mWriteOffset;
			}
			
			set
			{
				__mWriteOffset = value;
			}
		}


        public int ReadOffset
        {
			get
			{
				return __mReadOffset;
			}
			
			set
			{
				__mReadOffset = value;
			}	
        }

        private int __mWriteOffset = 0;
		private int __mReadOffset = 0;

        private bool __mDisposed = false;
        private byte[] __mBuffer;

		/// <summary>
		/// Minimum capacity in bytes for the sized constructor and for growth.
		/// </summary>
		private const int DEFAULT_CAPACITY = sizeof(byte) * 128;
	}

	#endregion
}
