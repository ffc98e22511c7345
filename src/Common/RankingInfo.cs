namespace Common
{
	public class RankingInfo
	{
		public game.tbl_ranking RankingData;
		public uint Ranking;

		public RankingInfo()
		{
			// Allocated up front so RankingData is never null right after construction.
			RankingData = new game.tbl_ranking();
		}
	}
}
