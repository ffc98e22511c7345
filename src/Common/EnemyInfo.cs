/*
 * Wraps one match record; account_info and user_team_edit both return a reference to that same
 * field.
 */
namespace Common
{
    public class EnemyInfo
    {
        public game.tbl_match match = new game.tbl_match();
        public ref game.tbl_match account_info { get { return ref match; } }
        public ref game.tbl_match user_team_edit { get { return ref match; } }
    }
}
