/*
 * Steps through a panel-by-panel deck-buff tutorial. Each click handler is wired to a button on
 * the current panel. It plays click sound 1008, hides that panel and shows the next one. The last
 * handler deactivates this whole object instead. m_tutorialState holds the step just shown, from 1
 * to 6, but nothing in this class reads it back. Every panel must be assigned in the inspector, or
 * SetActive throws when that step is reached.
 */
using UnityEngine;
public class DeckBuffTutorialManager : MonoBehaviour {
	public GameObject m_Tutorial00; //チュートリアル0
	public GameObject m_Tutorial01; //チュートリアル1
	public GameObject m_Tutorial02; //チュートリアル2
	public GameObject m_Tutorial03; //チュートリアル3
	public GameObject m_Tutorial04; //チュートリアル4
	public GameObject m_Tutorial05; //チュートリアル5
	public GameObject m_Tutorial06; //チュートリアル6

	/// <summary>
	/// Set through SetDeckIndex. No step in this class reads it.
	/// </summary>
	int			m_deckIndex;

	int			m_tutorialState = 1;
	#region

	int		TUTORIAL_PARTS_NUM = 6;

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

	/// <summary>
	/// First step: swaps panel 0 for panel 1 and leaves the state at 1, the value it already starts
	/// with.
	/// </summary>
	public void OnClickTutorial00() {
		this.m_tutorialState = 1;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		m_Tutorial00.SetActive( false );
		m_Tutorial01.SetActive( true );
	}

	public void OnClickTutorial01() {
		this.m_tutorialState = 2;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );
		m_Tutorial01.SetActive( false );
		m_Tutorial02.SetActive( true );
	}

	public void OnClickTutorial02() {
		this.m_tutorialState = 3;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		m_Tutorial02.SetActive( false );
		m_Tutorial03.SetActive( true );
	}

	public void OnClickTutorial03() {
		this.m_tutorialState = 4;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		m_Tutorial03.SetActive( false );
		m_Tutorial04.SetActive( true );
	}

	public void OnClickTutorial04() {
		this.m_tutorialState = 5;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		m_Tutorial04.SetActive( false );
		m_Tutorial05.SetActive( true );
	}

	public void OnClickTutorial05() {
		this.m_tutorialState = 6;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		m_Tutorial05.SetActive( false );
		m_Tutorial06.SetActive( true );
	}

	/// <summary>
	/// Final step: leaves m_tutorialState at 6 and deactivates this manager's own GameObject to end
	/// the tutorial.
	/// </summary>
	public void OnClickTutorial06() {

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		this.gameObject.SetActive( false );
	}

}
