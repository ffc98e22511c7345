namespace Common
{
    /// <summary>
    /// The nested reward data and card row are created up front, so neither is null.
    /// </summary>
    public class RewardPack
    {
        public bool isSuccess;
        public uint rewardId;
        public uint itemId;
        public uint count;
        public DesignRewardPack designRewardPack = new DesignRewardPack();
        public account.tbl_card card = new account.tbl_card();
        public byte reward_type, reward_grade;
        public uint name, bl_name, reward_value;
        public ref uint reward_num { get { return ref count; } }
    }
}
