using UnityEngine;

/// <summary>
/// A scene singleton: the instance is set in Awake and lives with its scene.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T instance;

	public static T Instance { get { return instance; } }

	public static T Ins { get { return instance; } }

	private void Awake()
	{
		instance = this as T;
		OnAwake();
	}

	private void Start()
	{
		OnStart();
	}

	protected virtual void OnAwake()
	{
	}

	protected virtual void OnStart()
	{
	}
}
