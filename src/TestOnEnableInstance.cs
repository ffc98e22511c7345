/*
 * Creates a child copy of prefab each time the object is enabled and destroys it on disable, so
 * each enable cycle has at most one clone.
 */
using UnityEngine;

public class TestOnEnableInstance : MonoBehaviour {

	public GameObject prefab;
	GameObject clone;

	void OnEnable()
	{
		clone = Instantiate(prefab) as GameObject;
		// Parenting to this object means the clone also goes inactive with it until OnDisable
		// destroys it.
		clone.transform.parent = transform;
		Util.InitTransform (clone.transform);
		clone.SetActive( true );
	}

	void OnDisable()
	{
		if( clone != null )
		{
			Destroy( clone );
			clone = null;
		}
	}
}
