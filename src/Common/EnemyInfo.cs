namespace Common
{
    /// <summary>
    /// Holds one match row, created up front so it is never null.
    /// </summary>
    public class EnemyInfo
    {
        public game.tbl_match match = new game.tbl_match();
    }
}
