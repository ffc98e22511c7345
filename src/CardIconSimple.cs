/*
 * Shows a card as a UI icon like CardIcon, but draws a whole-body texture instead of instantiating
 * a 3D model, and adds a new-card marker. SetCardInfo caches the children on first use, assigns
 * the texture through SetChar and sets the covers. Update then calls SetUI every frame, which
 * refreshes the labels and turns NewMark on or off from NewCardCheck. The marker is hidden
 * whenever the card is null or the inactive cover is showing.
 */
using UnityEngine;

public class CardIconSimple : MonoBehaviour
{
    /// <summary>
    /// Passing IsActive_ false hides the card UI and shows the inactive cover.
    /// </summary>
    public void SetCardInfo(Card Card_, bool IsActive_, bool IsShowNewMark_ = true)
    {
        // The first call fills the cached child references that SetChar and SetUI use.
        if (Initialized == false)
        {
            FindChild();
        }

        // An inactive card hides the card face, shows the inactive cover and builds no texture.
        // SetUI is not called here; Update fills the labels and hides NewMark on the next frame.
        if (IsActive_ == false)
        {
            this.Card_ = Card_;
            SetChar(null, IsActive_);
            CardUI.SetActive(IsActive_);
            InactiveCover.SetActive(IsActive_ == false);
            DeckMark.SetActive(IsActive_);
            // BlackCover visibility comes from IsShowNewMark_. The NewMark object itself is driven
            // separately by SetUI.
            BlackCover.SetActive(IsShowNewMark_);
            return;
        }

        this.Card_ = Card_;

        SetChar(Card_, IsActive_);

        if (IsActive_)
            SetUI(Card_);

        CardUI.SetActive(IsActive_);
        InactiveCover.SetActive(IsActive_ == false);
        DeckMark.SetActive(IsActive_);
        BlackCover.SetActive(IsShowNewMark_);
    }

    /// <summary>
    /// Same lookups as CardIcon, plus the whole-body texture and the NewMark child. Initialized is
    /// set last so repeated calls return at once.
    /// </summary>
    void FindChild()
    {
        if (Initialized)
            return;

        _Background = Util.FindChildObject(this.gameObject, "Background").GetComponent<UISprite>();
        _EffectBG = Util.FindChildObject(this.gameObject, "Rare").GetComponent<UISprite>();
        _NameLabel = Util.FindChildObject(this.gameObject, "Name").GetComponent<UILabel>();
        _RankSprite = Util.FindChildObject(this.gameObject, "Rank").GetComponent<UISprite>();
        _TypeSprite = Util.FindChildObject(this.gameObject, "Sprite_Type").GetComponent<UISprite>();
        _CostLabel = Util.FindChildObject(this.gameObject, "Label_Cost").GetComponent<UILabel>();
        _ValueSprite = Util.FindChildObject(this.gameObject, "Sprite_Value").GetComponent<UISprite>();
        _ValueLabel = Util.FindChildObject(this.gameObject, "Label_Value").GetComponent<UILabel>();
        _HPLabel = Util.FindChildObject(this.gameObject, "Label_HP").GetComponent<UILabel>();
        InactiveCover = Util.FindChildObject(this.gameObject, "InactiveCover");
        DeckMark = Util.FindChildObject(this.gameObject, "Deck");
        BlackCover = Util.FindChildObject(this.gameObject, "BlackCover");
        CardUI = Util.FindChildObject(this.gameObject, "Card_UI");
        _LeaderFXObject = Util.FindChildObject(this.gameObject, "Type_LeaderFx");
        CharObject = Util.FindChildObject(this.gameObject, "Char");
        _WholeBody = Util.FindChildObject(this.gameObject, "Texture_Wholebody").GetComponent<UITexture>();
        NewMark = Util.FindChildObject(this.gameObject, "NewMark");
        Initialized = true;
    }

    /// <summary>
    /// Removes a "Model" child under Char if one exists. For an active card it resets Char's scale
    /// to one and assigns the whole-body texture. A null or inactive card leaves the current
    /// texture in place.
    /// </summary>
    void SetChar(Card Card_, bool IsActive_)
    {
        GameObject CharModel = Util.FindChildObject(CharObject, "Model");
        if (CharModel != null) DestroyImmediate(CharModel);
        if (Card_ == null) return;

        if (IsActive_)
        {
            CharObject.transform.localScale = Vector3.one;

            // The texture is named by card_prefab; when the load returns null, "test_c" from the
            // same folder is used.
            Texture WholeBodyTex = AssetBundles.Data.Load("Art_Wholebody_JR/" + Card_.GetCardData().card_prefab) as Texture;
            if (WholeBodyTex == null) WholeBodyTex = AssetBundles.Data.Load("Art_Wholebody_JR/" + "test_c") as Texture;
            _WholeBody.mainTexture = WholeBodyTex;
        }
    }

