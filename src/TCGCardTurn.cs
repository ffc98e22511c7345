/*
 * Flips a face-down card face up with a spin and a small hop. SetEnemyCardTurn starts both at
 * once. The spin turns at 1000 degrees per second until 180 degrees have accumulated, then snaps
 * to a fixed angle. The hop lifts the card 0.1 in local y over 0.1 s, shows "Card_UI", then drops
 * back over 0.05 s. Only when the drop ends is the card marked face up, which also shows the "Buf"
 * child. IsHideCard is what TCGCardAnim polls to time attacks.
 */
using UnityEngine;

public class TCGCardTurn : MonoBehaviour
{
    /// <summary>
    /// Starts true, so every card counts as face down until a flip completes or SetHideCard(false)
    /// is called.
    /// </summary>
    private bool mIsHideCard = true;    //カードが伏せられている状態かどうか

    //ひっくり返すアニメーション用フラグ
    private bool _isTurnTrigger = false;
    private bool _isMoveTrigger = false;
    private bool _isMoveBackTrigger = false;

    //カードをひっくり返す時のアニメーション用の変数
    private Vector3 defaultPosition = Vector3.zero;
    private Vector3 movePosition = Vector3.zero;
    private Vector3 moveBackPosition = Vector3.zero;

    private float _turnTime = 0.0f;
    private float _moveTime = 0.0f;

    GameObject _cardBuf;
    GameObject _cardUI;

	void Start ()
    {
		//バフ用のカードがひっくり返しに邪魔なので
        _cardBuf = base.gameObject.transform.FindChild( "Buf" ).gameObject;

        //カードのUI
        _cardUI = base.gameObject.transform.FindChild( "Card_UI" ).gameObject;
    }
	
	void Update ()
    {
        //ひっくり返すアニメーション用
        if ( this._isTurnTrigger == true)
        {
            this._turnTime += Time.deltaTime * 1000.0f;		// 回転はいつも通り

            this.transform.Rotate( Vector3.up * Time.deltaTime * 1000.0f);

            // 180 / 1000 is about 0.18 s, while the hop takes about 0.15 s, so IsHideCard can turn
            // false a few frames before the spin ends.
            if ( this._turnTime >= 180.0f)
            {
                this._turnTime = 0.0f;
                this._isTurnTrigger = false;

                this.transform.eulerAngles = new Vector3(-90, 180, 0);
            }
        }

        //移動アニメーション用
        if ( this._isMoveTrigger == true)
        {
            this._moveTime += Time.deltaTime * 10.0f;						// 移動は時間で

            this.transform.localPosition = EaseCurve.EasingFunction( this.moveBackPosition, this.movePosition, this._moveTime, EaseCurve.EaseType.easeInOutQuad );

            if ( this._moveTime >= 1.0f)
            {
                SetUIShow( true );  // 何もないと見た目が汚くなるので非表示指定解除
                this._isMoveTrigger = false;
                this._isMoveBackTrigger = true;

                this._moveTime = 0.0f;
                
                //次の移動の開始座標と目標座標を入れ替える
                this.moveBackPosition = this.movePosition;
                this.movePosition = this.defaultPosition;
            }
        }
        else if( _isMoveBackTrigger == true )
        {
            // Twice the lift rate, so the drop takes about 0.05 s. The position is then snapped to
            // defaultPosition to absorb any overshoot.
            this._moveTime += Time.deltaTime * 20.0f;						// 移動は時間で

            this.transform.localPosition = EaseCurve.EasingFunction( this.moveBackPosition, this.movePosition, this._moveTime, EaseCurve.EaseType.easeInOutQuad );
            if ( this._moveTime >= 1.0f )
            {
                SetHideCard( false );
                this._isMoveBackTrigger = false;
                this.transform.localPosition = defaultPosition;
            }
        }
    }

    public void SetEnemyCardTurn()
    {
        // Ignored when the card is already face up or a flip is in progress, so repeated calls
        // during a flip do nothing.
        if ( this.mIsHideCard == false || _isTurnTrigger == true || this._isMoveTrigger == true)
            return;

        this._isTurnTrigger = true;
        this._isMoveTrigger = true;

        this.defaultPosition = this.transform.localPosition;
        this.movePosition = new Vector3( this.transform.localPosition.x, this.transform.localPosition.y + 0.1f, this.transform.localPosition.z );
        this.moveBackPosition = this.transform.localPosition;
    }

    //カードの表裏フラグ取得
    public bool IsHideCard()
    {
        return this.mIsHideCard;
    }

    //カードの表裏フラグ設定
    public void SetHideCard( bool aFlag )
    {

        // Looked up again here in case this is called before Start has cached the child.
        if ( this._cardBuf == null )
        {
            this._cardBuf = base.gameObject.transform.FindChild( "Buf" ).gameObject;
        }

        if ( aFlag )
        {
            this.mIsHideCard = true;
            //裏向きならバフのカードは非表示
            this._cardBuf.SetActive(false);
        }
        else
        {
            this.mIsHideCard = false;
            //表向きならバフのカードは表示
            this._cardBuf.SetActive(true);
        }
    }


    public void SetUIShow( bool aFlag)
    {
        if ( this._cardUI == null )
        {
            this._cardUI = base.gameObject.transform.FindChild( "Card_UI" ).gameObject;
        }

        if ( aFlag )
        {
            this._cardUI.SetActive( true );
        }
        else
        {
            this._cardUI.SetActive( false );
        }
    }
}
