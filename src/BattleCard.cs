/*
 * Holds one card's changing battle state. SetCard copies base stats from a Card, applies the
 * player deck's bonus stats, and clears the damage counter and turn flags. Each stat getter adds
 * the matching BuffManager stat to the stored base and clamps the result at zero; HP also
 * subtracts accumulated damage. When DecreaseHP brings a card to zero it notifies every card's
 * buffs in both decks, and for a leader it ends the battle. SetBattleCardUI and SetStatusEffect
 * wire the UI labels and effect component, and must run before SetLabel or the Status methods can
 * show anything.
 */
using UnityEngine;

//#####배틀카드는 배틀에 필요한 현재값을 가지고 있는 카드이다.
public class BattleCard
{	
    /// <summary>
    /// Static source card; every GetCardData and GetTypeData call goes through it, so SetCard must
    /// run before any stat getter.
    /// </summary>
    private Card m_Card; //원래 카드

    //행동
    private bool m_isPlayer; //배틀팩이 플레이어인지 상대인지 체크(true = 플레이어) 

    private UnityEngine.GameObject m_RootBattleCard; //배틀 카드 프리팹의 기본 골격모델
    private UnityEngine.GameObject m_ResultCardPrefab; //배틀 카드 프리팹

    CInt m_Cost;

    uint m_Level;

    //전투중 바뀌는 상태 치
    CInt m_HP;
    /// <summary>
    /// Damage taken so far, kept apart from m_HP; GetHP subtracts it, and healing only lowers it
    /// back toward zero, so HP can never rise above base plus buff.
    /// </summary>
    private CInt m_Damage;
    CInt m_Value;
    CInt m_Range;

    //trun 관련
    public bool m_isStopTurn = false; //턴의 시작 알람이 울린 카드인지 체크
    public bool m_isDoing = false; //공격할지 힐을 할지 결정 중인지 체크
    public bool m_isAttacking = false; //스킬 처리를 할지 체크

	BuffManager m_Buffs = new BuffManager();

	#region Battle UI

	UILabel m_label_Label;
	UILabel m_label_Value;
	UILabel m_label_HP;
	UILabel m_label_Cost;

	#endregion

	//스킬연출 참조 스크립트
    private TCGStatusEffect m_StatusEffect;

    //탄 카드인지
    private bool m_isShoot = false;
    public bool isShoot
    {
        get { return m_isShoot; }
        set { m_isShoot = value; }
    }

    public GameObject RootBattleCard
    {
        get { return m_RootBattleCard; }
        set { m_RootBattleCard = value; }
    }

    public GameObject ResultCardPrefab
    {
        get { return m_ResultCardPrefab; }
        set { m_ResultCardPrefab = value; }
    }

    public BuffManager Buffs
    {
        get { return m_Buffs; }
    }

    /// <summary>
    /// Each of these alias properties returns the same BuffManager instance as Buffs.
    /// </summary>
    public BuffManager m_BuffList { get { return m_Buffs; } }
    public BuffManager mStatus { get { return m_Buffs; } }
    public BuffManager _TCGMode { get { return m_Buffs; } }
    public BuffManager battleCardBuffManager { get { return m_Buffs; } }

    /// <summary>
    /// All of these return m_RootBattleCard, apart from goCardUI, which returns m_ResultCardPrefab.
    /// </summary>
    public GameObject goCard { get { return m_RootBattleCard; } }
    public GameObject m_goCard { get { return m_RootBattleCard; } }
    public GameObject texture { get { return m_RootBattleCard; } }
    public GameObject m_gameObject { get { return m_RootBattleCard; } }
    public GameObject cardTransform { get { return m_RootBattleCard; } }
    public GameObject Shadow { get { return m_RootBattleCard; } }
    public GameObject statusEffect { get { return m_RootBattleCard; } }
    public GameObject goCardUI { get { return m_ResultCardPrefab; } }

    //이번 턴에 사용했거나 소환된 카드 (턴이 바뀌면 풀린다)
    public bool TurnBlock;
    /// <summary>
    /// Each alias reads and writes the same TurnBlock flag; bIsRepulsed can only read it.
    /// </summary>
    public bool IsCost { get { return TurnBlock; } set { TurnBlock = value; } }
    public bool tempSatate { get { return TurnBlock; } set { TurnBlock = value; } }
    public bool bAppearedCard { get { return TurnBlock; } set { TurnBlock = value; } }
    public bool bIsRepulsed { get { return TurnBlock; } }
    public bool isSpecialMove;
    public bool playEffect;

