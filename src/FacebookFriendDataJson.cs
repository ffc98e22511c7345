using System.Collections.Generic;

/// <summary>
/// Shape of the SDK's friend list JSON: a data array of users, each shaped like the user info.
/// </summary>
public class FacebookFriendDataJson
{
	public List<FacebookUserInfoJson> data;
}
