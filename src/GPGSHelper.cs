using System;

/// <summary>
/// The game's wrapper around Google Play Games sign-in.
/// </summary>
public class GPGSHelper
{
	public static void Activate()
	{
		SignIn.PlayGamesSession.Activate();
	}

	/// <summary>
	/// The callback gets true only when an account is signed in.
	/// </summary>
	public static void Authenticate(Action<bool> callback)
	{
		SignIn.PlayGamesSession.Authenticate(callback);
	}

	public static string GetID()
	{
		return SignIn.PlayGamesSession.UserId;
	}

	public static void SignOut()
	{
		SignIn.PlayGamesSession.SignOut();
	}
}
