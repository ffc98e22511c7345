/*
 * Plays a short talk popup: a character slides in, lines appear one at a time through a typewriter
 * effect, and the character slides out before a finish callback runs. SetUi loads the character
 * and sets Enter. Update moves Enter to Stop and Exit to ExitFinish. NextStep acts only in Stop,
 * first finishing the current line, then advancing or calling HideUI.
 */
using UnityEngine;

public class PopupTalk : MonoBehaviour {

	public TweenScale	tweenScale;
	public UISprite		nextIcon;
	public UILabel		talkLabel;
	public TypewriterEffect		typewriter;
	public Transform	charRoot;

	GameObject charObject;
	string[] talks;
	int talkIndex;
	float elapsed;
	eState state;
	PopupEvent.ButtonDelegate onFinish;

	/// <summary>
	/// Local offset the character slides in from and back out to.
	/// </summary>
	Vector3 startOffset = new Vector3( -0.3f, 0f, 0f ); 


	enum eState {
		Enter = 0,
		Stop = 1,
		Exit = 2,
		ExitFinish = 3,
	}

	public void SetUi( string[] texts, PopupEvent.ButtonDelegate callback )
	{
		this.onFinish = callback;

		this.talks = texts;
		this.talkIndex = 0;
		this.elapsed = 0f;
		this.typewriter.Finish();

		{

			GameObject prefab = AssetBundles.Data.Load( "Art_GameChar_JR/TCG/marsh_c" ) as GameObject;
			GameObject charObj = Instantiate( prefab ) as GameObject;

			this.charObject = charObj;

			Util.ChangeShader( charObj, "Unlit/Transparent Cutout" );

			charObj.transform.parent = this.charRoot;
			Util.InitTransform( charObj.transform );
			Util.ChangeLayersRecursively( charObj.transform, "UI" );
			charObj.transform.localPosition = startOffset;

		}

		this.state = eState.Enter;
	}

	public void ShowUI()
	{
		if( this.talkIndex >= this.talks.Length )
		{
			return;
		}

		this.talkLabel.text = this.talks[ this.talkIndex ];
		this.typewriter.ResetToBeginning();
		this.nextIcon.enabled = false;
		DontDestroy<SoundFXBGMManager>.Instance.PlayFromID( 1014, 1f );
	}

	void HideUI()
	{
		this.talkLabel.text = string.Empty;
		this.nextIcon.enabled = false;
		this.elapsed = 0f;

		this.tweenScale.tweenFactor = 0f;
		this.tweenScale.PlayReverse();

		this.state = eState.Exit;
	}

	public void NextStep()
	{
		if( this.state != eState.Stop )
		{
			return;
		}

		// While nextIcon is hidden the line counts as still typing, so the first tap completes it
		// and only a later tap advances.
		if( this.nextIcon.enabled == false )
		{
			this.typewriter.Finish();
			return;
		}

		this.talkIndex++;

		if( this.talkIndex < this.talks.Length )
		{
			this.ShowUI();
		}else{
			this.HideUI();
		}
	}

	void Update()
	{
		string text = this.talkLabel.text.Trim();
		if( text.Length == 0 )
		{
			this.nextIcon.enabled = false;
		}


		switch( this.state )
		{
		case eState.Enter:
			// elapsed grows twice as fast as real time, so each slide lasts about 0.5 seconds
			// before snapping to its end position.
			this.elapsed += Time.deltaTime * 2f;

			if( this.elapsed < 1 )
			{
				Vector3 pos = EaseCurve.EasingFunction( this.startOffset, Vector3.zero, this.elapsed, EaseCurve.EaseType.easeOutQuad );
				this.charObject.transform.localPosition = pos;
			}else{
				this.charObject.transform.localPosition = Vector3.zero;
				this.state = eState.Stop;
			}

			break;
		case eState.Exit:

			this.elapsed += Time.deltaTime * 2f;

			if( this.elapsed < 1 )
			{
				Vector3 exitPos = EaseCurve.EasingFunction( Vector3.zero, this.startOffset, this.elapsed, EaseCurve.EaseType.easeOutQuad );
				this.charObject.transform.localPosition = exitPos;
			}else{
				this.charObject.transform.localPosition = this.startOffset;
				this.state = eState.ExitFinish;

				// With no callback the popup closes itself. ExitFinish has no case, so Update
				// leaves the character where it is afterwards.
				if( this.onFinish != null )
				{
					this.onFinish();
				}else{
					DontDestroy<PopupManager>.Instance.ClosePopup();
				}
			}


			break;
		}
	}

}
