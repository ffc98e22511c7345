/*
 * Each frame, enables this object's TweenAlpha once the tutorial manager reports the current step
 * ready for a touch. Nothing here disables it again.
 */
using UnityEngine;

public class TutorialTouchLabel : MonoBehaviour {

    private TweenAlpha m_tween;
    void Awake()
    {
        m_tween = gameObject.GetComponent<TweenAlpha>();
    }
	// Update is called once per frame
	void Update ()
    {
        if (DontDestroy<TutorialMenuManager>.Instance.GetTutorialTouch()) 
        {
            if (m_tween.enabled == false)
            {
                m_tween.enabled = true;
            }
        }
	}
}