	#region data

	/// <summary>
	/// class에 있는 원본 데이터를 가져온다 : tbl_card
	/// </summary>
	public design.tbl_card GetCardData()
	{
		return m_Card.GetCardData();
	}

	/// <summary>
	/// class에 있는 원본 데이터를 가져온다 : tbl_card_type
	/// </summary>
	public design.tbl_card_type GetTypeData()
	{
		return m_Card.GetTypeData();
	}
	#endregion

	/// <summary>
	/// Base values are fixed here and later changed only through AddCost, AddValue and AddRange.
	/// Bonuses come from the player deck's m_AddCardStats: index 3 is subtracted from cost, index 2
	/// is added to HP, and index 0 or 1 is added to value depending on the card's value type. For
	/// example, cost 3 with bonus 1 stores 2.
	/// </summary>
	public void SetCard(Card card, bool isPlayer)
    {
        m_Card = card;
        // Not clamped here, so the stored cost can be negative; GetCost clamps the value it
        // reports.
        m_Cost.Value = card.GetCost() - (int)TCGDeckManager.Instance.m_PlayerDeck.m_AddCardStats[3];

        m_Level = card.GetLevel();
        m_HP.Value = (int)(card.GetHP() + TCGDeckManager.Instance.m_PlayerDeck.m_AddCardStats[2]);
        // Resets accumulated damage, so a reused BattleCard starts at full HP.
        m_Damage.Value = 0;

        // Value type 0 gets the attack bonus and type 1 the heal bonus; for any other type,
        // m_Value is not assigned here.
        if (GetCardData().card_value_type == 0)
        {
            m_Value.Value = (int)(card.GetValue() + TCGDeckManager.Instance.m_PlayerDeck.m_AddCardStats[0]);
        }
        else if (GetCardData().card_value_type == 1)
        {
            m_Value.Value = (int)(card.GetValue() + TCGDeckManager.Instance.m_PlayerDeck.m_AddCardStats[1]);
        }

        m_Range.Value = (int)card.GetRange();
        m_isPlayer = isPlayer;

        isShoot = false;
        m_isAttacking = false;
        m_isDoing = false;
        m_isStopTurn = false;
    }

    public Card GetCard()
    {
        return m_Card;
    }


    //카드 비용
    public uint GetCost()
    {
        int value = m_Cost.Value;

        value += m_Buffs.GetBuffStat(Buff.eStatType.COST);

        if (value < 0)
            value = 0;

        return (uint)value;
    }
    /// <summary>
    /// Permanently changes the base cost, which never goes below zero, unlike a buff that is
    /// removed later.
    /// </summary>
    public void AddCost(int add_cost)
    {
        m_Cost.Value += add_cost;

        if (m_Cost.Value < 0)
        {
            m_Cost.Value = 0;
        }
    }

	public uint GetLevel()
	{
		return m_Level;
	}

    //카드 HP
    public uint GetHP()
    {
        int value = m_HP.Value;

        value += m_Buffs.GetBuffStat (Buff.eStatType.HP);
        value -= m_Damage.Value;

        if (value <= 0)
            value = 0;

		return (uint)value;
    }    
    
	/// <summary>
	/// Heals by cutting accumulated damage. Zero or negative amounts are ignored, and so are dead
	/// cards. With 5 damage, a heal of 8 leaves damage at 0, not -3.
	/// </summary>
	public void IncreaseHP(int hp)
	{
		if (hp <= 0) return;
		if (IsDead()) return;
		m_Damage.Value -= hp;
		if (m_Damage.Value < 0)
			m_Damage.Value = 0;
	}

