/*
 * Plain data holder for one reward pack design row; reward_type returns a reference to rewardType,
 * so writes through either name reach the same field.
 */
namespace Common
{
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
        public ref byte reward_type { get { return ref rewardType; } }
        public uint param, count, value, limit, price;
        public string product_id, description;
    }
}
