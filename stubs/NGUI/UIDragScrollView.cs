// Replacement for NGUI: UIDragScrollView hands presses on its object to a scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	void Start()
	{
		for (Transform t = transform.parent; scrollView == null && t != null; t = t.parent)
		{
			scrollView = t.GetComponent<UIScrollView>();
		}
	}

	void OnPress(bool pressed)
	{
		if (scrollView != null && enabled) scrollView.Press(pressed);
	}

}
