/*
 * Shows or blinks a leader badge on a deck icon by setting its sprite alpha, based on the bottom
 * deck slot's state. The deck number comes from the parent's name, so "X_3" gives 3. In Ready the
 * badge is opaque only for the main deck. In LeaderDeckSelect every existing deck blinks along the
 * animation curve. In any other state the alpha stays as last set.
 */
using UnityEngine;

public class DeckIconLeaderBadge : MonoBehaviour {

	public AnimationCurve	animcurve;

	UISprite		sprite;

	byte		deckID;

	float		time;

	// Use this for initialization
	void Start () {
		sprite = this.GetComponent<UISprite>();
		string[] names = this.transform.parent.name.Split('_');
		// The parent name needs a number from 0 to 255 after its first underscore, or the index or
		// byte.Parse throws.
		this.deckID = byte.Parse( names[1] );

		this.time = 0.0f;
	}

	void EnableBadge( bool enable ) {
		Color color = sprite.color;
		if( enable == true ) {
			color.a = 1.0f;
		}
		else {
			color.a = 0.0f;
		}
		sprite.color = color;
	}

	// Update is called once per frame
	void Update () {
		switch( BottomDeckSlot.Instance.State ) {
			case BottomDeckSlot.eState.Ready : 
				{
					if( this.deckID == 0 ) {
						EnableBadge( false );
						return;
					}
					// Deck numbers are 1-based: with 3 decks, IDs 1 to 3 pass and 4 or more are
					// hidden.
					if( this.deckID >= CardDeckManager.Instance.Count()+1 ) {
						EnableBadge( false );
						return;
					}

					if( this.deckID != CardDeckManager.Instance.GetMainDeckId() ) {
						EnableBadge( false );
						return;
					}

					//メインデッキの時は当然表示
					EnableBadge( true );
				}
				break;
				
			case BottomDeckSlot.eState.LeaderDeckSelect : 
				{
					if( this.deckID == 0 ) {
						EnableBadge( false );
						return;
					}
					if( this.deckID >= CardDeckManager.Instance.Count()+1 ) {
						EnableBadge( false );
						return;
					}
	
					//点滅する
					this.time += Time.deltaTime;
					// Time runs through two one-second halves that both sample the curve from 0 to
					// 1, so the fade plays twice. At 2 s the timer resets, and that frame keeps
					// the previous alpha.
					if( this.time < 1.0f ) {
						Color color = sprite.color;
						float time = this.time;
						float rate = EaseCurve.EasingAnimationCurve( animcurve, 0.0f, 1.0f, time );
						color.a = rate;
						sprite.color = color;
					}
					else if( this.time < 2.0f ) {
						Color color = sprite.color;
						float time = this.time - 1.0f;
						float rate = EaseCurve.EasingAnimationCurve( animcurve, 0.0f, 1.0f, time );
						color.a = rate;
						sprite.color = color;
					}
					else {
						this.time = 0.0f;
					}
				}
				break;
		}
	}

}
