/*
 * Button handler that ends the running story dialog through StoryDialogManager.
 */
using UnityEngine;

public class DialogStorySkip : MonoBehaviour 
{
	public void OnClick_Skip()
	{
		StoryDialogManager.Instance.Skip();
	}
}
