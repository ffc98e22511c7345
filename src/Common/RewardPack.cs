/*
 * Holds one granted reward: its ids and count, the design row, a card, and display values. Several
 * ref properties alias count and card.
 */
namespace Common
{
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
        public ref account.tbl_card m_card { get { return ref card; } }
        public ref account.tbl_card cardTable { get { return ref card; } }
        public ref account.tbl_card m_cardDeck { get { return ref card; } }
        /// <summary>
        /// AP, CP and LP return count only when reward_type equals that EObjectType value as a
        /// byte, and 0 otherwise. reward_type is this class's own field, separate from
        /// designRewardPack.rewardType.
        /// </summary>
        public uint AP { get { return reward_type == (byte)EObjectType.AP ? count : 0; } }
        public uint CP { get { return reward_type == (byte)EObjectType.CP ? count : 0; } }
        public uint LP { get { return reward_type == (byte)EObjectType.LP ? count : 0; } }
        public uint m_ap { get { return AP; } }
        public uint m_cp { get { return CP; } }
        public uint m_lp { get { return LP; } }
    }
}
