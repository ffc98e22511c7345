/*
 * Moves a card object from a start pose to a target pose with an easeInOutQuad curve, after an
 * optional delay. One of the two setup calls sets the start and target, the table state the move
 * belongs to, and whether rotation also eases. Update waits startTime seconds, then advances a
 * 0-to-1 progress at moveSpeed per second and snaps to the target at 1. On arrival it may play a
 * sound or add a BoxCollider and switch TCGManager to its card detail state. IsMovingEnd lets the
 * table logic poll for a finished move of a given state.
 */
using UnityEngine;

public class TCGCardFly : MonoBehaviour {

	//方々に飛ばすためのTransform
	private Transform createPosition;
	private Transform movePosition;

	private Vector3 createPos;				//生成位置
	private Vector3 createRotation;			//生成位置の角度
	private Vector3 movePos;				//移動先位置
	private Vector3 moveRotation;			//移動先位置の角度
	private float moveSpeed;				//移動にかかる速度
	private float preTime;					//移動開始までの経過時間
	private float startTime;				//移動開始までの待ち時間

	private bool _AnimFlag = false;					//移動開始

	private float tableChangeTime = 0f;
	
	private TCGTableManager.eTableState tableState = TCGTableManager.eTableState.NONE;

	private bool _isRotation = false;		//角度も動かすかどうか
	private bool _isAddCollider = false;	//移動後に詳細表示用のコライダーを付けるかどうか

	//位置と角度をTransformから取得するやつ
	public void SetFXTransform(Transform aCreate, Transform aMove, float aMoveSpeed, float aStartTime, TCGTableManager.eTableState aState, bool isRotation, bool isAddCollider)
	{
		createPosition	= aCreate;
		movePosition	= aMove;

		// Positions and angles are read once here, so moving either Transform afterwards does not
		// change this flight. The Transforms are kept only for the null checks.
		createPos		= createPosition.position;
		createRotation	= createPosition.eulerAngles;
		movePos			= movePosition.position;
		moveRotation	= movePosition.eulerAngles;

		moveSpeed		= aMoveSpeed;
		preTime			= 0.0f;
		startTime		= aStartTime;
		tableChangeTime	= 0.0f;

		_AnimFlag		= true;

		tableState		= aState;

		_isRotation		= isRotation;

		_isAddCollider	= isAddCollider;
	}

	//位置と角度を直接指定するやつ
	public void SetFX( Transform aCreate, Transform aMove, Vector3 cPos, Vector3 cRotation, Vector3 mPos, Vector3 mRotation, float aMoveSpeed, float aStartTime, TCGTableManager.eTableState aState, bool isRotation )
	{
		createPosition	= aCreate;
		movePosition	= aMove;

		createPos		= cPos;
		createRotation	= cRotation;
		movePos			= mPos;
		moveRotation	= mRotation;

		moveSpeed		= aMoveSpeed;
		preTime			= 0.0f;
		startTime		= aStartTime;
		tableChangeTime	= 0.0f;
		
		_AnimFlag		= true;

		tableState		= aState;

		_isRotation		= isRotation;
	}

	public bool IsMovingEnd( TCGTableManager.eTableState aState )
	{
		// True only when the last setup used this state, the move has finished and both Transforms
		// still exist. A finished move for another state returns false.
		if( tableState == aState )
		{
			if( _AnimFlag == false )
			{
				if( createPosition != null )
				{
					if( movePosition != null )
					{
						return true;
					}
				}
			}
		}

		return false;
	}

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update ()
	{
		//移動
		if (this._AnimFlag == true) {
			if( createPosition != null )
			{
				if( movePosition != null )
				{
					// The test uses <=, so even with startTime 0 the first active frame only adds
					// to preTime and the motion starts a frame later.
					if (this.preTime <= this.startTime) {
						this.preTime += Time.deltaTime;
					} else {
						// Progress grows by moveSpeed per second, so the flight lasts about
						// 1/moveSpeed seconds; for example, moveSpeed 2 takes 0.5 s.
						this.tableChangeTime += Time.deltaTime * this.moveSpeed;
						
						this.transform.position = EaseCurve.EasingFunction (this.createPos, this.movePos, this.tableChangeTime, EaseCurve.EaseType.easeInOutQuad);
						
						if (this._isRotation == true) {
							this.transform.eulerAngles = EaseCurve.EasingFunction (createRotation, moveRotation, this.tableChangeTime, EaseCurve.EaseType.easeInOutQuad);
						}

						// The last frame can overshoot 1, so position and rotation are snapped to
						// the exact target.
						if (this.tableChangeTime >= 1.0f) {
							this._AnimFlag = false;
							
							this.transform.position = movePos;
							
							if (this._isRotation == true) {
								this.transform.eulerAngles = moveRotation;
							}

							//箱用
							if (this.tableState == TCGTableManager.eTableState.FLY_CARD_TO_DEC_N_DEC_DOWN) {
								DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID (10004u);
							}

							//詳細表示用
							if( _isAddCollider == true )
							{
								// The collider is added only while TCGManager reports a drag in
								// progress, and each finished move with the flag set adds another
								// one.
								if( SingletonMonoBehaviour<TCGManager>.Instance.IsDrag == true )
								{
									BoxCollider dummy = gameObject.AddComponent<BoxCollider>();
									dummy.size = new Vector3( 0.3f, 0.6f, 0.01f );
									SingletonMonoBehaviour<TCGManager>.Instance.SetPlayingState( TCGManager.ePlayingState.DETAIL_CARD_INFO );
								}
							}
						}
					}
				}
			}
		}
	}

	public bool IsMoveCard()
	{
		return _AnimFlag;
	}
}
