/*
 * Every time property returns the local clock's current time through one shared instance.
 */
using System;

namespace Api
{
	public class SyncTime : Singleton<SyncTime>
	{
		public DateTime Now
		{
			get { return DateTime.Now; }
		}

		public DateTime Time
		{
			get { return Now; }
		}

		public DateTime dhf
		{
			get { return Now; }
		}

		public DateTime ESTDateTime
		{
			get { return Now; }
		}
	}
}
