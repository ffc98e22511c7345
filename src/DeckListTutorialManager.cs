/*
 * Runs a two-panel deck-list tutorial. The first click plays sound 1008 and swaps panel 1 for
 * panel 2. The second click plays the sound and deactivates this object.
 */
using UnityEngine;
public class DeckListTutorialManager : MonoBehaviour {
	public GameObject m_Tutorial01; //チュートリアル1
	public GameObject m_Tutorial02; //チュートリアル2

	int			m_deckIndex;

	int			m_tutorialState = 1;
	#region

	int		TUTORIAL_PARTS_NUM = 2;

	#endregion
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {


	
	}

	/// <summary>
	/// デッキ情報セット
	/// </summary>
	public void SetDeckIndex( int index ) {
		this.m_deckIndex = index;
	}


	public void OnClickTutorial01() {
		this.m_tutorialState = 2;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		m_Tutorial01.SetActive( false );
		m_Tutorial02.SetActive( true );
	}

	/// <summary>
	/// Ends the tutorial without changing m_tutorialState, which stays at 2.
	/// </summary>
	public void OnClickTutorial02() {

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		this.gameObject.SetActive( false );
	}

}
