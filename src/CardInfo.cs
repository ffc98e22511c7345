/*
 * Builds or rebuilds a 3D card under a child named "Card". The parts are a base mesh with a
 * material chosen from grade and rarity, a character model, and the Card_UI panel filled with
 * stats. When a BattleCard is given, it also adds buff effects, alpha and target overlays, an
 * availability effect and several behaviour components. On a rebuild it reuses the existing "Card"
 * child and destroys the parts it created last time, tracked in fields. Card_UI is kept, not
 * destroyed, and is found again. Without a battle card every value comes from Card_. With one, the
 * material and UI come from BattleCard_, while the model's prefab still comes from Card_.
 */
using UnityEngine;

public class CardInfo : MonoBehaviour
{
    /// <summary>
    /// Returns the "Card" child. Card_ must not be null in either branch, because the model's
    /// prefab name always comes from it.
    /// </summary>
    public GameObject SetCardInfo(BattleCard BattleCard_, Card Card_)
    {
        // True means an existing "Card" child is being rebuilt rather than created.
        bool isChangeCardInfo = true;

        GameObject Obj = Util.FindChildObject(this.gameObject, "Card");
        if (Obj == null)
        {
            isChangeCardInfo = false;
            // The new object starts at the scene root and is moved under this transform just
            // below.
            Obj = new GameObject();
        }

        Obj.name = "Card";
        Obj.transform.parent = transform;

        // Destroy is deferred until the end of the frame, so old and new parts coexist briefly.
        // Card_UI is not in this list; it is reused further down.
        if (isChangeCardInfo)
        {
            DestroyIfExists(_CardBase);
            DestroyIfExists(_CharModel);
            DestroyIfExists(_BuffEffectParent);
            DestroyIfExists(_CardAlpha);
            DestroyIfExists(_CardTarget);
            DestroyIfExists(_CardAvailable);
        }

        if (BattleCard_ == null)
        {
            // This branch has no battle card, so the base material takes grade and rarity from
            // Card_.
            _CardBase = Instantiate(AssetBundles.Data.Load("Art_TCG/Card/DD_card_base_prefab") as GameObject) as GameObject;
            _CardBase.GetComponent<CardChangeMaterial>().SetRareType(_CardBase.GetComponent<MeshRenderer>(), Card_.GetGrade(), Card_.GetRareType());
            _CardBase.transform.parent = Obj.transform;
            _CardBase.name = "Card_Base";
            // The z offsets separate the layers: the base is at world z 0.001, the model at world
            // z -0.002, and the UI panel at local z -0.003.
            _CardBase.transform.position = new Vector3(0f, 0f, 0.001f);
            _CardBase.transform.eulerAngles = new Vector3(0f, 0f, 0f);
            _CardBase.layer = LayerMask.NameToLayer("UI");

            // When the prefab named by card_prefab does not load, the "_test_c" prefab is used.
            GameObject ModelPrefab = AssetBundles.Data.Load("Art_GameChar_JR/TCG/" + Card_.GetCardData().card_prefab) as GameObject;
            if (ModelPrefab == null)
            {
                _CharModel = Instantiate(AssetBundles.Data.Load("Art_GameChar_JR/TCG/" + "_test_c") as GameObject) as GameObject;
            }
            else
            {
                _CharModel = Instantiate(ModelPrefab) as GameObject;
            }

            _CharModel.transform.parent = Obj.transform;
            _CharModel.name = "Char";
            _CharModel.transform.position = new Vector3(0, _CharModel.transform.FindChild("center_dummy").transform.position.y, -0.002f);
            _CharModel.transform.eulerAngles = new Vector3(90f, 180f, 0f);
            Util.ChangeShader(_CharModel, "Unlit/Transparent Cutout");
            Util.ChangeLayersRecursively(_CharModel.transform, "UI");
            Util.RefreshShader(_CharModel);

            // On a rebuild the kept panel is found by name; otherwise a fresh one is loaded from
            // Resources.
            if (isChangeCardInfo)
            {
                _CardUI = Util.FindChildObject(Obj, "Card_UI");
            }
            else
            {
                _CardUI = Instantiate(UnityEngine.Resources.Load("UI/Prefabs/TCG/Card_UI") as GameObject) as GameObject;
            }

            // Filled before it is reparented; SetCardUI only needs the panel's own children.
            SetCardUI(Card_);
            _CardUI.transform.parent = Obj.transform;
            _CardUI.transform.name = "Card_UI";
            _CardUI.transform.localPosition = new Vector3(0, 0, -0.003f);
            _CardUI.transform.eulerAngles = new Vector3(0f, 0f, 0f);
            _CardUI.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.Automatic;
            Util.ChangeLayersRecursively(_CardUI.transform, "UI");


            // Added only if missing, so a rebuilt card does not gain a second TCGCardAnim.
            AddComponentOnce<TCGCardAnim>(Obj);
        }
        else
        {
            _CardBase = Instantiate(AssetBundles.Data.Load("Art_TCG/Card/DD_card_base_prefab") as GameObject) as GameObject;
            // The material takes grade and rarity_type from the battle card's data, not from
            // Card_.
            _CardBase.GetComponent<CardChangeMaterial>().SetRareType(_CardBase.GetComponent<MeshRenderer>(),BattleCard_.GetCardData().grade , BattleCard_.GetCardData().rarity_type);
            _CardBase.transform.parent = Obj.transform;
            _CardBase.name = "Card_Base";

            GameObject ModelPrefab = AssetBundles.Data.Load("Art_GameChar_JR/TCG/" + Card_.GetCardData().card_prefab) as GameObject;
            if (ModelPrefab == null)
            {
                _CharModel = Instantiate(AssetBundles.Data.Load("Art_GameChar_JR/TCG/" + "_test_c") as GameObject) as GameObject;
            }
            else
            {
                _CharModel = Instantiate(ModelPrefab) as GameObject;
            }

            // Position and rotation are set before parenting, so they are world values. The
            // rotation is (90,0,0), not the (90,180,0) of the other branch, and the model's layer
            // is left unchanged.
            _CharModel.transform.position = new Vector3(0, _CharModel.transform.FindChild("center_dummy").transform.position.y, 0.001f);
            _CharModel.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            _CharModel.transform.parent = Obj.transform;
            _CharModel.name = "Char";
            Util.ChangeShader(_CharModel, "Unlit/Transparent Cutout");
            Util.RefreshShader(_CharModel);

            if (isChangeCardInfo)
            {
                _CardUI = Util.FindChildObject(Obj, "Card_UI");
            }
            else
            {
                _CardUI = Instantiate(UnityEngine.Resources.Load("UI/Prefabs/TCG/Card_UI") as GameObject) as GameObject;
            }

            // The panel is filled from the battle card, then turned 180 degrees around y.
            SetBattleCardUI(BattleCard_);

            _CardUI.transform.parent = Obj.transform;
            _CardUI.transform.name = "Card_UI";			
			_CardUI.transform.eulerAngles = new Vector3(0f, 180f, 0f);

            // The panel's CardUI script also receives the battle card.
            CardUI _CardUIScriptRef = _CardUI.GetComponent<CardUI>();
            _CardUIScriptRef.SetBattleCard(BattleCard_);

            // The loop runs i = 1 to 14. It creates 14 inactive effects, "Card_fx_buff_001"
            // through "Card_fx_buff_014", because {1:000} pads to three digits. They sit under a
            // "Buf" parent that is destroyed as a whole on rebuild.
            _BuffEffectParent = TCGTableManager.Instance.CreateEmptyGameObject("Buf", Obj.transform);
            for (int i = 1; i < 15; ++i)
            {
                string effectName = string.Format("{0}{1:000}", "Card_fx_buff_", i);
                GameObject effectObj = Instantiate(AssetBundles.Data.Load("Art_Effects/Buff/" + effectName) as GameObject) as GameObject;
                effectObj.transform.parent = _BuffEffectParent.transform;
                effectObj.name = effectName;
                effectObj.SetActive(false);
            }

            _CardAlpha = Instantiate(UnityEngine.Resources.Load("UI/Prefabs/TCG/Card_Alpha") as GameObject) as GameObject;
            _CardAlpha.transform.position = new Vector3(0f, 0f, 0.002f);
            _CardAlpha.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            _CardAlpha.transform.parent = Obj.transform;
            _CardAlpha.name = "Card_Alpha";
            // The Alpha child's collider is switched on only while the TCG tutorial has not been
            // played. The overlay itself starts hidden either way.
            if (Option.Instance.m_isPlayedTutorialTCG == false)
            {
                BoxCollider collider = Util.FindChildObject(_CardAlpha, "Alpha").GetComponent<BoxCollider>();
                collider.enabled = true;
            }
            _CardAlpha.SetActive(false);

            _CardTarget = Instantiate(UnityEngine.Resources.Load("UI/Prefabs/TCG/Card_Target") as GameObject) as GameObject;
            _CardTarget.transform.position = new Vector3(0f, 0f, 0.002f);
            _CardTarget.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            _CardTarget.transform.parent = Obj.transform;
            _CardTarget.name = "Card_Target";
            _CardTarget.SetActive(false);

            _CardAvailable = Instantiate(AssetBundles.Data.Load("Art_Effects/Card_fx_Available_000") as GameObject) as GameObject;
            _CardAvailable.transform.parent = Obj.transform;
            _CardAvailable.name = "Card_fx_Available_000";

            // A reused card object keeps its existing TCGCardUseEffect.
            AddComponentOnce<TCGCardUseEffect>(this.gameObject).SetUseBattleCard(_CardAvailable , BattleCard_);
            // Deactivated after being handed to TCGCardUseEffect, so it starts hidden.
            _CardAvailable.SetActive(false);

            // Each component is added to Obj only if missing, so a rebuilt card keeps its existing
            // instances and their state.
            AddComponentOnce<TCGCardFly>(Obj);
            AddComponentOnce<TCGCardAnim>(Obj);
            AddComponentOnce<TCGCardTurn>(Obj);
            AddComponentOnce<TCGCardReady>(Obj);
            AddComponentOnce<CardEffect>(Obj);
            AddComponentOnce<TCGStatusEffect>(Obj);
        }

        // Runs after both branches. It replaces the model's local x and y with fixed offsets, so
        // only the z from the earlier placement survives.
        Vector3 CharPos = _CharModel.transform.localPosition;
        CharPos.x = -0.005f;
        CharPos.y = 0.005f;
        _CharModel.transform.localPosition = CharPos;

        return Obj;
    }

