using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts the save files (with Global.m_privateHashKey) and the design table cache (DESC, with
/// Global.m_defaultHashKey) by AES, the key being the SHA-256 of the hash key and a fresh IV leading
/// each result; hashes values by MD5 for CInt.
/// </summary>
public class SecurityManager : Singleton<SecurityManager>
{
	public static Cipher DESC
	{
		get { return new Cipher(Singleton<Global>.Instance.m_defaultHashKey); }
	}

	public string EncryptString(string text)
	{
		return Convert.ToBase64String(new Cipher(Singleton<Global>.Instance.m_privateHashKey).EncryptBytes(Encoding.UTF8.GetBytes(text)));
	}

	/// <summary>
	/// Null when the text isn't something EncryptString wrote with the same key.
	/// </summary>
	public string DecryptString(string text)
	{
		Cipher cipher = new Cipher(Singleton<Global>.Instance.m_privateHashKey);
		try
		{
			return Encoding.UTF8.GetString(cipher.DecryptBytes(Convert.FromBase64String(text)));
		}
		catch (Exception e) when (e is FormatException || e is CryptographicException || e is ArgumentException)
		{
			return null;
		}
	}

	public string GetMd5Hash(byte[] data)
	{
		return Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();
	}

	public class Cipher
	{
		private byte[] m_key;

		public Cipher(string hashKey)
		{
			m_key = SHA256.HashData(Encoding.UTF8.GetBytes(hashKey));
		}

		public byte[] EncryptBytes(byte[] data)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = m_key;
				aes.GenerateIV();
				byte[] body = aes.EncryptCbc(data, aes.IV);
				byte[] result = new byte[aes.IV.Length + body.Length];
				aes.IV.CopyTo(result, 0);
				body.CopyTo(result, aes.IV.Length);
				return result;
			}
		}

		public byte[] DecryptBytes(byte[] data)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = m_key;
				return aes.DecryptCbc(new ReadOnlySpan<byte>(data, 16, data.Length - 16), new ReadOnlySpan<byte>(data, 0, 16));
			}
		}
	}
}
