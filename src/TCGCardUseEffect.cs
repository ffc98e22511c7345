/*
 * Shows or hides a highlight object on one of the player's battle cards, according to whether the
 * card can be used right now. SetUseBattleCard supplies both objects, and Update re-checks every
 * frame.
 */
using UnityEngine;

public class TCGCardUseEffect : MonoBehaviour {

	BattleCard mEffectObjCard;
	
	GameObject _effectObj;
	
	// Use this for initialization
	void Awake()
	{
		
	}

	void Start () {
	
	}

	// Update is called once per frame
	void Update ()
	{
	    if( _effectObj != null && mEffectObjCard != null )
		{
			//コスト,カードの種類チェック
			if(	SingletonMonoBehaviour<TCGManager>.Instance.GetState() == TCGManager.eState.PLAY &&
				SingletonMonoBehaviour<TCGManager>.Instance.PlayState == TCGManager.ePlayState.PLAYER_TURN &&
				mEffectObjCard.IsPlayer() )
			{
				//コスト以下で、使用できる状態のとき
				if( mEffectObjCard.GetCost() <= SingletonMonoBehaviour<TCGDeckManager>.Instance.mPlayerState.mCurrCost 
					&& mEffectObjCard.IsNotUsed() == false 
					&& mEffectObjCard.bIsRepulsed == false )
				{
					//攻撃カード
					if( Util.ByteToBool(mEffectObjCard.GetTypeData().is_attack) == true || 
					//回復カード
					   Util.ByteToBool(mEffectObjCard.GetTypeData().is_heal) == true ||
					//防御カード
					   mEffectObjCard.IsHaveDefenseSkill() == true )
					{
						if( _effectObj.activeSelf == false )
						{
							_effectObj.SetActive( true );
						}
					}
					else
					{
						if( _effectObj.activeSelf == true )
						{
							_effectObj.SetActive( false );
						}
					}
				}
				else
				{
					if( _effectObj.activeSelf == true )
					{
						_effectObj.SetActive( false );
					}
				}
			}
		}
	}
	
	
	//対象のカードと光るエフェクトをセットする
	public void SetUseBattleCard( GameObject aEffectObj, BattleCard outData )
	{
		_effectObj = aEffectObj;
		mEffectObjCard = outData;
	}
}