    /// <summary>
    /// Looks the children up again on every call, because _CardUI may be a different instance since
    /// the last call. It must run after _CardUI is assigned.
    /// </summary>
    void GetCardUI()
    {
        _ValueSprite = _CardUI.transform.FindChild("Value").GetComponent<UISprite>();
        _HPSprite = _CardUI.transform.FindChild("HP").GetComponent<UISprite>();

        _CostSprite = _CardUI.transform.FindChild("Cost").GetComponent<UISprite>();
        _RankSprite = _CardUI.transform.FindChild("Rank").GetComponent<UISprite>();

        _TypeSprite = _CardUI.transform.FindChild("Type").GetComponent<UISprite>();
        _TypeBackSprite = _CardUI.transform.FindChild("Type_Back").GetComponent<UISprite>();

        _LeaderFXObject = Util.FindChildObject(_CardUI, "Type_LeaderFx");

        _NameLabel = Util.FindChildObject(_CardUI, "Name").GetComponent<UILabel>();
        _ValueLabel = Util.FindChildObject(_CardUI, "Label_Value").GetComponent<UILabel>();
        _HPLabel = Util.FindChildObject(_CardUI, "Label_HP").GetComponent<UILabel>();
        _CostLabel = Util.FindChildObject(_CardUI, "Label_Cost").GetComponent<UILabel>();
    }

