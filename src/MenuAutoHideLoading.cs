/*
 * Each frame, hides every listed loading object while PopupManager reports an open popup and shows
 * them again otherwise. Nothing changes while PopupManager.Instance is null.
 */
using UnityEngine;

public class MenuAutoHideLoading : MonoBehaviour 
{
	public GameObject [] loadingObject;
	
	// Update is called once per frame
	void Update () 
	{
		if (PopupManager.Instance != null)
		{
			if (PopupManager.Instance.IsOpend)
			{
				for (int i = 0 ; i < loadingObject.Length; i++)
				{
					// SetActive is called only when the state differs, so objects are not toggled
					// every frame.
					if (loadingObject[i].activeSelf)
					{
						loadingObject[i].SetActive(false);
					}
				}
			}
			else
			{
				for (int i = 0 ; i < loadingObject.Length; i++)
				{
					if (!loadingObject[i].activeSelf)
					{
						loadingObject[i].SetActive(true);
					}
				}
			}
		}
	}
}
