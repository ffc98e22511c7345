/*
 * Hides this cover object once the tutorial step now running reports that it can be removed. Each
 * frame it reads the TutorialMenuManager state and takes m_isRemove from the tutorial component
 * that matches it. In FREE_GAME, or when no manager instance exists, isRemove stays false and the
 * cover remains.
 */
using UnityEngine;

public class TouchCover : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void Update()
	{
		bool isRemove = false;

		if( DontDestroy<TutorialMenuManager>.Instance != null )
		{
			switch( DontDestroy<TutorialMenuManager>.Instance.m_state )
			{
			case TutorialMenuManager.eTutorialMenuManagerState.MENU:

				// Each case expects the matching tutorial object to carry the named component, or
				// GetComponent gives nothing to read m_isRemove from.
				isRemove = DontDestroy<TutorialMenuManager>.Instance.m_tutorialMenu.GetComponent<TutorialMenu>().m_isRemove;
				break;
			case TutorialMenuManager.eTutorialMenuManagerState.CARD:
				isRemove = DontDestroy<TutorialMenuManager>.Instance.m_tutorialCard.GetComponent<TutorialCard>().m_isRemove;
				break;
			case TutorialMenuManager.eTutorialMenuManagerState.DECK_SETTING:
				isRemove = DontDestroy<TutorialMenuManager>.Instance.m_tutorialDeckSetting.GetComponent<TutorialDeck>().m_isRemove;
				break;
			case TutorialMenuManager.eTutorialMenuManagerState.MESSAGE:
				isRemove = DontDestroy<TutorialMenuManager>.Instance.m_tutorialMessage.GetComponent<TutorialMessage>().m_isRemove;
				break;
			case TutorialMenuManager.eTutorialMenuManagerState.FREE_GAME:
				break;
			}
		}

		if( isRemove )
		{
			// Once deactivated, Update no longer runs, so the cover never re-enables itself.
			this.gameObject.SetActive( false );
		}
	}
}
