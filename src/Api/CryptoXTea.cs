/*
 * Encrypts and decrypts with XTEA: MakeKey turns a key string into the four-word key both
 * directions use, and each 8-byte block is read as two 32-bit words in the machine's byte order,
 * mixed over 32 cycles and written back in place.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Api
{
	/// <summary>
	/// XTEA (64 rounds) over 8-byte blocks; the output is zero-padded to a whole block.
	/// </summary>
	public static class CryptoXTea
	{
		private const uint Delta = 0x9E3779B9;

		public static uint[] MakeKey(string key)
		{
			// Any string, with null taken as empty, hashes to 16 bytes, which is exactly four
			// 32-bit key words.
			byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(key ?? string.Empty));
			uint[] k = new uint[4];
			for (int i = 0; i < 4; i++)
			{
				k[i] = BitConverter.ToUInt32(hash, i * 4);
			}
			return k;
		}

		public static byte[] Encrypt(byte[] data, int offset, int count, uint[] key)
		{
			// Rounds the length up to whole blocks and leaves zeros in the tail, so a count of 13
			// gives 16 bytes.
			byte[] result = new byte[(count + 7) / 8 * 8];
			Array.Copy(data, offset, result, 0, count);
			for (int i = 0; i < result.Length; i += 8)
			{
				uint v0 = BitConverter.ToUInt32(result, i), v1 = BitConverter.ToUInt32(result, i + 4), sum = 0;
				for (int r = 0; r < 32; r++)
				{
					v0 += (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + key[sum & 3]);
					sum += Delta;
					v1 += (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + key[(sum >> 11) & 3]);
				}
				__Put(result, i, v0, v1);
			}
			return result;
		}

		public static byte[] Decrypt(byte[] data, int count, uint[] key)
		{
			// Only whole blocks are decrypted and trailing bytes are dropped, so a count of 13
			// gives 8 bytes; the zero padding from Encrypt stays in the result.
			byte[] result = new byte[count / 8 * 8];
			Array.Copy(data, result, result.Length);
			for (int i = 0; i < result.Length; i += 8)
			{
				// sum starts where 32 additions of Delta left it during encryption, wrapped past
				// 32 bits, and the steps then run in reverse.
				uint v0 = BitConverter.ToUInt32(result, i), v1 = BitConverter.ToUInt32(result, i + 4), sum = unchecked(Delta * 32);
				for (int r = 0; r < 32; r++)
				{
					v1 -= (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + key[(sum >> 11) & 3]);
					sum -= Delta;
					v0 -= (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + key[sum & 3]);
				}
				__Put(result, i, v0, v1);
			}
			return result;
		}

		private static void __Put(byte[] buffer, int offset, uint v0, uint v1)
		{
			BitConverter.GetBytes(v0).CopyTo(buffer, offset);
			BitConverter.GetBytes(v1).CopyTo(buffer, offset + 4);
		}
	}
}
