/*
 * Each frame, shows or hides a new-gift notice and writes the new gift count. This happens only
 * once the card-game tutorial is done, or while the tutorial menu is at its message step. Outside
 * those cases the notice is hidden and the counter keeps its last text. Either reference may be
 * left unassigned, and its part is then skipped.
 */
using UnityEngine;

public class GiftCount : MonoBehaviour {

	public GameObject	notice;
	public UILabel		counter;

	// Update is called once per frame
	void Update () {
		if( this.notice != null ) {

			if( Singleton<Option>.Instance.m_isPlayedTutorialTCG == true || 
				( Singleton<Option>.Instance.m_isPlayedTutorialTCG == false && 
					DontDestroy<TutorialMenuManager>.Instance != null &&
					DontDestroy<TutorialMenuManager>.Instance.m_eMenuState == TutorialMenuManager.eTutorialMenuManagerState.MESSAGE ) ) {
				//通知があるかどうか
				if( Singleton<Global>.Instance.m_NewGiftBoxCount > 0 ) {
					//表示ON
					if( this.notice.activeSelf == false ) {
						// SetActive is called only when the state changes, not every frame.
						this.notice.SetActive( true );
					}
				}
				else {
					//表示OFF
					if( this.notice.activeSelf == true ) {
						this.notice.SetActive( false );
					}
				}
			}
			else {
				//表示OFF
				if( this.notice.activeSelf == true ) {
					this.notice.SetActive( false );
				}
			}
		}
		if( this.counter != null ) {
			if( Singleton<Option>.Instance.m_isPlayedTutorialTCG == true || 
				( Singleton<Option>.Instance.m_isPlayedTutorialTCG == false && 
					DontDestroy<TutorialMenuManager>.Instance != null &&
					DontDestroy<TutorialMenuManager>.Instance.m_eMenuState == TutorialMenuManager.eTutorialMenuManagerState.MESSAGE ) ) {
				this.counter.text = Singleton<Global>.Instance.m_NewGiftBoxCount.ToString();
			}
		}


	}
}
