// Stand-in for Google Play Games sign-in: nobody is signed in unless a test calls PlayGamesSession.SignIn.
using System;

namespace SignIn
{
	public static class PlayGamesSession
	{
		private static string userId;

		public static bool Activated { get; private set; }

		public static string UserId
		{
			get { return userId ?? string.Empty; }
		}

		/// <summary>Test hook: signs a Play Games account in on this device.</summary>
		public static void SignIn(string id)
		{
			userId = id;
		}

		public static void Activate()
		{
			Activated = true;
		}

		public static void Authenticate(Action<bool> done)
		{
			done(Activated && userId != null);
		}

		public static void SignOut()
		{
			userId = null;
		}
	}
}
