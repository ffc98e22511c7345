/*
 * On each enable, flags the grid to reposition and resets the scroll view's position.
 */
using UnityEngine;

public class EnableResetScrollView : MonoBehaviour {
	public UIScrollView scrollView;
	public UIGrid grid;
	void OnEnable()
	{
		grid.repositionNow = true;
		scrollView.ResetPosition();
	}
}
