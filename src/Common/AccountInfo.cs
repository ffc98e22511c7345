/*
 * Wraps one account table row and exposes its action point and currency values as int properties.
 */
namespace Common
{
    public class AccountInfo
    {
        public account.tbl_account tblAccount = new account.tbl_account();
        /// <summary>
        /// Returns a reference to the tblAccount field itself, so assigning through account_id
        /// replaces the whole row object.
        /// </summary>
        public ref account.tbl_account account_id { get { return ref tblAccount; } }
        /// <summary>
        /// info and nickInfo return this instance, not a copy.
        /// </summary>
        public AccountInfo info { get { return this; } }
        public AccountInfo nickInfo { get { return this; } }
        public int ap { get { return (int)tblAccount.m_AP; } }
        public int max_ap { get { return (int)tblAccount.m_APMax; } }
        public int ap_remain_time { get { return (int)tblAccount.m_APRemainTime; } } // seconds to the next AP when refreshed
        public int cp { get { return (int)tblAccount.m_CP; } }
        public int bonus_cp { get { return (int)tblAccount.m_FreeCP; } }
    }
}
