/*
 * Shows the pause button only once the TCG tutorial has been played; clicking it forwards to
 * StateManager's escape handling.
 */
using UnityEngine;

public class PauseUI : MonoBehaviour
{
	public	GameObject	btnObject;

	void Start()
	{
		if( Option.Instance.m_isPlayedTutorialTCG )
		{
			btnObject.SetActive(true);
		}
		else
		{
			btnObject.SetActive(false);
		}
	}
	
	// ポーズ
	public void OnClickPause()
	{
		DontDestroy<StateManager>.Instance.OnKeyDown_Escape();
	}
}
