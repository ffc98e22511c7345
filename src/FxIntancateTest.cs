/*
 * Pressing Q replaces any earlier effect instance with a fresh copy of the assigned prefab, so
 * this script keeps at most one instance alive.
 */
using UnityEngine;

public class FxIntancateTest : MonoBehaviour 
{
	public GameObject m_FxPrefab;
	GameObject m_FxInstance;
	
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Q))
		{
			if(m_FxInstance != null)
			{
				Destroy(m_FxInstance);
				m_FxInstance = null;
			}
			
			if(m_FxPrefab != null)
			{
				m_FxInstance = Instantiate(m_FxPrefab) as GameObject;
			}
		}
	}
}
