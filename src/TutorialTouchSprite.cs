/*
 * Each frame, shows this object's UISprite once the tutorial manager reports the current step
 * ready for a touch. Nothing here hides it again.
 */
using UnityEngine;

public class TutorialTouchSprite : MonoBehaviour {

    private UISprite m_UiSprite;
    void Awake()
    {
        m_UiSprite = gameObject.GetComponent<UISprite>();
    }
	// Update is called once per frame
	void Update ()
    {
        if (DontDestroy<TutorialMenuManager>.Instance.GetTutorialTouch()) 
        {
            if (m_UiSprite.enabled == false)
            {
                m_UiSprite.enabled = true;
            }
        }
	}
}
