/*
 * Deactivates every non-null object listed in _goAwakes when this component wakes.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
	public GameObject[] _goAwakes;
	public void Awake()
	{
		foreach (GameObject go in _goAwakes) {
			if (go != null) {
				go.SetActive(false);
			}
		}
	}
}
