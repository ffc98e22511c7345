/*
 * Names the places and packings from which an asset bundle is loaded.
 */
using System.Net.Security;

namespace AssetBundles
{
	public enum DownloadType
	{
		Cache_CompressedBundle = 0,
		Local_CompressedBundle = 1,
		Local_RawZipBundle = 2,
	}
}
