/*
 * Holds a centered dialog line whose text is blanked whenever the object turns on or off and is
 * filled only by OnEvent_SetText.
 */
using UnityEngine;

public class DialogCenterLabel : MonoBehaviour {

	public string m_text;

	public UISprite m_dialogSprite;
	public UILabel m_textLabel;



    void OnEnable()
    {
        m_textLabel.text = string.Empty;
    }

    void OnDisable()
    {
        m_textLabel.text = string.Empty;
    }



    public void OnEvent_SetText()
    {
        m_textLabel.text = m_text;
    }


    public void NextStep()
    {
        // Advancing works only once m_dialogSprite is enabled, so taps before it shows are
        // ignored.
        if (m_dialogSprite.enabled) {
            StoryDialogManager.Instance.NextStep();
        }
    }

}
