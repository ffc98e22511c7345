/*
 * Pairs a cipher type with a key string, by default None and null.
 */
namespace Api
{
	public class CryptoInfo
	{
		public ECryptoType cryptoType = ECryptoType.None;

		public string key = null;
	}
}
