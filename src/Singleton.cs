/// <summary>
/// A plain singleton, created on first use.
/// </summary>
public class Singleton<T> where T : class, new()
{
	public static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new T();
			}
			return _instance;
		}
	}

	public static T instance { get { return Instance; } }

	public static T I { get { return Instance; } }

	public static T Ins { get { return Instance; } }
}
