/*
 * Holds one friend row with a ranking and ids. account_info, m_rankInfo, m_EntityInfo and userInfo
 * all return a reference to the same friend field, m_mapInfo and m_heroInfo return this, and
 * hero_id aliases character_id.
 */
namespace Common
{
    public class FriendInfo
    {
        public account.tbl_friend friend = new account.tbl_friend();
        public RankingInfo ranking = new RankingInfo();
        public ref account.tbl_friend account_info { get { return ref friend; } }
        public uint character_id;
        public ref account.tbl_friend m_rankInfo { get { return ref friend; } }
        public ref account.tbl_friend m_EntityInfo { get { return ref friend; } }
        public ref account.tbl_friend userInfo { get { return ref friend; } }
        public FriendInfo m_mapInfo { get { return this; } }
        public FriendInfo m_heroInfo { get { return this; } }
        public ref uint hero_id { get { return ref character_id; } }
        public uint map_id, obtain_count, card_id;
    }
}
