using System.Security.Cryptography;
using System.Text;

namespace Api
{
	/// <summary>
	/// AES-256-CBC with PKCS7 padding; the key is the SHA-256 of the key string, the IV the MD5 of the iv string.
	/// </summary>
	public static class CryptoAes
	{
		public static byte[] Encrypt(byte[] data, string key, string iv)
		{
			using (Aes aes = __Create(key))
			{
				return aes.EncryptCbc(data, __Iv(iv));
			}
		}

		public static byte[] Decrypt(byte[] data, string key, string iv)
		{
			using (Aes aes = __Create(key))
			{
				return aes.DecryptCbc(data, __Iv(iv));
			}
		}

		private static Aes __Create(string key)
		{
			Aes aes = Aes.Create();
			aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key ?? string.Empty));
			return aes;
		}

		private static byte[] __Iv(string iv)
		{
			return MD5.HashData(Encoding.UTF8.GetBytes(iv ?? string.Empty));
		}
	}
}
