/*
 * Holds one friend-invitation record plus friend fields. account_info and m_friendInfo both return
 * a reference to FriendInvitedData, so writes through either alias change that same field.
 */
namespace Common
{
	public class FriendInvitedInfo
	{
		public account.tbl_friend_invited FriendInvitedData;
		public uint FriendUID;
		public uint FriendInvitedNextInvitedUID;
		public uint FriendInvitedNextInvitedLandID;
		public uint FriendUserLevel;
		public ref account.tbl_friend_invited account_info { get { return ref FriendInvitedData; } }
		public long account_id;
		public byte join_state, reward_state, status;
		public ref account.tbl_friend_invited m_friendInfo { get { return ref FriendInvitedData; } }
		public uint m_hero_id, m_obtain_count, m_card_id;

		public FriendInvitedInfo()
		{
			// Set here before either alias is used.
			FriendInvitedData = new account.tbl_friend_invited();
		}
	}
}
