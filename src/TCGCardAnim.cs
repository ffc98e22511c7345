/*
 * Plays a battle card character's idle, attack and hit motions, and times the attack to the card
 * flips. If the "Char" child has no Animation or fewer than three clips, timers stand in for clip
 * lengths. PlayAttack flips the enemy card and/or this card through TCGCardTurn and sets delay
 * flags. Update fires "attack01" and TCGManager's target effect once the needed cards are face up.
 * Update then returns to idle when a one-shot clip ends; in fallback mode it clears the playing
 * flag after mIdleTime or mHitTime.
 */
using UnityEngine;

public class TCGCardAnim : MonoBehaviour
{
	public enum eCardAnimState
	{
		IDLE,
		ATTACK,
		HIT,
	}
	
	Animation mAnimation;
	private TCGCardTurn mEnemyCardTurn;			// 相手側カードのアニメーション 
	private TCGCardTurn mPlayCardTurn;			//自分のカードのアニメーション
	private bool mIsAnimDelay = false;			// アニメーションタイミング用
	private bool mIsHitDelay = false;			// アニメーションタイミング用
	private bool mIsPlayAnim = false;
	
	private string mAnimName = string.Empty;
	/// <summary>
	/// False means fallback mode: no clip is ever played, and only mIsPlayAnim and the timers are
	/// kept.
	/// </summary>
	private bool mIsAnimationExists = true;
	
	private float mCurrentTime = 0.0f;

	private float mIdleTime = 1.0f;				//キャラの攻撃モーションのあと待機する時間
	private float mHitTime = 1.0f;				//キャラのヒットモーションのあと待機する時間
	
	// Use this for initialization
    void Start()
    {
        this.mAnimation = base.transform.FindChild( "Char" ).GetComponent<Animation>();
        if( this.mAnimation == null )
        {
            mIsAnimationExists = false;
        }
        else if( this.mAnimation.GetClipCount() < 3 )
        {
            mIsAnimationExists = false;
        }

        //自分のカードが裏向きかどうか
        this.mPlayCardTurn = base.transform.GetComponent<TCGCardTurn>();

		// PlayIdle also sets mIsPlayAnim, and Update clears that flag only for attack01 and hit01,
		// so IsPlayAnim stays true while idling.
		PlayIdle();
	}
	
	// Update is called once per frame
	void Update()
	{
		if( SingletonMonoBehaviour<TCGManager>.Instance == null )
		{
			return;
		}

		// mEnemyCardTurn is assigned only in PlayAttack, which is the only place either delay flag
		// is set. Cases: if only this card was face down, the attack waits for it. If only the
		// enemy was, the else-if branch waits for the enemy. If both were, this branch waits for
		// both to be face up.
		if( this.mIsAnimDelay == true )
		{
			if (this.mPlayCardTurn.IsHideCard() == false && ( this.mIsHitDelay == false || this.mEnemyCardTurn.IsHideCard() == false ))
			{
				this.mIsAnimDelay = false;
				this.mIsHitDelay = false;
				PlayAnim( "attack01", false );
				SingletonMonoBehaviour<TCGManager>.Instance.PlayTargetFX( SingletonMonoBehaviour<TCGManager>.Instance.mTargetPlayCard, SingletonMonoBehaviour<TCGManager>.Instance.mTargetPlayCard.texture, SingletonMonoBehaviour<TCGManager>.Instance.mTargetEnemyCard.texture );
			}
			
		}
		else if ( this.mIsHitDelay == true )
		{
			if (this.mEnemyCardTurn.IsHideCard() == false)
			{
				this.mIsHitDelay = false;
				PlayAnim( "attack01", false );
				SingletonMonoBehaviour<TCGManager>.Instance.PlayTargetFX( SingletonMonoBehaviour<TCGManager>.Instance.mTargetPlayCard, SingletonMonoBehaviour<TCGManager>.Instance.mTargetPlayCard.texture, SingletonMonoBehaviour<TCGManager>.Instance.mTargetEnemyCard.texture );
			}
		}
		
		
		if( this.mIsAnimationExists == true )
		{
		    // Only a one-shot clip that has stopped ends here. The looping idle clip never
		    // matches. Attack returns to idle only once both TCGManager targets exist; hit returns
		    // unconditionally.
		    if( this.mIsPlayAnim == true && this.mAnimation.wrapMode == WrapMode.Once && ( this.mAnimation.IsPlaying( this.mAnimName ) == false ) )
		    {
				if( this.mAnimName == "attack01" )
				{
					if( SingletonMonoBehaviour<TCGManager>.Instance.mTargetPlayCard != null )
					{
						if( SingletonMonoBehaviour<TCGManager>.Instance.mTargetEnemyCard != null )
						{
							this.mIsPlayAnim = false;
							PlayIdle();
						}
					}
		    	}
				else if( this.mAnimName == "hit01" )
				{
					this.mIsPlayAnim = false;
					PlayIdle();
				}
		    }
		}
		else
		{
			//ポリゴンしかないやつ用
			
			if( this.mIsPlayAnim == true )
			{
				if( SingletonMonoBehaviour<TCGManager>.Instance.mTargetPlayCard != null )
				{
					if( SingletonMonoBehaviour<TCGManager>.Instance.mTargetEnemyCard != null )
					{
						
						if( this.mAnimName == "attack01" )
						{
							// The timer advances only while both targets exist. With the 1 second
							// default, the flag clears on the first frame at or past 1 second. No
							// idle call follows in this mode.
							this.mCurrentTime += Time.deltaTime;
							if( this.mCurrentTime >= this.mIdleTime )
							{
								this.mCurrentTime = 0.0f;
								this.mIsPlayAnim = false;
							}
						}
						else if( this.mAnimName == "hit01" )
						{
							this.mCurrentTime += Time.deltaTime;
							if( this.mCurrentTime >= this.mHitTime )
							{
								this.mCurrentTime = 0.0f;
								this.mIsPlayAnim = false;
							}
						}
					}
				}
			}
		}
	}
	