	/// <summary>
	/// A card with the Not_Damage effect shows warning text 121 and takes nothing. A card already
	/// at zero HP is left alone, so the death handling below runs only once.
	/// </summary>
	public void DecreaseHP(int damage)
	{
		if (IsNotDamage())
		{
			TCGManager.Instance.OpenWarning(Singleton<DesignText>.I.GetText(121));
			return;
		}

		if (GetHP() <= 0)
			return;

		m_Damage.Value += damage;

		// On death, every battle card in both decks is asked to drop buffs tied to the
		// Skill_Card_Dead trigger, with this card passed as the one that died.
		if (GetHP() <= 0)
		{
			for (int i = 0; i < TCGDeckManager.Instance.m_PlayerDeck.m_BattleCardList.Count; ++i)
			{
				TCGDeckManager.Instance.m_PlayerDeck.m_BattleCardList[i].Buffs.Destroy(TCGDeckManager.Instance.m_PlayerDeck.m_BattleCardList[i], Common.EBuffDestroyTriggerType.Skill_Card_Dead, this);
			}
			for (int i = 0; i < TCGDeckManager.Instance.m_EnemyDeck.m_BattleCardList.Count; ++i)
			{
				TCGDeckManager.Instance.m_EnemyDeck.m_BattleCardList[i].Buffs.Destroy(TCGDeckManager.Instance.m_EnemyDeck.m_BattleCardList[i], Common.EBuffDestroyTriggerType.Skill_Card_Dead, this);
			}

			// A dead leader decides the match: the owner of the leader loses, and the manager
			// moves to the RESULT state.
			if (IsLeader())
			{
				if (IsPlayer())
				{
					TCGManager.Instance.isWin = false;
				}
				else
				{
					TCGManager.Instance.isWin = true;
				}
				TCGManager.Instance.SetState(TCGManager.eState.RESULT);
			}
		}
	}

	public bool IsDead()
	{
		if (GetHP() <= 0)
			return true;
		return false;

	}

	/// <summary>
	/// Reports whether the card survives a hit. It is true when the card is immune, or when the
	/// damage is strictly less than current HP. With 5 HP, a hit of 4 gives true and a hit of 5
	/// gives false.
	/// </summary>
	public bool goingLive(uint damage)
	{
		// 죽지 않는 경우이거나 이미 죽은 상황
		if(IsNotDamage() || damage < this.GetHP())
			return true;
		
		return false;
	}

	//카드 공격력, 회복력, 방어력
	public uint GetValue()
	{
		int value = m_Value.Value;

		if (GetCardData().card_value_type == 0)
		{
			value += m_Buffs.GetBuffStat(Buff.eStatType.ATTACK);
			if (value <= 0)
				value = 0;
		}
		else if (GetCardData().card_value_type == 1)
		{
			value += m_Buffs.GetBuffStat(Buff.eStatType.HEAL);
			if (value <= 0)
				value = 0;
		}

		return (uint)value;
	}
	public void AddValue(int value)
	{
		m_Value.Value += value;

		if (m_Value.Value <= 0)
		{
			m_Value.Value = 0;
		}
	}

	//카드 공격범위, 회복범위
	public uint GetRange()
	{
		int value = m_Range.Value;

		if (GetCardData().card_value_type == 0)
		{
			value += m_Buffs.GetBuffStat(Buff.eStatType.ATTACK_RANGE);
		}
		else if (GetCardData().card_value_type == 1)
		{
			value += m_Buffs.GetBuffStat(Buff.eStatType.HEAL_AREA);
		}

		if (value <= 0)
			value = 0;

		return (uint)value;
	}
	public void AddRange(int value)
	{
		m_Range.Value += value;

		if (m_Range.Value < 0)
		{
			m_Range.Value = 0;
		}
	}

	/// <summary>
	/// Reads the source card's raw range, not m_Range, and ignores buffs. The result is cast to a
	/// heal area only for heal-type cards; all other cards get None.
	/// </summary>
	public Common.EHealAreaType GetHealArea()
	{
		Common.EHealAreaType healArea = Common.EHealAreaType.None;

		if (m_Card.GetCardData().card_value_type == 1)
		{
			healArea = (Common.EHealAreaType)m_Card.GetRange();
		}

		return healArea;
	}

	//카드가 놓일 위치 id : 1그리드 왼,2그리드=> 중앙, 3그리드 => 오
	public int GetTypePosition()
	{
		return GetTypeData().card_position;
	}

