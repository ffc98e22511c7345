namespace Common
{
    /// <summary>
    /// Plain field holder; every field is zero on a new instance.
    /// </summary>
    public class DesignRewardPack
    {
        public uint packId;
        public uint rewardId;
        public byte rewardType;
        public byte grade;
        public uint itemCode;
        public uint minCount;
        public uint maxCount;
        public uint rate;
    }
}
