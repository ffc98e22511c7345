/*
 * Steps through a thirteen-page tutorial popup. Start finds the children Tutorial_01 to
 * Tutorial_13 and the page label by name, so it must run before any click handler or Update uses
 * them. Each OnClickTutorialNN plays the same sound, hides page NN, shows the next page and
 * records its number. The last handler closes the popup instead. Update rewrites the counter every
 * frame from currentPage and maxPage.
 */
using UnityEngine;

public class PopupTutorial : MonoBehaviour {
	
	GameObject uiRoot;
	GameObject tutorial01;
	GameObject tutorial02;
	GameObject tutorial03;
	GameObject tutorial04;
	GameObject tutorial05;
	GameObject tutorial06;
	GameObject tutorial07;
	GameObject tutorial08;
	GameObject tutorial09;
	GameObject tutorial10;
	GameObject tutorial11;
	GameObject tutorial12;
	GameObject tutorial13;
	UILabel pageLabel;
	/// <summary>
	/// One-based number of the visible page. Each handler sets it to the page it reveals; for
	/// example, OnClickTutorial04 sets 5.
	/// </summary>
	int currentPage = 1;
	/// <summary>
	/// Used only for the label; the thirteen handlers fix the real page count, not this value.
	/// </summary>
	int maxPage = 13;
	
	// Use this for initialization
	void Start ()
	{
		this.currentPage = 1;
		this.maxPage = 13;
		// Looked up by the scene-wide name "UI Root", not among this popup's children.
		this.uiRoot = GameObject.Find( "UI Root" );
		this.tutorial01 = Util.FindChildObject( gameObject, "Tutorial_01" );
		this.tutorial02 = Util.FindChildObject( gameObject, "Tutorial_02" );
		this.tutorial03 = Util.FindChildObject( gameObject, "Tutorial_03" );
		this.tutorial04 = Util.FindChildObject( gameObject, "Tutorial_04" );
		this.tutorial05 = Util.FindChildObject( gameObject, "Tutorial_05" );
		this.tutorial06 = Util.FindChildObject( gameObject, "Tutorial_06" );
		this.tutorial07 = Util.FindChildObject( gameObject, "Tutorial_07" );
		this.tutorial08 = Util.FindChildObject( gameObject, "Tutorial_08" );
		this.tutorial09 = Util.FindChildObject( gameObject, "Tutorial_09" );
		this.tutorial10 = Util.FindChildObject( gameObject, "Tutorial_10" );
		this.tutorial11 = Util.FindChildObject( gameObject, "Tutorial_11" );
		this.tutorial12 = Util.FindChildObject( gameObject, "Tutorial_12" );
		this.tutorial13 = Util.FindChildObject( gameObject, "Tutorial_13" );

		// The page child must carry a UILabel, since Update writes to it every frame without a
		// null check.
		this.pageLabel = Util.FindChildObject( gameObject, "page" ).GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// With currentPage 5 and maxPage 13 this shows "5/13".
		this.pageLabel.text = string.Format( "{0}/{1}", this.currentPage, this.maxPage );
	}
	
	/// <summary>
	/// No handler checks the current page, so calling one out of order still activates its own next
	/// page.
	/// </summary>
	public void OnClickTutorial01()
	{
		this.currentPage = 2;
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1008, 1f );
		this.tutorial01.SetActive( false );
		this.tutorial02.SetActive( true );
	}
	
	public void OnClickTutorial02()
	{
		this.currentPage = 3;
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1008, 1f );
		this.tutorial02.SetActive( false );
		this.tutorial03.SetActive( true );
	}
	
	public void OnClickTutorial03()
	{
		this.currentPage = 4;
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1008, 1f );
		this.tutorial03.SetActive( false );
		this.tutorial04.SetActive( true );
	}
	
	public void OnClickTutorial04()
	{
		this.currentPage = 5;
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1008, 1f );
		this.tutorial04.SetActive( false );
		this.tutorial05.SetActive( true );
	}
	
	public void OnClickTutorial05()
	{
		this.currentPage = 6;
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1008, 1f );
		this.tutorial05.SetActive( false );
		this.tutorial06.SetActive( true );
	}
	
	public void OnClickTutorial06()
	{
		this.currentPage = 7;
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1008, 1f );
		this.tutorial06.SetActive( false );
		this.tutorial07.SetActive( true );
	}
	
	public void OnClickTutorial07()
	{
		this.currentPage = 8;
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1008, 1f );
		this.tutorial07.SetActive( false );
		this.tutorial08.SetActive( true );
	}
	
	public void OnClickTutorial08()
	{
		this.currentPage = 9;
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1008, 1f );
		this.tutorial08.SetActive( false );
		this.tutorial09.SetActive( true );
	}
	
	public void OnClickTutorial09()
	{
		this.currentPage = 10;
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1008, 1f );
		this.tutorial09.SetActive( false );
		this.tutorial10.SetActive( true );
	}
	
	public void OnClickTutorial10()
	{
		this.currentPage = 11;
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1008, 1f );
		this.tutorial10.SetActive( false );
		this.tutorial11.SetActive( true );
	}
	
	public void OnClickTutorial11()
	{
		this.currentPage = 12;
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1008, 1f );
		this.tutorial11.SetActive( false );
		this.tutorial12.SetActive( true );
	}
	
	public void OnClickTutorial12()
	{
		this.currentPage = 13;
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1008, 1f );
		this.tutorial12.SetActive( false );
		this.tutorial13.SetActive( true );
	}
	
	/// <summary>
	/// Leaves currentPage at 13 and closes the popup through PopupManager.
	/// </summary>
	public void OnClickTutorial13()
	{
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1008, 1f );
		DontDestroy<PopupManager>.Instance.ClosePopup();
	}
	
}
