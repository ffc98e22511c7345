namespace Common
{
    /// <summary>
    /// Holds one account row, created up front so it is never null.
    /// </summary>
    public class AccountInfo
    {
        public account.tbl_account tblAccount = new account.tbl_account();
        public ref account.tbl_account account_id { get { return ref tblAccount; } }
    }
}