    public void SetCardUI(Card Card_)
    {
        GetCardUI();

        _NameLabel.text = DesignText.Instance.GetText(Card_.GetCardData().name);

        if (Util.ByteToBool(Card_.GetTypeData().is_heal))
        {
            _ValueSprite.spriteName = "Card_Icon_Heal";
        }
        else
        {
            _ValueSprite.spriteName = "Card_Icon_Attack";
        }

        _ValueLabel.text = Card_.GetValue().ToString();
        _HPSprite.spriteName = "card_icon_HP";
        _HPLabel.text = Card_.GetHP().ToString();

        _CostSprite.spriteName = "card_icon_Cost";
        _CostLabel.text = Card_.GetCost().ToString();

        // The grade byte is cast to the enum and its name used; for example, grade B gives
        // "Card_Rank_B".
        _RankSprite.spriteName = "Card_Rank_" + ((Common.EGradeType)Card_.GetCardData().grade).ToString();
        _TypeSprite.spriteName = Card_.GetTypeData().icon;
        _TypeBackSprite.spriteName = "card_icon_Type";

        // Leadership comes from IsLeader(). The effect is switched off only when it is currently
        // active.
        if (Card_.IsLeader())
        {
            _LeaderFXObject.SetActive(true);
        }
        else if (_LeaderFXObject.activeSelf)
        {
            _LeaderFXObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the panel like SetCardUI, using the battle card's data and current values. At the end
    /// it hands the panel to the battle card.
    /// </summary>
    void SetBattleCardUI(BattleCard BattleCard_)
    {
        GetCardUI();

        _NameLabel.text = DesignText.Instance.GetText(BattleCard_.GetCardData().name);

        if (Util.ByteToBool(BattleCard_.GetTypeData().is_heal))
        {
            _ValueSprite.spriteName = "Card_Icon_Heal";
        }
        else
        {
            _ValueSprite.spriteName = "Card_Icon_Attack";
        }

        _ValueLabel.text = BattleCard_.GetValue().ToString();
        _HPSprite.spriteName = "card_icon_HP";
        _HPLabel.text = BattleCard_.GetHP().ToString();

        _CostSprite.spriteName = "card_icon_Cost";
        _CostLabel.text = BattleCard_.GetCost().ToString();

        _RankSprite.spriteName = "Card_Rank_" + ((Common.EGradeType)BattleCard_.GetCardData().grade).ToString();
        _TypeSprite.spriteName = BattleCard_.GetTypeData().icon;
        _TypeBackSprite.spriteName = "card_icon_Type";

        if (BattleCard_.IsLeader())
        {
            _LeaderFXObject.SetActive(true);
        }
        else if(_LeaderFXObject.activeSelf)
        {
            _LeaderFXObject.SetActive(false);
        }

        BattleCard_.SetBattleCardUI(_CardUI);
    }
	
    /// <summary>
    /// Destroyed objects compare equal to null in Unity. So a field still pointing at a part
    /// destroyed on an earlier rebuild is skipped here.
    /// </summary>
    private void DestroyIfExists(GameObject go)
    {
        if (go != null)
        {
            Destroy(go);
        }
    }

    /// <summary>
    /// Returns the existing component of type T, or adds one if there is none, so repeated rebuilds
    /// never stack duplicates.
    /// </summary>
    private static T AddComponentOnce<T>(GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        return comp != null ? comp : go.AddComponent<T>();
    }

	void Update ()
	{
	}

    /// <summary>
    /// Finds CardBlock and the "DebugLabel" child the first time, and tries again on later calls
    /// while CardBlock is still missing. The text starts with id and level, adds one "card id :
    /// buff id : duration" line per buff, then adds attack or heal, cost and HP buff totals.
    /// </summary>
    void UpdateDebugLabel()
    {
        if(_CardBlock == null)
        {
            _CardBlock = GetComponent<CardBlock>();
            _DebugLabel = Util.FindChildObject(this.gameObject, "DebugLabel").GetComponent<UILabel>();
        }

        // Text is written only when the whole chain down to the buff list exists; otherwise the
        // label is left as it was.
        if (_CardBlock != null && _CardBlock._BattleCard != null && _CardBlock._BattleCard._TCGMode != null && _CardBlock._BattleCard._TCGMode._BuffList != null )
        {
            _DebugLabel.text = string.Empty;
            _DebugLabel.text += "ID:" + _CardBlock._BattleCard.GetCardData().id;
            _DebugLabel.text += "\nLV : " + _CardBlock._BattleCard.GetLevel();

            for (int Index = 0; Index < _CardBlock._BattleCard._TCGMode._BuffList.Count; ++Index)
            {
                _DebugLabel.text += "\n" + _CardBlock._BattleCard._TCGMode._BuffList[Index].Buf.GetCardData().id +
                                    " : " + _CardBlock._BattleCard._TCGMode._BuffList[Index].BufData.id +
                                    " : " + _CardBlock._BattleCard._TCGMode._BuffList[Index].Duration;
            }

            // Cards whose value type is ATK show the attack buff total; every other value type
            // shows the heal total.
            if (_CardBlock._BattleCard.GetCardData().card_value_type == (byte)Common.ETCGCardValueType.ATK)
            {
                _DebugLabel.text += "\n A : " + _CardBlock._BattleCard._TCGMode.GetBuffStat(Buff.eStatType.ATTACK);
            }
            else
            {
                _DebugLabel.text += "\n H : " + _CardBlock._BattleCard._TCGMode.GetBuffStat(Buff.eStatType.HEAL);
            }

            _DebugLabel.text += "\n C : " + _CardBlock._BattleCard._TCGMode.GetBuffStat(Buff.eStatType.COST);
            _DebugLabel.text += "\n HP : " + _CardBlock._BattleCard._TCGMode.GetBuffStat(Buff.eStatType.HP);
        }
    }
    
	/// <summary>
	/// These fields hold the parts made by the last SetCardInfo call; the next rebuild destroys
	/// them.
	/// </summary>
	GameObject _CardUI;
    GameObject _LeaderFXObject;
    GameObject _CardBase;
    GameObject _CharModel;
    GameObject _CardAlpha;
    GameObject _CardTarget;
    GameObject _CardAvailable;
    GameObject _BuffEffectParent;

    UISprite _ValueSprite;
    UISprite _HPSprite;
    UISprite _CostSprite;
    UISprite _RankSprite;
    UISprite _TypeSprite;
    UISprite _TypeBackSprite;

    UILabel _NameLabel;
    UILabel _ValueLabel;
    UILabel _HPLabel;
    UILabel _CostLabel;

    CardBlock _CardBlock;

    UILabel _DebugLabel;
}
