// Stand-in for the Kochava analytics SDK: records each event it is given; tests read Tracker.Events.
using System.Collections.Generic;

namespace Kochava
{
	public static class Tracker
	{
		public struct Event
		{
			public string Name;
			public string Data;
		}

		public static readonly List<Event> Events = new List<Event>();

		public static void FireEvent(string name, string data)
		{
			lock (Events)
			{
				Events.Add(new Event { Name = name, Data = data });
			}
		}
	}
}