	public void PlayAnim( string aName, bool aLoop )
	{
		this.mCurrentTime = 0.0f;
		// Reset before the clip check, so fallback timing and IsPlayAnim work even without an
		// Animation.
		this.mIsPlayAnim = true;
		this.mAnimName = aName;
		if( this.mIsAnimationExists == true )
		{
	        this.mAnimation.wrapMode = ( true == aLoop ) ? WrapMode.Loop : WrapMode.Once;
			this.mAnimation.Play( aName );
		}
	}
	
	public void PlayIdle()
	{
		PlayAnim( "idle01", true );
	}
	
	public void PlayAttack( BattleCard card )
	{
		
		// Read from the current TCGManager target at call time, so that target must be set before
		// PlayAttack is called.
		this.mEnemyCardTurn = SingletonMonoBehaviour<TCGManager>.Instance.mTargetEnemyCard.texture.transform.GetComponent<TCGCardTurn>();
		
		// 相手のカードがめくれていない時 
		if (this.mEnemyCardTurn.IsHideCard() == true) {
			this.mIsHitDelay = true;
			this.mEnemyCardTurn.SetEnemyCardTurn();
		
			//自分カードがめくれていないとき
			if (this.mPlayCardTurn.IsHideCard() == true) {
				this.mIsAnimDelay = true;
				this.mPlayCardTurn.SetEnemyCardTurn();
			}
		} else {
			this.mIsAnimDelay = true;
			
			//自分カードがめくれていないとき
			if (this.mPlayCardTurn.IsHideCard() == true) {
				this.mPlayCardTurn.SetEnemyCardTurn();
			}
		}

		// The shoot sound plays now, not when a delayed attack motion later starts in Update.
		if( DontDestroy<SoundFXManager>.Instance != null )
		{
			DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( card.GetCardData().shoot_sound_id );
		}
	}

	public void PlayHit( BattleCard attacker, BattleCard receiver, bool isDead )
	{
		// The hit motion plays only when isDead is true, but the attacker's hit sound plays in
		// both cases.
		if( isDead == true )
		{
			PlayAnim( "hit01", false );
		}
		
		if( DontDestroy<SoundFXManager>.Instance != null )
		{
			DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( attacker.GetCardData().hit_sound_id );
		}
	}
	
	public bool IsPlayAnimation( string aName )
	{
		bool ret = false;
		if( this.mIsAnimationExists == true )
		{
			if( this.mAnimation.IsPlaying( aName ) == true )
			{
				ret = true;
			}
		}
		else
		{
			ret = false;
		}

		return ret;
	}

	public bool IsPlayAnim()
	{
		return this.mIsPlayAnim;	
	}
}