	//카드가 놓일 위치 id : 1그리드 왼,2그리드=> 중앙, 3그리드 => 오
	public int GetPosition()
	{
		int row = GetTypeData().card_position;

		if (m_isPlayer == true)
		{ //자신이 리더

			for (int i = 1; i < GetTypeData().card_position; ++i)
			{

				if (TCGDeckManager.Instance.m_PlayerDeck.GetLineCardCount(i) == 0)
				{
					row--;
				}
			}

		}
		else
		{
			//상대가 리더
			for (int i = 1; i < GetTypeData().card_position; ++i)
			{

				if (TCGDeckManager.Instance.m_EnemyDeck.GetLineCardCount(i) == 0)
				{
					row--;
				}
			}

		}

		return row;
	}

	public bool IsLeader()
	{
		return m_Card.IsLeader();
	}

	public bool IsPlayer()
    {
        return m_isPlayer;
    }

	/// <summary>
	/// A card counts as defense only when its type is neither attack nor heal.
	/// </summary>
	public bool IsDefense()
	{
		if (!Util.ByteToBool(GetTypeData().is_attack) && !Util.ByteToBool(GetTypeData().is_heal))
		{
			return true;
		}
		return false;
	}

	public bool IsAttack()
	{
		return Util.ByteToBool(GetTypeData().is_attack);
	}

	public bool IsHeal()
	{
		return Util.ByteToBool(GetTypeData().is_heal);
	}

    public bool IsTaunt()
    {
        if (Util.ByteToBool(GetTypeData().is_taunt))
        {
            return true;
        }

		return false;
    }

    public bool IsNotUsed()
    {
		return m_Buffs.IsHaveStateEffect(Common.EBuffStateEffectType.Not_Used);
    }

    public bool IsIgnoreTaunt()
    {
		return m_Buffs.IsHaveStateEffect(Common.EBuffStateEffectType.Ignore_Taunt);
    }

	public bool IsIgnoreRevenge()
	{
		return m_Buffs.IsHaveStateEffect(Common.EBuffStateEffectType.Ignore_Revenge);
	}

	public bool IsNotDamage()
    {
		return m_Buffs.IsHaveStateEffect(Common.EBuffStateEffectType.Not_Damage);
    }

	public bool IsNotTarget()
	{
		return m_Buffs.IsHaveStateEffect(Common.EBuffStateEffectType.Not_Target);
	}

	public bool IsNotSummon()
	{
		return m_Buffs.IsHaveStateEffect(Common.EBuffStateEffectType.Not_Summon);
	}

	public bool IsHaveDefenseSkill()
    {
        return m_Card.IsHaveDefenseSkill(m_Level);
    }

    //배틀카드 블록 오브젝트 반환
    public UnityEngine.GameObject GetBattleCardParentGameObject()
    {
        return m_RootBattleCard.transform.parent.gameObject;
    }

    /// <summary>
    /// Stores the UI prefab and looks up its four labels by child name. With a null prefab the
    /// labels keep their old references.
    /// </summary>
    public void SetBattleCardUI(UnityEngine.GameObject parent)
    {
        m_ResultCardPrefab = parent;
        //이름 찾기
        if (m_ResultCardPrefab != null)
        {
            m_label_Label = Util.FindChildObject(m_ResultCardPrefab, "Name").GetComponent<UILabel>();
            m_label_Value = Util.FindChildObject(m_ResultCardPrefab, "Label_Value").GetComponent<UILabel>();
            m_label_HP = Util.FindChildObject(m_ResultCardPrefab, "Label_HP").GetComponent<UILabel>();
            m_label_Cost = Util.FindChildObject(m_ResultCardPrefab, "Label_Cost").GetComponent<UILabel>();
        }
    }

	/// <summary>
	/// Does nothing when no UI prefab is set. Unrecognized type strings are ignored, and "Attack"
	/// and "Heal" share the same value label.
	/// </summary>
	public void SetLabel(string type, uint parameter)
	{
		if (m_ResultCardPrefab != null)
		{
			// 카드 이름
			if (type.Equals("Name"))
			{
				m_label_Label.text = parameter.ToString();
			}
			// 공격력
			else if (type.Equals("Attack") || type.Equals("Heal"))
			{
				m_label_Value.text = parameter.ToString();
			}
			// 생명력
			else if (type.Equals("HP"))
			{
				m_label_HP.text = parameter.ToString();
			}
			// 비용
			else if (type.Equals("Cost"))
			{
				m_label_Cost.text = parameter.ToString();
			}
		}
	}

