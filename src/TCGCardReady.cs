/*
 * Raises or lowers a deck card by 0.05 in local y over about 0.2 s with an easeOutQuad curve. The
 * base height is the local y of the sibling "Dec_Card_position". SetCardReady starts a move,
 * Update runs it and snaps to the end, and cardPositionState reports CARD_MOVING until the move
 * finishes.
 */
using UnityEngine;

public class TCGCardReady : MonoBehaviour {
	public enum CardPosition : int {
		CARD_DOWN = 0,
		CARD_MOVING,
		CARD_UP,
	}

	private bool _cardUpState;
	private bool _cardDownState;
	private bool _cardMovingFlag;
	private CardPosition cardPositionState;

	private float moveTime;
	private float moveSpeed;

	private Vector3 moveBeforePosition;
	private Vector3 moveAfterPosition;

	// Use this for initialization
	void Awake () {
		
	}

	void Start()
	{
		// CARD_DOWN is 0, so the state is already CARD_DOWN before Start runs.
		cardPositionState = CardPosition.CARD_DOWN;
	}

	public void SetCardReady( bool upFlag )
	{
		//既に同じ方向に行こうとしいたら処理しない
		if ( upFlag == true && cardPositionState == CardPosition.CARD_UP || (upFlag == false) && (cardPositionState == CardPosition.CARD_DOWN )) {
			return;
		}

		this._cardMovingFlag = true;

		this.moveTime = 0.0f;

		// Despite its name, this holds the base y height, read fresh on each call from the sibling
		// "Dec_Card_position".
		this.moveSpeed = ( this.transform.parent.gameObject ).transform.FindChild( "Dec_Card_position" ).transform.localPosition.y;
		
		if( upFlag == true )
		{
			this._cardUpState = true;
			this._cardDownState = false;
			this.cardPositionState = CardPosition.CARD_MOVING;

			// Raising always starts from the base height, not the current y. For example, a base y
			// of 0.2 eases from 0.2 to 0.25.
			this.moveBeforePosition = new Vector3( this.transform.localPosition.x, this.moveSpeed, this.transform.localPosition.z );
			this.moveAfterPosition = new Vector3( this.transform.localPosition.x, this.moveSpeed + 0.05f, this.transform.localPosition.z );
		}
		else
		{
			this._cardUpState = false;
			this._cardDownState = true;
			this.cardPositionState = CardPosition.CARD_MOVING;

			this.moveBeforePosition = new Vector3( this.transform.localPosition.x, this.transform.localPosition.y, this.transform.localPosition.z );
			this.moveAfterPosition = new Vector3( this.transform.localPosition.x, this.moveSpeed, this.transform.localPosition.z );
		}
	}

	public bool GetDownCardPosition()
	{
		if( cardPositionState == CardPosition.CARD_DOWN )
		{
			return true;
		}

		return false;
	}

	// Update is called once per frame
	void Update ()
	{
		if( this._cardMovingFlag == true )
		{
			// Scaled by 5, so progress reaches 1 after about 0.2 s. The end position is then
			// snapped, and the state set to CARD_UP or CARD_DOWN.
			this.moveTime += Time.deltaTime * 5.0f;

			this.transform.localPosition = EaseCurve.EasingFunction( this.moveBeforePosition, this.moveAfterPosition, this.moveTime, EaseCurve.EaseType.easeOutQuad );

			if( this.moveTime >= 1.0f )
			{
				this._cardMovingFlag = false;
				if( this._cardUpState == true )
				{
					cardPositionState = CardPosition.CARD_UP;
					this.transform.localPosition = this.moveAfterPosition;
				}
				else if( this._cardDownState == true )
				{
					cardPositionState = CardPosition.CARD_DOWN;
					this.transform.localPosition = this.moveAfterPosition;
					return;
				}
			}
		}
	}

	public CardPosition getCardPosition()
	{
		return cardPositionState;
	}

}
