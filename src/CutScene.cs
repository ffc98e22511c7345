/*
 * Shows a cut-scene that the player advances by tapping, or that advances itself after a finish
 * event. Taps are ignored for the first 1.5 seconds, and m_isNextStep lets only the first of a tap
 * or the timed advance act. With no StoryDialogManager it runs alone: it raises its panel depth,
 * shows the story memo, and on advancing hides the memo and destroys itself. Otherwise it hands
 * the advance to StoryDialogManager.NextStep.
 */
using UnityEngine;

public class CutScene : MonoBehaviour {

    bool m_isTouchLock = true;
    bool m_isNextStep = false;

    


	void Start () {
	
        UIPanel uiPanel = GetComponent<UIPanel>();
        if (uiPanel != null) {
            if (StoryDialogManager.Instance == null) {
                uiPanel.depth = 400;
            }
        }
        
        if (StoryNote.Instance != null) {
            StoryNote.Instance.m_StoryMemo.SetActive(true);
        }

        
        m_isTouchLock = true;
        m_isNextStep = false;
        // CancelTouchLock is called by name through Invoke, so renaming the method silently breaks
        // the unlock.
        Invoke("CancelTouchLock", 1.5f);
	}


    void CancelTouchLock()
    {
        m_isTouchLock = false;
    }


    public void OnClick_NextStep()
    {
        // Once m_isNextStep is set, later taps do nothing, so one cut-scene advances the story at
        // most once.
        if(m_isTouchLock || m_isNextStep) {
            return;
        }

        m_isNextStep = true;

        if (StoryDialogManager.Instance == null) {

            if (StoryNote.Instance != null) {
                StoryNote.Instance.m_StoryMemo.SetActive(false);
                StoryNote.Instance.m_StoryMemoTouchOff.SetActive(false);
            }

            Destroy(gameObject);
        }
        else {
            StoryDialogManager.Instance.NextStep();
        }
    }


    public void OnFinish_CutScene()
    {
        if (StoryDialogManager.Instance != null) {
            StoryDialogManager.Instance.m_RootLabel.SetActive(true);
        }
        else if (StoryNote.Instance != null) {
            StoryNote.Instance.m_StoryMemoTouchOff.SetActive(true);
        }

        // If no tap arrives within 10 seconds, NextStep advances on its own; a tap before that
        // sets m_isNextStep, and the timed call then returns early.
        Invoke("NextStep", 10f);

    }



    void NextStep()
    {
        if (m_isNextStep) {
            return;
        }

        m_isNextStep = true;

        if (StoryDialogManager.Instance == null) {

            if (StoryNote.Instance != null) {
                StoryNote.Instance.m_StoryMemo.SetActive(false);
                StoryNote.Instance.m_StoryMemoTouchOff.SetActive(false);
            }

            Destroy(gameObject);
        }else {
            StoryDialogManager.Instance.NextStep();
        }
    }

}