	public void UpdateStatus()
	{
		GetCost();
		GetHP();
		GetValue();
		GetRange();
	}

	/// <summary>
	/// Must run after RootBattleCard is set; all the Status methods below call m_StatusEffect
	/// without checking it for null.
	/// </summary>
	public void SetStatusEffect()
    {
        //스킬 연출을 보여 주기 위해 카드에 붙어있는 스크립트를 연결
        m_StatusEffect = m_RootBattleCard.transform.GetComponent<TCGStatusEffect>();
    }

    //버프등의 이펙트 띠워야 할때
    public void StatusAdd(BattleCard skill_battlecard, TCGManager.ePlayingState typeState, Card.eStatus eStatus, TCGStatusEffect.eStatusAttackType eStatusAttack, uint skillId, bool bUp, int status)
    {
        m_StatusEffect.SetStatusAdd(skill_battlecard, this, typeState, eStatus, eStatusAttack, skillId, bUp, status);
    }

    //스킬등의 이펙트 다 띠워야 할때
    public void StatusAddAll(BattleCard skill_battlecard, design.tbl_card_skill iter)
    {
        m_StatusEffect.SetStatusAdd(skill_battlecard, this, TCGManager.Instance.m_enumCurrPlayingState, Card.eStatus.HP, TCGStatusEffect.eStatusAttackType.SKILL, iter.id, GetStatusToBool(iter.inc_hp), iter.inc_hp);
        if (m_Card.GetCardData().card_value_type == 0)
        {
            m_StatusEffect.SetStatusAdd(skill_battlecard, this, TCGManager.Instance.m_enumCurrPlayingState, Card.eStatus.ATTACK, TCGStatusEffect.eStatusAttackType.SKILL, iter.id, GetStatusToBool(iter.inc_value), iter.inc_value);
            m_StatusEffect.SetStatusAdd(skill_battlecard, this, TCGManager.Instance.m_enumCurrPlayingState, Card.eStatus.ATTACK_RANGE, TCGStatusEffect.eStatusAttackType.SKILL, iter.id, GetStatusToBool(iter.inc_range), iter.inc_range);
        }
        else if (m_Card.GetCardData().card_value_type == 1)
        {
            m_StatusEffect.SetStatusAdd(skill_battlecard, this, TCGManager.Instance.m_enumCurrPlayingState, Card.eStatus.HEAL, TCGStatusEffect.eStatusAttackType.SKILL, iter.id, GetStatusToBool(iter.inc_value), iter.inc_value);
        }
    }

    //스킬 이펙트
    public void SetStatusEffectSkill(BattleCard skill_battlecard, design.tbl_card_skill eSkill)
    {
        m_StatusEffect.SetStatusAdd(skill_battlecard, this, TCGManager.ePlayingState.ATTACK_OPERATION_SKILL_EFFECT, Card.eStatus.NAME, TCGStatusEffect.eStatusAttackType.SKILL, eSkill.id, true, 0);
        if (eSkill.inc_hp != 0)
        {
            m_StatusEffect.SetStatusAdd(skill_battlecard, this, TCGManager.ePlayingState.ATTACK_OPERATION_SKILL_EFFECT, Card.eStatus.HP, TCGStatusEffect.eStatusAttackType.SKILL, eSkill.id, GetStatusToBool(eSkill.inc_hp), eSkill.inc_hp);
        }
        if (m_Card.GetCardData().card_value_type == 0)
        {
            if (eSkill.inc_value != 0)
            {
                m_StatusEffect.SetStatusAdd(skill_battlecard, this, TCGManager.ePlayingState.ATTACK_OPERATION_SKILL_EFFECT, Card.eStatus.ATTACK, TCGStatusEffect.eStatusAttackType.SKILL, eSkill.id, GetStatusToBool(eSkill.inc_value), eSkill.inc_value);
            }
            if (eSkill.inc_range != 0)
            {
                m_StatusEffect.SetStatusAdd(skill_battlecard, this, TCGManager.ePlayingState.ATTACK_OPERATION_SKILL_EFFECT, Card.eStatus.ATTACK_RANGE, TCGStatusEffect.eStatusAttackType.SKILL, eSkill.id, GetStatusToBool(eSkill.inc_range), eSkill.inc_range);
            }
        }
        else if (m_Card.GetCardData().card_value_type == 1)
        {
            if (eSkill.inc_value != 0)
            {
                m_StatusEffect.SetStatusAdd(skill_battlecard, this, TCGManager.ePlayingState.ATTACK_OPERATION_SKILL_EFFECT, Card.eStatus.HEAL, TCGStatusEffect.eStatusAttackType.SKILL, eSkill.id, GetStatusToBool(eSkill.inc_value), eSkill.inc_value);
            }
        }
    }

