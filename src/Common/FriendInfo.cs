namespace Common
{
    /// <summary>
    /// The friend row and ranking are created up front, so neither is null.
    /// </summary>
    public class FriendInfo
    {
        public account.tbl_friend friend = new account.tbl_friend();
        public RankingInfo ranking = new RankingInfo();
        public ref account.tbl_friend account_info { get { return ref friend; } }
        public uint character_id;
    }
}
