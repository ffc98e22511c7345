/*
 * Self-typed singleton base for MonoBehaviours. The first instance to Awake becomes the shared
 * static instance, survives scene loads and runs OnAwake. Any later copy destroys its own
 * GameObject. Ins, GetInstance and Instance all read the same field. OnStart runs only on the kept
 * instance.
 */
using UnityEngine;

public class DontDestroy<T> : MonoBehaviour where T : DontDestroy<T>
{
	public static T instance;

	public static T Ins { get { return instance; } }

	public static T GetInstance() { return instance; }

	public static T Instance
	{
		get
		{
			return DontDestroy<T>.instance;
		}
		private set
		{
			DontDestroy<T>.instance = value;
		}
	}

    private void Awake()
    {
        if (DontDestroy<T>.Instance == null)
        {
            DontDestroy<T>.Instance = (this as T);
            DontDestroyOnLoad(this.gameObject);
            OnAwake();
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    private void Start()
    {
        if (DontDestroy<T>.Instance == (this as T))
        {
			OnStart();
        }
    }

	protected virtual void OnAwake()
	{
	}

	protected virtual void OnStart()
	{
	}
}
