namespace Common
{
    /// <summary>
    /// The friend row and ranking are created up front, so neither is null.
    /// </summary>
    public class FriendInfo
    {
        public account.tbl_friend friend = new account.tbl_friend();
        public RankingInfo ranking = new RankingInfo();
    }
}
