using System;
using System.IO;
using System.Security.Cryptography;

namespace Api
{
	/// <summary>
	/// RSA with OAEP-SHA1; the key is an RSA key in XML form (public to encrypt, private to decrypt).
	/// Data longer than one block is cut into blocks, each encrypted on its own.
	/// </summary>
	public static class CryptoRsa
	{
		public static byte[] Encrypt(byte[] data, string key)
		{
			using (RSA rsa = __Create(key))
			{
				return __Blocks(data, rsa.KeySize / 8 - 42, block => rsa.Encrypt(block, RSAEncryptionPadding.OaepSHA1));
			}
		}

		public static byte[] Decrypt(byte[] data, string key)
		{
			using (RSA rsa = __Create(key))
			{
				return __Blocks(data, rsa.KeySize / 8, block => rsa.Decrypt(block, RSAEncryptionPadding.OaepSHA1));
			}
		}

		private static RSA __Create(string key)
		{
			RSA rsa = RSA.Create();
			rsa.FromXmlString(key);
			return rsa;
		}

		private static byte[] __Blocks(byte[] data, int blockSize, Func<byte[], byte[]> transform)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				for (int i = 0; i < data.Length; i += blockSize)
				{
					byte[] block = new byte[Math.Min(blockSize, data.Length - i)];
					Array.Copy(data, i, block, 0, block.Length);
					byte[] output = transform(block);
					ms.Write(output, 0, output.Length);
				}
				return ms.ToArray();
			}
		}
	}
}
