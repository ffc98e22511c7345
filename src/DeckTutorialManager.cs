using UnityEngine;
/// <summary>
/// Ten-panel deck tutorial that also shows the configured maximum deck cost on two labels.
/// </summary>
public class DeckTutorialManager : MonoBehaviour {
	public UILabel m_costLabel;		//コスト
	public UILabel m_costLabel02;	//コスト

	public GameObject m_Tutorial01; //チュートリアル1
	public GameObject m_Tutorial02; //チュートリアル2
	public GameObject m_Tutorial03; //チュートリアル3
	public GameObject m_Tutorial04; //チュートリアル4
	public GameObject m_Tutorial05; //チュートリアル5
	public GameObject m_Tutorial06; //チュートリアル6
	public GameObject m_Tutorial07; //チュートリアル7
	public GameObject m_Tutorial08; //チュートリアル8
	public GameObject m_Tutorial09; //チュートリアル9
	public GameObject m_Tutorial10; //チュートリアル10


	int			m_deckIndex;

	int			m_tutorialState = 1;
	#region

	int		TUTORIAL_PARTS_NUM = 10;

	#endregion
	// Use this for initialization
	void Start () {
		//設定のコストを表示させる
		GetCost();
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
	/// チュートリアル -> チュートリアルへ遷移
	/// </summary>
	public void OnClickTutorial01() {
		this.m_tutorialState = 2;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		m_Tutorial01.SetActive( false );
		m_Tutorial02.SetActive( true );
	}

	/// <summary>
	/// チュートリアル -> チュートリアルへ遷移
	/// </summary>
	public void OnClickTutorial02() {
		this.m_tutorialState = 3;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		m_Tutorial02.SetActive( false );
		m_Tutorial03.SetActive( true );
	}

	/// <summary>
	/// チュートリアル -> チュートリアルへ遷移
	/// </summary>
	public void OnClickTutorial03() {
		this.m_tutorialState = 4;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		m_Tutorial03.SetActive( false );
		m_Tutorial04.SetActive( true );
	}

	/// <summary>
	/// チュートリアル -> チュートリアルへ遷移
	/// </summary>
	public void OnClickTutorial04() {
		this.m_tutorialState = 5;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		m_Tutorial04.SetActive( false );
		m_Tutorial05.SetActive( true );
	}

	/// <summary>
	/// チュートリアル -> チュートリアルへ遷移
	/// </summary>
	public void OnClickTutorial05() {
		this.m_tutorialState = 6;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		m_Tutorial05.SetActive( false );
		m_Tutorial06.SetActive( true );
	}

	/// <summary>
	/// チュートリアル -> チュートリアルへ遷移
	/// </summary>
	public void OnClickTutorial06() {
		this.m_tutorialState = 7;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		m_Tutorial06.SetActive( false );
		m_Tutorial07.SetActive( true );
	}

	/// <summary>
	/// チュートリアル -> チュートリアルへ遷移
	/// </summary>
	public void OnClickTutorial07() {
		this.m_tutorialState = 8;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		m_Tutorial07.SetActive( false );
		m_Tutorial08.SetActive( true );
	}

	/// <summary>
	/// チュートリアル -> チュートリアルへ遷移
	/// </summary>
	public void OnClickTutorial08() {
		this.m_tutorialState = 9;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		m_Tutorial08.SetActive( false );
		m_Tutorial09.SetActive( true );
	}

	/// <summary>
	/// チュートリアル -> チュートリアルへ遷移
	/// </summary>
	public void OnClickTutorial09() {
		this.m_tutorialState = 10;

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );

		m_Tutorial09.SetActive( false );
		m_Tutorial10.SetActive( true );
	}

	/// <summary>
	/// チュートリアル -> チュートリアルへ遷移
	/// </summary>
	public void OnClickTutorial10() {

		SoundFXManager.Instance.PlayOneShotFromID( 1008, 1.0f );
	}

	// Get Deck_Max_Cost
	public void GetCost() {
		string cost00 = DesignCommonValue.Instance.GetValue( Common.ECommonValue.Card_Deck_Max_Cost ).ToString();
		this.m_costLabel.text = cost00;
		this.m_costLabel02.text = cost00;
	}
}
