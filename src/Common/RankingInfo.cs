/*
 * Pairs a game.tbl_ranking record with its rank number; account_info, rankingData and user all
 * return a reference to RankingData, and rank returns one to Ranking.
 */
namespace Common
{
	public class RankingInfo
	{
		public game.tbl_ranking RankingData;
		public uint Ranking;
		public ref uint rank { get { return ref Ranking; } }
		public ref game.tbl_ranking account_info { get { return ref RankingData; } }
		public ref game.tbl_ranking rankingData { get { return ref RankingData; } }
		public ref game.tbl_ranking user { get { return ref RankingData; } }

		public RankingInfo()
		{
			RankingData = new game.tbl_ranking();
		}
	}
}
