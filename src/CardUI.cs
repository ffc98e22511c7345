/*
 * Shows a battle card's value, HP and cost each frame, and drives an arrow sprite beside each
 * label plus a type icon. SetBattleCard stores the card and Update polls it. For each stat, the
 * sign of the matching buff total from mStatus picks the label's color tag and the arrow, through
 * GetTextColor and SetTextSprite. SetRevenge and EndRevenge separately toggle a child "Revenge"
 * object and play a sound effect when revenge turns on.
 */
using UnityEngine;

public class CardUI : MonoBehaviour {

    //カードのパラメータ等を表示するのに使うラベル
    private UILabel mStatusLabelValue;
    private UILabel mStatusLabelHP;
    private UILabel mStatusLabelCost;

    //カードの矢印を表示するのに使うスプライト
    private UISprite mStatusIconValue;
    private UISprite mStatusIconHP;
    private UISprite mStatusIconCost;
    private UISprite mCardTypeIcon;

    /// <summary>
    /// Arrow state chosen from the sign of a buff total: NONE clears the sprite, and PLUS and MINUS
    /// pick the two arrow sprites.
    /// </summary>
    private enum eCardUI
    {
        NONE,
        PLUS,
        MINUS,
    }

    /// <summary>
    /// Stays null until SetBattleCard is called, and Update skips all work while it is null, so the
    /// labels keep whatever text they last had.
    /// </summary>
    private BattleCard mBattleCard;         //最新カードの情報

    //報復フラグ
    private bool _isRevenge = false;
    private float _revengeTime = 0f;
    //報復演出用
    private GameObject _revengeIcon;

    /// <summary>
    /// 初期化
    /// 各ラベルの取得等
    /// </summary>
    private void Awake()
    {
        // Each child is looked up by its exact name under this object, so the prefab is expected
        // to contain every one of these names.
        mStatusIconValue = Util.FindChildObject( gameObject, "Icon_Value" ).GetComponent<UISprite>();
        mStatusIconValue.spriteName = string.Empty;

        mStatusIconHP = Util.FindChildObject( gameObject, "Icon_HP" ).GetComponent<UISprite>();
        mStatusIconHP.spriteName = string.Empty;

        mStatusIconCost = Util.FindChildObject( gameObject, "Icon_Cost" ).GetComponent<UISprite>();
        mStatusIconCost.spriteName = string.Empty;

        mCardTypeIcon = Util.FindChildObject( gameObject, "Icon_Type" ).GetComponent<UISprite>();
        mCardTypeIcon.spriteName = string.Empty;

        mStatusLabelValue = Util.FindChildObject( gameObject, "Label_Value" ).GetComponent<UILabel>();
        mStatusLabelHP = Util.FindChildObject( gameObject, "Label_HP" ).GetComponent<UILabel>();
        mStatusLabelCost = Util.FindChildObject( gameObject, "Label_Cost" ).GetComponent<UILabel>();

        //報復用
        _revengeIcon = Util.FindChildObject( gameObject, "Revenge" );
    }

    /// <summary>
    /// Awake always runs before the first OnEnable, so the sprite references are already set here.
    /// Clearing them on each enable removes arrows left over from before the object was disabled.
    /// </summary>
    void OnEnable()
    {
        //スプライトはここでクリアしないと見た目が変になるので
        mStatusIconValue.spriteName = string.Empty;
        mStatusIconHP.spriteName = string.Empty;
        mStatusIconCost.spriteName = string.Empty;
        mCardTypeIcon.spriteName = string.Empty;
    }

    public void SetBattleCard( BattleCard card )
    {
        mBattleCard = card;
    }
    
    //ラベル等の更新
    private void Update()
    {
        if( mBattleCard != null )
        {
            // The label always shows the card's own current value, while color and arrow depend
            // only on the buff sign. For example, an HP buff total of -3 with GetHP() 5 shows 5 in
            // the third color tag with the Stat_Minus arrow.
            mStatusLabelValue.text = GetTextColor( mStatusIconValue, mBattleCard.GetValue(), GetValue() );
            mStatusLabelHP.text = GetTextColor( mStatusIconHP, mBattleCard.GetHP(), GetHP() );
            mStatusLabelCost.text = GetTextColor( mStatusIconCost, mBattleCard.GetCost(), GetCost() );
            // Range has no label, so the formatted string is discarded and only the type icon's
            // arrow is updated.
            GetTextColor( mCardTypeIcon, mBattleCard.GetRange(), GetRange() );
        }
    }