    /// <summary>
    /// Re-runs SetUI every frame, so the new mark and the labels track the stored card.
    /// </summary>
    public void Update()
    {
        SetUI(Card_);
    }

    void SetUI(Card Card_)
    {
        // NewMark is null-checked because Update can reach here before FindChild has run.
        if (Card_ == null)
        {
            if (NewMark != null)
            {
                NewMark.SetActive(false);
            }
            return;
        }


        // The mark is looked up by the card's UID.
        if (NewCardCheck.Instance.IsNewCard(Card_.UID) == true)
        {
            // The mark may be set here and cleared below within the same call, so an inactive icon
            // never shows it once the frame ends.
            NewMark.SetActive(true);
        }
        else
        {
            NewMark.SetActive(false);
        }

        // Inactive 에 대해서는 NewMark를 비-활성화
        if (InactiveCover.activeSelf)
        	NewMark.SetActive(false);



        // Same grade-to-background rule as the full icon: S, SS and SSS all use "card_bg_s", and a
        // grade that is not listed clears the sprite.
        string BGKey = null;
        Common.EGradeType GradeType = (Common.EGradeType)(Card_.GetGrade());
        switch (GradeType)
        {
            case Common.EGradeType.D: BGKey = "card_bg_d"; break;
            case Common.EGradeType.C: BGKey = "card_bg_c"; break;
            case Common.EGradeType.B: BGKey = "card_bg_b"; break;
            case Common.EGradeType.A: BGKey = "card_bg_a"; break;
            case Common.EGradeType.S: BGKey = "card_bg_s"; break;
            case Common.EGradeType.SS: BGKey = "card_bg_s"; break;
            case Common.EGradeType.SSS: BGKey = "card_bg_s"; break;
        }
        _Background.spriteName = BGKey;

        // Common or a rarity that is not listed clears the rarity sprite; Un_Common, Rare and
        // Event each have their own background.
        string EffectBGKey = null;
        Common.ECardRarityType RareTyep = (Common.ECardRarityType)(Card_.GetRareType());
        switch (RareTyep)
        {
            case Common.ECardRarityType.Common: break;
            case Common.ECardRarityType.Un_Common: EffectBGKey = "card_bg_uncommon"; break;
            case Common.ECardRarityType.Rare: EffectBGKey = "card_bg_rare"; break;
            case Common.ECardRarityType.Event: EffectBGKey = "card_bg_event"; break;
        }
        _EffectBG.spriteName = EffectBGKey;

        _NameLabel.text = DesignText.Instance.GetText(Card_.GetCardData().name);

        // For example, grade SS gives "Card_Rank_SS".
        string RankKey = Util.StringFormat("Card_Rank_{0}", GradeType.ToString());
        _RankSprite.spriteName = RankKey;
        _TypeSprite.spriteName = Card_.GetTypeData().icon;

        // The leader effect object follows the type's is_leader byte.
        design.tbl_card_type _TypeData = Card_.GetTypeData();

        // 리더카인경우에는 특수 이펙트를 쓰자.

        if (Util.ByteToBool(_TypeData.is_leader))
        {
            _LeaderFXObject.SetActive(true);
        }
        else
        {
            _LeaderFXObject.SetActive(false);
        }


        _CostLabel.text = Card_.GetCost().ToString();

        // The value icon switches between heal and attack on the type's is_heal byte.
        if (Util.ByteToBool(Card_.GetTypeData().is_heal))
        {
            _ValueSprite.spriteName = "Card_Icon_Heal";
        }
        else
        {
            _ValueSprite.spriteName = "Card_Icon_Attack";
        }

        _ValueLabel.text = Card_.GetValue().ToString();
        _HPLabel.text = Card_.GetHP().ToString();
    }

    /// <summary>
    /// These references are cached by FindChild.
    /// </summary>
    UISprite _Background;
    UISprite _EffectBG;
    UILabel _NameLabel;
    UISprite _RankSprite;
    UISprite _TypeSprite;
    UILabel _CostLabel;
    UISprite _ValueSprite;
    UILabel _ValueLabel;
    UILabel _HPLabel;
    GameObject InactiveCover;
    GameObject DeckMark;
    GameObject BlackCover;
    GameObject CardUI;
    GameObject _LeaderFXObject;
    GameObject CharObject;
    UITexture _WholeBody;
    GameObject NewMark;
    bool Initialized = false;

    /// <summary>
    /// Read every frame by Update, and by CardSimpleDeckIndex to pick the deck number.
    /// </summary>
    public Card Card_;
    public CardBlackCover CardBlackCover_;
}
