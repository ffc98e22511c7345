/// <summary>
/// The name SendPacket gives the pending reply on the context it sends with (TXID) and ServiceDesign reads back on
/// the context a reply comes with (rpcName): the context's m_szDesc.
/// </summary>
public static class RmiContextNames
{
	extension(Api.IRmiContext context)
	{
		public string TXID { get { return context.m_szDesc; } set { context.m_szDesc = value; } }
		public string rpcName { get { return context.m_szDesc; } }
	}
}
