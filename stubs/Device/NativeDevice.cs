// Stand-in for the device's native plugin: reports this machine as it is (not rooted, no push id, the game assembly's SHA-1 as signing hash).
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Device
{
	public static class NativeDevice
	{
		/// <summary>The language code the game last handed to the device; -1 until it does.</summary>
		public static int Language { get; private set; } = -1;

		public static bool IsRooted()
		{
			return false;
		}

		/// <summary>No push service is registered on this machine.</summary>
		public static string PushId()
		{
			return string.Empty;
		}

		/// <summary>SHA-1 of the calling (game) assembly file, Base64, as a key hash is written.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string SignatureSHA1()
		{
			string path = Assembly.GetCallingAssembly().Location;
			using (SHA1 sha = SHA1.Create())
			{
				return Convert.ToBase64String(sha.ComputeHash(File.ReadAllBytes(path)));
			}
		}

		public static void SetLanguage(int language)
		{
			Language = language;
		}
	}
}