    //버프 이펙트
    public void SetStatusEffectBuff(BattleCard skill_battlecard, design.tbl_card_buff eBuff)
    {
        m_StatusEffect.SetStatusAdd(skill_battlecard, this, TCGManager.ePlayingState.ATTACK_OPERATION_SKILL_EFFECT, Card.eStatus.NAME, TCGStatusEffect.eStatusAttackType.BUFF, eBuff.id, true, 0);
        if (eBuff.hp != 0)
        {
            m_StatusEffect.SetStatusAdd(skill_battlecard, this, TCGManager.ePlayingState.ATTACK_OPERATION_BUFF_EFFECT, Card.eStatus.HP, TCGStatusEffect.eStatusAttackType.BUFF, eBuff.id, GetStatusToBool(eBuff.hp), eBuff.hp);
        }
        if (eBuff.cost != 0)
        {
            m_StatusEffect.SetStatusAdd(skill_battlecard, this, TCGManager.ePlayingState.ATTACK_OPERATION_BUFF_EFFECT, Card.eStatus.COST, TCGStatusEffect.eStatusAttackType.BUFF, eBuff.id, GetStatusToBool(eBuff.cost), eBuff.cost);
        }

        if (m_Card.GetCardData().card_value_type == 0)
        {
            if (eBuff.value != 0)
            {
                m_StatusEffect.SetStatusAdd(skill_battlecard, this, TCGManager.ePlayingState.ATTACK_OPERATION_BUFF_EFFECT, Card.eStatus.ATTACK, TCGStatusEffect.eStatusAttackType.BUFF, eBuff.id, GetStatusToBool(eBuff.value), eBuff.value);
            }
            if (eBuff.range != 0)
            {
                m_StatusEffect.SetStatusAdd(skill_battlecard, this, TCGManager.ePlayingState.ATTACK_OPERATION_BUFF_EFFECT, Card.eStatus.ATTACK_RANGE, TCGStatusEffect.eStatusAttackType.BUFF, eBuff.id, GetStatusToBool(eBuff.range), eBuff.range);
            }
        }
        else if (m_Card.GetCardData().card_value_type == 1)
        {
            if (eBuff.value != 0)
            {
                m_StatusEffect.SetStatusAdd(skill_battlecard, this, TCGManager.ePlayingState.ATTACK_OPERATION_BUFF_EFFECT, Card.eStatus.HEAL, TCGStatusEffect.eStatusAttackType.BUFF, eBuff.id, GetStatusToBool(eBuff.value), eBuff.value);
            }
        }
    }

    /// <summary>
    /// Only strictly positive amounts count as increases; zero and negative both give false.
    /// </summary>
    public bool GetStatusToBool(int valueStatus)
    {
        bool bStatus = false;
        if (valueStatus > 0) bStatus = true;
        return bStatus;
    }

    /// <summary>
    /// Projects the card's world position through the camera that renders its layer into viewport
    /// space. That point is then mapped into the UI camera's world space, with z forced to 0, so UI
    /// can be placed over the 3D card.
    /// </summary>
    public Vector3 Get3DPositionTo2DPosition()
    {
        Vector3 targetPos = new Vector3(0, 0, 0);

        UnityEngine.Camera d3Cam = NGUITools.FindCameraForLayer(m_RootBattleCard.layer);
        UnityEngine.Camera uiCam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("UI"));
        targetPos.x = uiCam.ViewportToWorldPoint(d3Cam.WorldToViewportPoint(m_RootBattleCard.transform.position)).x;
        targetPos.y = uiCam.ViewportToWorldPoint(d3Cam.WorldToViewportPoint(m_RootBattleCard.transform.position)).y;
        targetPos.z = 0;

        return targetPos;
    }

}
