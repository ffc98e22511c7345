namespace Api
{
	public class CryptoInfo
	{
		public ECryptoType ࢹ = ECryptoType.None;

		public string bsk = null;
	}
}