    //技の種類によって値を取ってくる
    private int GetValue()
    {
        // card_value_type 0 reads the ATTACK buff and 1 reads HEAL. Any other type leaves 0, which
        // GetTextColor treats as no change: neutral color, no arrow.
        int ret = 0;
        if( mBattleCard.GetCardData().card_value_type == 0 )         //攻撃
        {
            ret = mBattleCard.mStatus.GetBuffStat( Buff.eStatType.ATTACK );
        }
        else if( mBattleCard.GetCardData().card_value_type == 1 )    //回復
        {
            ret = mBattleCard.mStatus.GetBuffStat( Buff.eStatType.HEAL );
        }

        return ret;
    }

    private int GetHP()
    {
        int ret = mBattleCard.mStatus.GetBuffStat( Buff.eStatType.HP );
        return ret;
    }

    private int GetCost()
    {
        int ret = mBattleCard.mStatus.GetBuffStat( Buff.eStatType.COST );
        return ret;
    }

    private int GetRange()
    {
        int ret = mBattleCard.mStatus.GetBuffStat( Buff.eStatType.ATTACK_RANGE );
        return ret;
    }

    /// <summary>
    /// 現在のカードの状態に合わせてラベルの色を変更
    /// </summary>
    /// <param name="status">コスト、攻撃力、体力</param>
    private string GetTextColor( UISprite mSprite, uint status, int aCheck )
    {
        string ret = string.Empty;
        // The three branches cover every int, so ret is always replaced. status is printed
        // unchanged and aCheck only selects the color tag and the arrow.
        if( aCheck == 0 )
        {
            ret = Util.StringFormat( "[FFFFFF]{0}[-]", status );
            SetTextSprite( mSprite, eCardUI.NONE );
        }
        else if( aCheck > 0 )
        {
            ret = Util.StringFormat( "[91A9DA]{0}[-]", status );
            SetTextSprite( mSprite, eCardUI.PLUS );
        }
        else if( aCheck < 0 )
        {
            ret = Util.StringFormat( "[DA91AB]{0}[-]", status );
            SetTextSprite( mSprite, eCardUI.MINUS );
        }

        return ret;
    }

    /// <summary>
    /// 数値ラベルの横にあるUISpriteの矢印を変更
    /// </summary>
    /// <param name="mSprite">ラベルの横にある矢印のUISprite</param>
    /// <param name="mState">プラス、マイナス、通常のいずれか</param>
    private void SetTextSprite( UISprite mSprite, eCardUI mState )
    {
        switch( mState )
        {
            case eCardUI.NONE:
                mSprite.spriteName = string.Empty;
                break;
            case eCardUI.PLUS:
                mSprite.spriteName = "Stat_Plus";
                break;
            case eCardUI.MINUS:
                mSprite.spriteName = "Stat_Minus";
                break;
        }
    }

    /// <summary>
    /// 報復フラグのセット
    /// バトル終了時に破棄されるのでコルーチンとかでは対応が難しい
    /// </summary>
    public void SetRevenge( bool value )
    {
        //オンが来たら
        if( value )
        {
            //成立したときにSE再生 本当はイベントとか使ったほうが綺麗だが
            DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1013u );
        }
        // The timer is reset on both on and off, so each call starts the revenge state fresh.
        _revengeTime = 0f;
        _isRevenge = value;

        // SetActive is called only when the state actually changes. The sound, though, plays on
        // every call with true, even if revenge was already on.
        if( _revengeIcon.activeSelf != value )
        {
            _revengeIcon.SetActive( value );
        }
    }

    //報復終わり
    public void EndRevenge()
    {
        // Same as SetRevenge(false): no sound, timer reset, icon hidden.
        SetRevenge( false );
    }
}
