namespace Api
{
    /// <summary>
    /// Plain holder for header fields; no sizes, ranges or byte layout are enforced here.
    /// </summary>
    public class Header
    {
        public byte   mVersion;
        public byte   mPlatform;        
        public int    mCompressType;
        public int    mInlineSize;
        public int    mPayloadSize;
        public int    mStreamSize;
        public int    mOriginalSize;

        public ref byte pk => ref mVersion;
        public ref byte pl => ref mPlatform;
        public ref int pm => ref mCompressType;
        public ref int pn => ref mInlineSize;
        public ref int po => ref mPayloadSize;
        public ref int pp => ref mStreamSize;
        public ref int pq => ref mOriginalSize;
    }

    public class Tag
    {
        public int    mConnectNo;
    }
}
