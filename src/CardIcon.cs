/*
 * Shows one card as a UI icon with a 3D character model placed inside it. SetCardInfo first caches
 * the named child objects through FindChild. It then rebuilds the model through SetChar, fills
 * sprites and labels through SetUI, and sets which covers are visible. Update calls SetUI every
 * frame with the stored Card_, so cost, value and HP labels follow changes to the card without
 * another SetCardInfo call. SetChar and SetUI rely on the references FindChild caches, so the
 * first SetCardInfo call is what makes them usable. SetUI does nothing while Card_ is null.
 */
using UnityEngine;

public class CardIcon : MonoBehaviour {

    /// <summary>
    /// Passing IsActive_ false clears the model, hides the card UI and shows the inactive cover.
    /// </summary>
    public void SetCardInfo(Card Card_, bool IsActive_, bool IsShowHaveMark_ = true)
    {
        // Child lookup happens on the first call only; FindChild also guards itself with the same
        // flag.
        if (Initialized == false)
        {
            FindChild();
        }

        // For an inactive card, null is passed to SetChar, which destroys any old model and builds
        // none. The card face is hidden and the inactive cover shown. In both paths BlackCover
        // follows IsShowHaveMark_.
        if (IsActive_ == false)
        {
            // The card is stored even when inactive, and SetUI only checks for null. So Update
            // still writes this card's data into the hidden labels every frame.
            this.Card_ = Card_;
            SetChar(null, IsActive_);
            CardUI.SetActive(IsActive_);
            InactiveCover.SetActive(IsActive_ == false);
            DeckMark.SetActive(IsActive_);
            BlackCover.SetActive(IsShowHaveMark_);
            return;
        }

        this.Card_ = Card_;

        // SetChar destroys the previous "Model" child before building a new one, so repeated calls
        // leave only one model.
        SetChar(Card_, IsActive_);

        if (IsActive_)
            SetUI(Card_);

        CardUI.SetActive(IsActive_);
        InactiveCover.SetActive(IsActive_ == false);
        DeckMark.SetActive(IsActive_);
        BlackCover.SetActive(IsShowHaveMark_);
    }

    /// <summary>
    /// Looks up every named child once and sets Initialized last, so a later call returns at once.
    /// These names must match the icon's hierarchy.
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
        CharObject = Util.FindChildObject(this.gameObject, "Char");
        _LeaderFXObject = Util.FindChildObject(this.gameObject, "Type_LeaderFx");
        Initialized = true;
    }

    /// <summary>
    /// Removes the model left by a previous call, found by its "Model" name. For an active card it
    /// loads the prefab named by card_prefab from the TCG character folder. If that load returns
    /// null, it falls back to the "_test_c" prefab.
    /// </summary>
    void SetChar(Card Card_, bool IsActive_)
    {
        GameObject CharModel = Util.FindChildObject(CharObject, "Model");
        if (CharModel != null) DestroyImmediate(CharModel);
        if (Card_ == null) return;

        if (IsActive_)
        {
            // The scale is reset to one while the model is attached and placed, and raised to 1.4
            // only at the end. Placement therefore happens at unit scale.
            CharObject.transform.localScale = Vector3.one;
            GameObject ModelPrefab = AssetBundles.Data.Load("Art_GameChar_JR/TCG/" + Card_.GetCardData().card_prefab) as GameObject;

            if (ModelPrefab == null)
            {
                CharModel = Instantiate(AssetBundles.Data.Load("Art_GameChar_JR/TCG/" + "_test_c") as GameObject) as GameObject;
            }
            else
            {
                CharModel = Instantiate(ModelPrefab) as GameObject;
            }

            CharModel.transform.parent = CharObject.transform;
            // The "Model" name is what the next SetChar call searches for in order to destroy this
            // instance.
            CharModel.name = "Model";
            // The local y copies the world y of the model's "center_dummy" child, read after
            // parenting. x is 0 and z is fixed at -0.5.
            CharModel.transform.localPosition = new Vector3(0, CharModel.transform.FindChild("center_dummy").transform.position.y, -0.5f);
            CharModel.transform.eulerAngles = new Vector3(90f, 180f, 0f);
            // The shader and the layer of every child are switched so the model draws on the "UI"
            // layer with the icon. The shader refresh comes after the change.
            Util.ChangeShader(CharModel, "Unlit/Transparent Cutout");
            Util.ChangeLayersRecursively(CharModel.transform, "UI");
            Util.RefreshShader(CharModel);
            CharObject.transform.localScale = Vector3.one * 1.4f;
        }

    }

    /// <summary>
    /// Refreshes the labels every frame from the stored card.
    /// </summary>
    public void Update()
    {
        SetUI(Card_);
    }

    void SetUI(Card Card_)
    {
        if (Card_ == null)
            return;

        string BGKey = null;
        Common.EGradeType GradeType = (Common.EGradeType)(Card_.GetGrade());
        // Grade picks the background sprite, and S, SS and SSS share "card_bg_s". A grade that is
        // not listed leaves BGKey null, which clears the sprite name.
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

        string EffectBGKey = null;
        Common.ECardRarityType RareTyep = (Common.ECardRarityType)(Card_.GetRareType());
        // Common rarity, or any rarity not listed, leaves EffectBGKey null and so clears the
        // rarity sprite. For example, Rare gives "card_bg_rare".
        switch (RareTyep)
        {
            case Common.ECardRarityType.Common: break;
            case Common.ECardRarityType.Un_Common: EffectBGKey = "card_bg_uncommon"; break;
            case Common.ECardRarityType.Rare: EffectBGKey = "card_bg_rare"; break;
            case Common.ECardRarityType.Event: EffectBGKey = "card_bg_event"; break;
        }
        _EffectBG.spriteName = EffectBGKey;

        _NameLabel.text = DesignText.Instance.GetText(Card_.GetCardData().name);

        // The enum member's name becomes the key; for example, grade A gives "Card_Rank_A".
        string RankKey = Util.StringFormat("Card_Rank_{0}", GradeType.ToString());
        _RankSprite.spriteName = RankKey;
        _TypeSprite.spriteName = Card_.GetTypeData().icon;

        // The type's is_leader byte, read through Util.ByteToBool, switches the leader effect
        // object on or off.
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

        // Heal types show the heal icon and all others show the attack icon. The value label shows
        // the same GetValue number either way.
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
    /// These references are filled once by FindChild and reused by every SetUI call.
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
    GameObject CharObject;
    GameObject _LeaderFXObject;
    bool Initialized = false;

    /// <summary>
    /// Set by SetCardInfo and read by Update every frame. Data exposes the same card through a
    /// getter.
    /// </summary>
    public Card Card_;
    public Card Data { get { return Card_; } }
    public CardBlackCover CardBlackCover_;
}
