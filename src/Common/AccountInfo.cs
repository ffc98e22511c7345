namespace Common
{
    /// <summary>
    /// Holds one account row, created up front so it is never null.
    /// </summary>
    public class AccountInfo
    {
        public account.tbl_account tblAccount = new account.tbl_account();
    }
}
