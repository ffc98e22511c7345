// Stand-in for the Facebook SDK: nobody is signed in unless a test calls FacebookSession.SignIn; answers are built from that user.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace SignIn
{
	public static class FacebookSession
	{
		public class Person
		{
			public string Id;
			public string Name;
		}

		private static Person user;
		private static List<Person> friends = new List<Person>();
		private static List<Person> invitable = new List<Person>();

		/// <summary>App requests sent through the SDK: (message, recipient id).</summary>
		public static readonly List<KeyValuePair<string, string>> Requests = new List<KeyValuePair<string, string>>();

		public static bool IsLoggedIn
		{
			get { return user != null; }
		}

		public static string UserId
		{
			get { return user != null ? user.Id : string.Empty; }
		}

		/// <summary>Test hook: signs a user in on this device, with the friends who play and those who can be invited.</summary>
		public static void SignIn(Person me, IEnumerable<Person> playingFriends = null, IEnumerable<Person> invitableFriends = null)
		{
			user = me;
			friends = playingFriends != null ? playingFriends.ToList() : new List<Person>();
			invitable = invitableFriends != null ? invitableFriends.ToList() : new List<Person>();
		}

		public static void SignOut()
		{
			user = null;
		}

		/// <summary>The login dialog: it succeeds only for a user signed in on this device.</summary>
		public static void Login(Action<bool, string> done)
		{
			done(IsLoggedIn, IsLoggedIn ? string.Empty : "not signed in");
		}

		public static void Me(Action<bool, string> done)
		{
			if (!IsLoggedIn) { done(false, "not signed in"); return; }
			done(true, JsonConvert.SerializeObject(Shape(user)));
		}

		public static void Friends(Action<bool, string> done)
		{
			List(friends, done);
		}

		public static void InvitableFriends(Action<bool, string> done)
		{
			List(invitable, done);
		}

		/// <summary>Sends an app request; the answer lists the recipient as the SDK's result does.</summary>
		public static void AppRequest(string message, string to, Action<bool, string> done)
		{
			if (!IsLoggedIn) { done(false, "not signed in"); return; }
			Requests.Add(new KeyValuePair<string, string>(message, to));
			done(true, JsonConvert.SerializeObject(new { request = Requests.Count.ToString(), to = new[] { to } }));
		}

		private static void List(List<Person> people, Action<bool, string> done)
		{
			if (!IsLoggedIn) { done(false, "not signed in"); return; }
			done(true, JsonConvert.SerializeObject(new { data = people.Select(Shape).ToArray() }));
		}

		private static object Shape(Person p)
		{
			return new { id = p.Id, name = p.Name, picture = new { data = new { is_silhouette = "true", url = string.Empty } } };
		}
	}
}
