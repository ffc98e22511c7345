/// <summary>
/// The game's wrapper around the Facebook SDK. Each request answers through its callback with
/// success and the SDK's JSON text; the lower-case callback names are the same callbacks.
/// </summary>
public class FacebookHelper
{
	public delegate void Callback(bool success, string result);

	public static Callback LoginCallback;

	public static Callback UserInfoCallback;

	public static Callback FriendListCallback;

	public static Callback InvitableListCallback;

	/// <summary>
	/// SendInviteMessage answers through this field, and no other member reads or writes it.
	/// </summary>
	public static Callback facebook_invite_friends_callback;

	public static Callback facebook_login_callback
	{
		get { return LoginCallback; }
		set { LoginCallback = value; }
	}

	public static Callback userInfoCallback
	{
		get { return UserInfoCallback; }
		set { UserInfoCallback = value; }
	}

	public static Callback friendListCallback
	{
		get { return FriendListCallback; }
		set { FriendListCallback = value; }
	}

	public static bool IsLoggedIn()
	{
		return SignIn.FacebookSession.IsLoggedIn;
	}

	public static string UserId()
	{
		return SignIn.FacebookSession.UserId;
	}

	public static void Connect()
	{
		// The lambda reads LoginCallback when the SDK answers, not when Connect runs, so whichever
		// callback is set at that moment gets the result. The other requests below work the same
		// way.
		SignIn.FacebookSession.Login((ok, text) => Answer(LoginCallback, ok, text));
	}

	public static void GetUserInfo()
	{
		SignIn.FacebookSession.Me((ok, text) => Answer(UserInfoCallback, ok, text));
	}

	public static void GetFriendList()
	{
		SignIn.FacebookSession.Friends((ok, text) => Answer(FriendListCallback, ok, text));
	}

	public static void GetInvitableList()
	{
		SignIn.FacebookSession.InvitableFriends((ok, text) => Answer(InvitableListCallback, ok, text));
	}

	public static void SendInviteMessage(string message, string to)
	{
		// message and to are handed to the SDK as given; nothing here checks them for null or
		// empty.
		SignIn.FacebookSession.AppRequest(message, to, (ok, text) => Answer(facebook_invite_friends_callback, ok, text));
	}

	/// <summary>
	/// With no callback set, the answer is dropped and nothing is reported.
	/// </summary>
	private static void Answer(Callback callback, bool success, string result)
	{
		if (callback != null)
		{
			callback(success, result);
		}
	}
}
