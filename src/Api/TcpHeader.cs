/*
 * Holds the fields of a TCP packet header: version, platform, compression type and several sizes.
 * Tag carries a connection number.
 */
namespace Api
{
    public class Header
    {
        public byte   mVersion;
        public byte   mPlatform;        
        public int    mCompressType;
        public int    mInlineSize;
        public int    mPayloadSize;
        public int    mStreamSize;
        public int    mOriginalSize;

        /// <summary>
        /// These properties return references to the fields, so assigning through pk through pq
        /// writes straight into the matching field.
        /// </summary>
        public ref byte pk { get { return ref mVersion; } }
        public ref byte pl { get { return ref mPlatform; } }
        public ref int pm { get { return ref mCompressType; } }
        public ref int pn { get { return ref mInlineSize; } }
        public ref int po { get { return ref mPayloadSize; } }
        public ref int pp { get { return ref mStreamSize; } }
        public ref int pq { get { return ref mOriginalSize; } }
    }

    public class Tag
    {
        public int    mConnectNo;
    }
}
