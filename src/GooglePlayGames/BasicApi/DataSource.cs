/*
 * Chooses whether reads may be served from cache or must use the network.
 */
namespace GooglePlayGames.BasicApi
{
	public enum DataSource
	{
		ReadCacheOrNetwork = 0x0,
		ReadNetworkOnly = 0x1
	}
}
