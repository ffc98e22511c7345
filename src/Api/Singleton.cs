/*
 * Lazily creates one T per type on the first read of Instance, locking so that concurrent first
 * reads share it.
 */
namespace Api
{
	public class Singleton<T> where T : class, new()
	{
		private static T s_Instance;
		private static readonly object s_Lock = new object();

		public static T Instance
		{
			get
			{
				if (s_Instance == null)
				{
					lock (s_Lock)
					{
						if (s_Instance == null)
						{
							s_Instance = new T();
						}
					}
				}
				return s_Instance;
			}
		}
	}
}
