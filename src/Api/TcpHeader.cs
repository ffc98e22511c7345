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
    }

    public class Tag
    {
        public int    mConnectNo;
    }
}
