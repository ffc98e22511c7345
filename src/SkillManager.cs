/*
 * Resolves card skills in a two-deck card battle. For each living card it walks the skill slots,
 * keeps each slot whose id is nonzero and that GetSkillOpen reports open at the card's level, and
 * looks up the skill row in the design table. It acts only when the row's trigger type matches the
 * caller's: passive, turn start, turn end, or a type passed in. FindAreaTarget refills the shared
 * _targetBattleCardList, and SkillStatusAdd or ApplySkillTarget then reads it straight away, so
 * each search must be followed by its own effect step with no other search in between.
 * SetFindAreaTarget instead records copied target lists in _skillList, and
 * SetSkillTargetBattleCardStatusInfo applies them later.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A singleton holding two lists that every public entry point reads or rewrites, so calls are
/// expected to run one at a time.
/// </summary>
public class SkillManager : Singleton<SkillManager>
{
	/// <summary>
	/// Filled by SkillListAdd and emptied at the start of each SetFindAreaTarget call that gets
	/// past its dead-card check. Nothing in this class empties it after
	/// SetSkillTargetBattleCardStatusInfo runs.
	/// </summary>
	private List<SkillList> _skillList = new List<SkillList>();
	/// <summary>
	/// Scratch result of the most recent FindAreaTarget. Every Find method clears it first. An area
	/// type not listed in the switch leaves it holding the previous search's cards.
	/// </summary>
	private List<BattleCard> _targetBattleCardList = new List<BattleCard>();

	public List<SkillList> skillList
	{
		get {return this._skillList;}
	}
	/// <summary>
	/// Returns the live list, not a copy, so a caller's view changes on the next search.
	/// </summary>
	public List<BattleCard> targetBattleCardList
	{
		get {return this._targetBattleCardList;}
	}

	void Start()
	{
	}

	/// <summary>
	/// Every deck is stripped before any deck is reapplied. A player passive can land on enemy
	/// cards, for example through an Enemy_All area. If the steps ran deck by deck, the enemy strip
	/// would remove buffs the player pass had just added.
	/// </summary>
	public void RefreshPassiveAll()
	{
		DestroyPassive(TCGDeckManager.instance.playerDeck);
		DestroyPassive(TCGDeckManager.instance.enemyDeck);

		ApplyPassive(TCGDeckManager.instance.playerDeck);
		ApplyPassive(TCGDeckManager.instance.enemyDeck);
	}

	/// <summary>
	/// Visits dead cards too, unlike ApplyPassive, so passive buffs are also removed from cards
	/// that have died.
	/// </summary>
	private void DestroyPassive(TCGDeckManager.Deck deck)
	{
		for(int i = 0; i < deck.battleCardList.Count; i++)
		{
			deck.battleCardList[i].battleCardBuffManager.DestroyPassiveBuff(deck.battleCardList[i]);
		}
	}

	private void ApplyPassive(TCGDeckManager.Deck deck)
	{
		for(int i = 0; i < deck.battleCardList.Count; i++)
		{
			ApplyPassive(deck.battleCardList[i]);
		}
	}

	/// <summary>
	/// A dead card contributes no passives. The slot index i, not the skill id, is what
	/// GetSkillOpen checks against the card's current level. An id of 0 marks an empty slot and is
	/// skipped.
	/// </summary>
	private void ApplyPassive(BattleCard battleCard)
	{
		if(battleCard.IsDead()) return;

		for(int i = 0; i < battleCard.GetCardData().skill_id.Count; i++)
		{
            if (battleCard.GetCardData().skill_id[i] != 0 && 
                battleCard.GetCard().GetSkillOpen(i, battleCard.GetLevel()) == true)
            {
                ApplyPassive(battleCard.GetCardData().skill_id[i], battleCard);
            }
		}
	}

	/// <summary>
	/// Passives search with the card as both trigger and target, so the Target_ area types resolve
	/// around the card itself. They apply with onlyBuff and isPassive set. SetBuffActive(true) is
	/// called even when the probability roll fails or no card is found.
	/// </summary>
	private void ApplyPassive(uint skillID, BattleCard battleCard)
	{
        design.tbl_card_skill tbl_card_skill = Singleton<DesignTable>.instance.tbl_card_skill.dataArray[skillID];
		if(tbl_card_skill.card_skill_trigger_type == (int)Common.ECardSkillTriggerType.Passive)
		{
			uint card_skill_area_id = tbl_card_skill.card_skill_area_id;
			FindAreaTarget(card_skill_area_id, battleCard, battleCard);

			ApplySkillTarget(battleCard, tbl_card_skill, true, true);
			TCGManager.instance.SetBuffActive(true);
		}
	}

	/// <summary>
	/// The entry point for trigger types driven by a specific opponent or target card.
	/// targetBattleCard is used only by the Target_ area types, and only the triggering card is
	/// checked for death.
	/// </summary>
	public void Apply(BattleCard battleCard, BattleCard targetBattleCard, Common.ECardSkillTriggerType cardSkillTriggerType)
	{
		if(battleCard.IsDead()) return;

        for (int i = 0; i < battleCard.GetCardData().skill_id.Count; i++)
		{
            if (battleCard.GetCardData().skill_id[i] != 0 &&
                battleCard.GetCard().GetSkillOpen(i, battleCard.GetLevel()) == true)
            {
                Apply(battleCard.GetCardData().skill_id[i], battleCard, targetBattleCard, cardSkillTriggerType);
            }
		}
	}

	/// <summary>
	/// Unlike the passive and turn paths, this path applies only status effects and buffs through
	/// SkillStatusAdd, with onlyBuff false. It makes no HP or value change and does not call
	/// SetBuffActive.
	/// </summary>
	private void Apply(uint skillID, BattleCard battleCard, BattleCard targetBattleCard, Common.ECardSkillTriggerType cardSkillTriggerType)
	{
        design.tbl_card_skill tbl_card_skill = Singleton<DesignTable>.instance.tbl_card_skill.dataArray[skillID];
		if((int)cardSkillTriggerType == tbl_card_skill.card_skill_trigger_type)
		{
			uint card_skill_area_id = tbl_card_skill.card_skill_area_id;
			FindAreaTarget(card_skill_area_id, battleCard, targetBattleCard);
			SkillStatusAdd(battleCard, tbl_card_skill, false);
		}
	}

	/// <summary>
	/// Dead cards are skipped one by one inside the per-card overload, so a deck with dead cards
	/// still processes the rest.
	/// </summary>
	public void ApplySkillTurnStart(TCGDeckManager.Deck deck)
	{
        for (int i = 0; i < deck.battleCardList.Count; i++)
        {
            ApplySkillTurnStart(deck.battleCardList[i]);
        }
	}

    private void ApplySkillTurnStart(BattleCard battleCard)
	{
		if(battleCard.IsDead()) return;

        for (int i = 0; i < battleCard.GetCardData().skill_id.Count; i++)
		{
            if (battleCard.GetCardData().skill_id[i] != 0 && 
                battleCard.GetCard().GetSkillOpen(i, battleCard.GetLevel()) == true)
            {
                ApplySkillTurnStart(battleCard.GetCardData().skill_id[i], battleCard);
            }
		}
	}

    /// <summary>
    /// Turn-start skills search around the card itself and apply with onlyBuff and isPassive both
    /// false. SetBuffActive(false) follows whether or not anything was applied.
    /// </summary>
    private void ApplySkillTurnStart(uint skillID, BattleCard battleCard)
	{
        design.tbl_card_skill tbl_card_skill = Singleton<DesignTable>.instance.tbl_card_skill.dataArray[skillID];
		if(tbl_card_skill.card_skill_trigger_type == (int)Common.ECardSkillTriggerType.Turn_Start)
		{
			uint card_skill_area_id = tbl_card_skill.card_skill_area_id;
			FindAreaTarget(card_skill_area_id, battleCard, battleCard);

			ApplySkillTarget(battleCard, tbl_card_skill, false, false);
			TCGManager.instance.SetBuffActive(false);
		}
	}

	public void ApplySkillTurnEnd(TCGDeckManager.Deck deck)
	{
        for (int i = 0; i < deck.battleCardList.Count; i++)
        {
            ApplySkillTurnEnd(deck.battleCardList[i]);
        }
	}

	private void ApplySkillTurnEnd(BattleCard battleCard)
	{
		if(battleCard.IsDead()) return;

		for(int i = 0; i < battleCard.GetCardData().skill_id.Count; i++)
		{
            if (battleCard.GetCardData().skill_id[i] != 0 &&
                battleCard.GetCard().GetSkillOpen(i, battleCard.GetLevel()) == true)
            {
                ApplySkillTurnEnd(battleCard.GetCardData().skill_id[i], battleCard);
            }
		}
	}

	/// <summary>
	/// This overload is public and skips the dead-card and open-slot checks, so a direct caller
	/// must make those checks itself. It otherwise mirrors the turn-start path with the Turn_End
	/// trigger type.
	/// </summary>
	public void ApplySkillTurnEnd(uint skillID, BattleCard battleCard)
	{
        design.tbl_card_skill tbl_card_skill = Singleton<DesignTable>.instance.tbl_card_skill.dataArray[skillID];
		if(tbl_card_skill.card_skill_trigger_type == (int)Common.ECardSkillTriggerType.Turn_End)
		{
			uint card_skill_area_id = tbl_card_skill.card_skill_area_id;
			FindAreaTarget(card_skill_area_id, battleCard, battleCard);

			ApplySkillTarget(battleCard, tbl_card_skill, false, false);
			TCGManager.instance.SetBuffActive(false);
		}
	}

	/// <summary>
	/// One probability roll covers the whole skill, so either every found target is affected or
	/// none is. Each target first gets SetStatusEffectSkill, then one AddBuff per listed buff id.
	/// </summary>
	private void SkillStatusAdd(BattleCard battleCard, design.tbl_card_skill tbl_card_skill, bool onlyBuff)
	{
		if(Util.IsProbability100000000(tbl_card_skill.probability))
		{
            for (int i = 0; i < _targetBattleCardList.Count; i++)
			{
                _targetBattleCardList[i].SetStatusEffectSkill(battleCard, tbl_card_skill);

                if (string.IsNullOrEmpty(tbl_card_skill.card_skill_buff_id) == false)
				{
                    // card_skill_buff_id is a comma list. For "12, 15", Split gives "12" and "
                    // 15", and Trim plus uint.Parse turn these into 12 and 15, so AddBuff runs
                    // twice per target. An empty or non-numeric entry, as in "12,", makes
                    // uint.Parse throw a FormatException partway through the targets.
                    string[] split_buff_list = tbl_card_skill.card_skill_buff_id.Split(',');
                    for (int j = 0; j < split_buff_list.Length; j++)
					{
                        _targetBattleCardList[i].battleCardBuffManager.AddBuff(battleCard, _targetBattleCardList[i], tbl_card_skill, uint.Parse(split_buff_list[j].Trim()), onlyBuff);
					}
				}
			}
		}
	}

	/// <summary>
	/// One roll covers all targets, as in SkillStatusAdd. The sign of inc_hp picks the call, and
	/// the magnitude is passed. For example, inc_hp of -30 becomes DecreaseHP(30), and 0 changes no
	/// HP. Buffs from the comma list are added to every target whether or not the effect block
	/// runs.
	/// </summary>
	private void ApplySkillTarget(BattleCard triggerCard, design.tbl_card_skill tbl_card_skill, bool onlyBuff, bool isPassive)
	{
		if(Util.IsProbability100000000(tbl_card_skill.probability))
		{
            for (int i = 0; i < _targetBattleCardList.Count; i++)
			{
                if (tbl_card_skill.inc_hp > 0)
                {
                    _targetBattleCardList[i].IncreaseHP(tbl_card_skill.inc_hp);
                }
                else if (tbl_card_skill.inc_hp < 0)
                {
                    _targetBattleCardList[i].DecreaseHP(-tbl_card_skill.inc_hp);
                }

                // The triggering card's value type decides the stat change, not the target's.
                // Attack adds both inc_value and inc_range, Defence adds only inc_value, and any
                // other type adds neither.
                if (triggerCard.GetCardData().card_value_type == (int)Common.EValueType.Attack)
                {
                    _targetBattleCardList[i].AddValue(tbl_card_skill.inc_value);
                    _targetBattleCardList[i].AddRange(tbl_card_skill.inc_range);
                }
                else if (triggerCard.GetCardData().card_value_type == (int)Common.EValueType.Defence)
                {
                    _targetBattleCardList[i].AddValue(tbl_card_skill.inc_value);
                }

                if (!onlyBuff && isPassive && _targetBattleCardList[i].cardTransform != null)
				{
                    if (string.IsNullOrEmpty(tbl_card_skill.fx_prefab) == false)
					{
                        GameObject effectObject = UnityEngine.Object.Instantiate(AssetBundles.Data.Load("Art_Effects/Skill/" + tbl_card_skill.fx_prefab) as GameObject,
                                                              _targetBattleCardList[i].cardTransform.transform.position,
														      Quaternion.identity) as GameObject;
                        effectObject.transform.parent = _targetBattleCardList[i].cardTransform.transform;
                        effectObject.transform.name = tbl_card_skill.fx_prefab;
                        _targetBattleCardList[i].playEffect = true;

                        if (SoundFXManager.Instance != null)
                        {
                            SoundFXManager.Instance.PlayOneShotFromID(tbl_card_skill.sound_id, 1f);
                        }
					}
                    _targetBattleCardList[i].SetStatusEffectSkill(triggerCard, tbl_card_skill);
				}
                if (string.IsNullOrEmpty(tbl_card_skill.card_skill_buff_id) == false)
				{
                    string[] split_buff_list = tbl_card_skill.card_skill_buff_id.Split(',');
                    for (int j = 0; j < split_buff_list.Length; j++)
					{
                        _targetBattleCardList[i].battleCardBuffManager.AddBuff(triggerCard, _targetBattleCardList[i], tbl_card_skill, uint.Parse(split_buff_list[j].Trim()), onlyBuff);
					}
				}
			}
		}
	}

	/// <summary>
	/// Previews a skill's targets without applying them. It hides every "Card_Target" marker,
	/// empties _skillList, and then for each open slot whose trigger type matches it searches,
	/// records a copy of the targets and shows their markers. A dead trigger card returns before
	/// the hide and clear, so earlier markers and entries stay in place.
	/// </summary>
	public void SetFindAreaTarget(BattleCard battleCard, BattleCard targetBattleCard, Common.ECardSkillTriggerType cardSkillTriggerType)
	{
		if(battleCard.IsDead()) return;

		//removetagtarget
		TCGManager.instance.SetAllSelectTarget("Card_Target", false);

        SkillListClear();

        for (int i = 0; i < battleCard.GetCardData().skill_id.Count; i++)
        {
            if (battleCard.GetCardData().skill_id[i] != 0 &&
                battleCard.GetCard().GetSkillOpen(i, battleCard.GetLevel()) == true)
            {
                // Same slot filter and table lookup as Apply. The trigger type is compared here
                // rather than in a separate overload, because each match must be recorded before
                // the next search overwrites the scratch list.
                design.tbl_card_skill tbl_card_skill = Singleton<DesignTable>.instance.tbl_card_skill.dataArray[battleCard.GetCardData().skill_id[i]];
                if ((int)cardSkillTriggerType == tbl_card_skill.card_skill_trigger_type)
                {
                    uint card_skill_area_id = tbl_card_skill.card_skill_area_id;
                    FindAreaTarget(card_skill_area_id, battleCard, targetBattleCard);

                    // The row's own id is stored, not the slot value.
                    // SetSkillTargetBattleCardStatusInfo indexes dataArray by it, so that lookup
                    // returns this row only when a row's id equals its index.
                    SkillListAdd(battleCard, tbl_card_skill.id, _targetBattleCardList);

                    // Runs after every matching skill, so markers from all of a card's matching
                    // skills stay lit together. This method only turns markers on, and the earlier
                    // SetAllSelectTarget call is what turns them off.
                    FocusSkillTarget();
                }
            }
        }
	}

	/// <summary>
	/// Looks up the "Card_Target" child under each target's cardTransform and activates it if it is
	/// inactive. The child must exist, since activeSelf is read on the result directly.
	/// </summary>
	private void FocusSkillTarget()
	{
		for(int i = 0; i < _targetBattleCardList.Count; i++)
		{
            GameObject targetObject = Util.FindChildObject(_targetBattleCardList[i].cardTransform, "Card_Target");

			if(targetObject.activeSelf == false)
			{
				targetObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Public so callers can drop recorded previews without running a new search.
	/// </summary>
	public void SkillListClear()
	{
        _skillList.Clear();
	}

	public void SkillListAdd(BattleCard battleCard, uint skillID, List<BattleCard> targetBattleCardList)
	{
		SkillList skillData = new SkillList();
		skillData.triggerCard = battleCard;
		skillData.skillID = skillID;
		// This stores a copy of the target list, so the next FindAreaTarget does not change the
		// targets recorded for this skill.
		skillData.battleCardList = new List<BattleCard>(targetBattleCardList);
        _skillList.Add(skillData);
	}

	/// <summary>
	/// One recorded skill use: the card that triggered it, the skill row id, and its own copy of
	/// the targets found at record time.
	/// </summary>
	public class SkillList
	{
        public BattleCard triggerCard;
        public uint skillID;
        public List<BattleCard> battleCardList;
	}

	/// <summary>
	/// Applies every recorded skill to its stored targets. Each entry keeps its own copy of the
	/// targets found for that skill.
	/// </summary>
	public void SetSkillTargetBattleCardStatusInfo()
	{
		for(int i = 0; i < _skillList.Count; i++)
		{
			for(int j = 0; j < _skillList[i].battleCardList.Count; j++)
			{
                // The same row is looked up again for each target j. Because entries are not
                // removed here, a second call applies every recorded skill again.
                design.tbl_card_skill tbl_card_skill = Singleton<DesignTable>.instance.tbl_card_skill.dataArray[_skillList[i].skillID];
                _skillList[i].battleCardList[j].StatusAddAll(_skillList[i].triggerCard, tbl_card_skill);
			}
		}
	}

	/// <summary>
	/// Fetches the area row by id from LoadedObjects and dispatches on its area type. Trigger_,
	/// Enemy_ and Table_All areas are measured from the triggering card, and Target_ areas from
	/// targetBattleCard. Every branch rebuilds _targetBattleCardList from living cards that pass
	/// IsPassFilter.
	/// </summary>
	private void FindAreaTarget(uint card_skill_area_id, BattleCard triggerBattleCard, BattleCard targetBattleCard)
	{
        design.tbl_card_skill_area tbl_card_skill_area = Singleton<DesignTable>.instance.LoadedObjects.card_skill_area.ids[card_skill_area_id];
		Common.ECardSkillAreaType enumCardSkillAreaType = (Common.ECardSkillAreaType)tbl_card_skill_area.card_skill_area_type;

        switch (enumCardSkillAreaType)
        {
            case Common.ECardSkillAreaType.Trigger_Card:
                FindTriggerCard(triggerBattleCard, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Target_Card:
                FindTargetCard(targetBattleCard, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Trigger_Ally_All:
                FindTriggerAllyAll(triggerBattleCard, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Target_Ally_All:
                FindTargetAllyAll(targetBattleCard, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Target_Line:
                // The offset is added to the target's position, negative for Top and positive for
                // Bottom. A target at position 2 with Top_1 gives position 1. With Top_2 it gives
                // 0, which falls outside 1 to 3, so no card is found.
                FindTargetLine(targetBattleCard, 0, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Target_Line_Top_1:
                FindTargetLine(targetBattleCard, -1, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Target_Line_Top_2:
                FindTargetLine(targetBattleCard, -2, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Target_Line_Bottom_1:
                FindTargetLine(targetBattleCard, 1, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Target_Line_Bottom_2:
                FindTargetLine(targetBattleCard, 2, tbl_card_skill_area);
                break;
            // Random picks are drawn from the target's own deck. The number is the most cards to
            // pick, not a guaranteed count.
            case Common.ECardSkillAreaType.Target_Ally_Random_1:
                FindTargetAllyRandom(targetBattleCard, 1, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Target_Ally_Random_2:
                FindTargetAllyRandom(targetBattleCard, 2, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Target_Ally_Random_3:
                FindTargetAllyRandom(targetBattleCard, 3, tbl_card_skill_area);
                break;
            // Enemy lines compare GetTypePosition with the line number, not GetPosition as the
            // Line areas do.
            case Common.ECardSkillAreaType.Enemy_Line_1:
                FindEnemyLine(triggerBattleCard, 1, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Enemy_Line_2:
                FindEnemyLine(triggerBattleCard, 2, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Enemy_Line_3:
                FindEnemyLine(triggerBattleCard, 3, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Enemy_All:
                FindEnemyAll(triggerBattleCard, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Table_All:
                FindTableAll(tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Trigger_Line:
                // Same offsets as the Target_Line cases, but measured from the triggering card and
                // its deck.
                FindTriggerLine(triggerBattleCard, 0, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Trigger_Line_Top_1:
                FindTriggerLine(triggerBattleCard, -1, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Trigger_Line_Top_2:
                FindTriggerLine(triggerBattleCard, -2, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Trigger_Line_Bottom_1:
                FindTriggerLine(triggerBattleCard, 1, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Trigger_Line_Bottom_2:
                FindTriggerLine(triggerBattleCard, 2, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Trigger_Ally_Random_1:
                // These random cases draw from the trigger's whole deck with no position check, as
                // FindTriggerLineRandom shows.
                FindTriggerLineRandom(triggerBattleCard, 1, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Trigger_Ally_Random_2:
                FindTriggerLineRandom(triggerBattleCard, 2, tbl_card_skill_area);
                break;
            case Common.ECardSkillAreaType.Trigger_Ally_Random_3:
                FindTriggerLineRandom(triggerBattleCard, 3, tbl_card_skill_area);
                break;
        }
	}

	/// <summary>
	/// Compares with the table value on the left. Only the five listed operators are known, and any
	/// other string, such as "!=", returns false, which makes the filter fail.
	/// </summary>
	private bool IsPassFilterCompare(uint value1, string calculate, uint value2)
	{
		if(calculate.Equals("<"))
		{
			if(value1 < value2)
			{
				return true;
			}
		}
		else if(calculate.Equals(">"))
		{
			if(value1 > value2)
			{
				return true;
			}
		}
		else if(calculate.Equals("<="))
		{
			if(value1 <= value2)
			{
				return true;
			}
		}
		else if(calculate.Equals(">="))
		{
			if(value1 >= value2)
			{
				return true;
			}
		}
		else if(calculate.Equals("=="))
		{
			if(value1 == value2)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// The table string is either "number", which is an equality test, or "number,operator". For
	/// example, cost "3,&lt;=" against a card cost of 5 tests 3 &lt;= 5 and passes, and "3,&lt;"
	/// passes only costs above 3. Three or more parts return false, and a non-numeric number makes
	/// uint.Parse throw.
	/// </summary>
	private bool IsPassFilterCompare(string value1, uint value2)
	{
		string[] split_value1 = value1.Split(',');
		if(split_value1.Length == 1)
		{
			uint uint_value1 = uint.Parse(split_value1[0]);
			uint uint_value2 = value2;
			string strCalculate = "==";
			if(IsPassFilterCompare(uint_value1, strCalculate, uint_value2) == true)
			{
				return true;
			}
		}
		else if(split_value1.Length == 2)
		{
			uint uint_value1 = uint.Parse(split_value1[0]);
			uint uint_value2 = value2;
			string strCalculate = split_value1[1].Trim();
			if(IsPassFilterCompare(uint_value1, strCalculate, uint_value2) == true)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Each non-empty field of the area row is a condition, and all of them must hold. Empty fields
	/// are ignored, and the first failure returns false. For list fields such as prefix, card type
	/// and story, the condition holds if any comma item matches. Those fields, grade and sex come
	/// from the card's design data, while cost, level, HP, value and range are the battle card's
	/// current values.
	/// </summary>
	private bool IsPassFilter(BattleCard battleCard, design.tbl_card_skill_area tbl_card_skill_area)
	{
        design.tbl_card tbl_card = battleCard.GetCard().GetCardData();

        if (string.IsNullOrEmpty(tbl_card_skill_area.card_prefix_id) == false)
        {
            string[] split_card_prefix_id = tbl_card_skill_area.card_prefix_id.Split(',');

            bool passFilter = false;
            for (int i = 0; i < split_card_prefix_id.Length; i++)
            {
                if (split_card_prefix_id[i].Trim().Equals(tbl_card.card_prefix_id.ToString().Trim()))
                {
                    passFilter = true;
                    break;
                }
            }
            if (passFilter == false)
            {
                return false;
            }
        }

        if (string.IsNullOrEmpty(tbl_card_skill_area.grade) == false)
		{
            string[] split_grade = tbl_card_skill_area.grade.Split(',');

            // For grade, a single item means equality. With two items the operator comes first and
            // the grade name second, the reverse of the numeric fields. The parsed name is still
            // the left operand, so "<,name" passes cards whose grade is above that name's value.
            if (split_grade.Length == 1)
			{
                uint value1 = (uint)Util.ToEnum<Common.EGradeType>(split_grade[0].Trim());
                uint value2 = tbl_card.grade;
				string calculate = "==";
                if (IsPassFilterCompare(value1, calculate, value2) == false)
				{
					return false;
				}
			}
            else if (split_grade.Length == 2)
			{
                uint value1 = (uint)Util.ToEnum<Common.EGradeType>(split_grade[1].Trim());
                uint value2 = tbl_card.grade;
                string calculate = split_grade[0].Trim();
                if (IsPassFilterCompare(value1, calculate, value2) == false)
				{
					return false;
				}
			}
		}

        if (string.IsNullOrEmpty(tbl_card_skill_area.sex_type) == false)
		{
            // An exact string match against the card's sex_type, with no list or trimming, so " 1"
            // would not match "1".
            if (tbl_card_skill_area.sex_type.Equals(tbl_card.sex_type.ToString()) == false)
			{
				return false;
			}
		}

        if (string.IsNullOrEmpty(tbl_card_skill_area.card_type_id) == false)
        {
            string[] card_type_id = tbl_card_skill_area.card_type_id.Split(',');

            bool pass = false;

            for (int i = 0; i < card_type_id.Length; i++)
            {
                if (card_type_id[i].Trim().Equals(tbl_card.card_type_id.ToString()) == true)
                {
                    pass = true;
                    break;
                }
            }
            if (pass == false)
            {
                return false;
            }
        }

        if (string.IsNullOrEmpty(tbl_card_skill_area.story_id) == false)
        {
            string[] card_story_id = tbl_card_skill_area.story_id.Split(',');

            bool pass = false;

            for (int i = 0; i < card_story_id.Length; i++)
            {
                if (card_story_id[i].Trim().Equals(tbl_card.story_id.ToString()) == true)
                {
                    pass = true;
                    break;
                }
            }
            if (pass == false)
            {
                return false;
            }
        }

        if (string.IsNullOrEmpty(tbl_card_skill_area.cost) == false)
		{
            if (IsPassFilterCompare(tbl_card_skill_area.cost, battleCard.GetCost()) == false)
			{
				return false;
			}
		}

        if (string.IsNullOrEmpty(tbl_card_skill_area.level) == false)
		{
            if (IsPassFilterCompare(tbl_card_skill_area.level, battleCard.GetLevel()) == false)
			{
				return false;
			}
		}

        //HP
        if (string.IsNullOrEmpty(tbl_card_skill_area.hp) == false)
        {
            if (IsPassFilterCompare(tbl_card_skill_area.hp, battleCard.GetHP()) == false)
            {
                return false;
            }
        }

        if (string.IsNullOrEmpty(tbl_card_skill_area.value) == false)
        {
            if (IsPassFilterCompare(tbl_card_skill_area.value, battleCard.GetValue()) == false)
            {
                return false;
            }
        }

        if (string.IsNullOrEmpty(tbl_card_skill_area.range) == false)
        {
            if (IsPassFilterCompare(tbl_card_skill_area.range, battleCard.GetRange()) == false)
            {
                return false;
            }
        }

		return true;
	}

	/// <summary>
	/// The result holds at most one card, and it is empty when the trigger is dead or fails the
	/// filter.
	/// </summary>
	private void FindTriggerCard(BattleCard triggerBattleCard, design.tbl_card_skill_area tbl_card_skill_area)
	{
        _targetBattleCardList.Clear();

        if (triggerBattleCard.IsDead() == false && IsPassFilter(triggerBattleCard, tbl_card_skill_area))
		{
            _targetBattleCardList.Add(triggerBattleCard);
		}
	}

	private void FindTargetCard(BattleCard targetBattleCard, design.tbl_card_skill_area tbl_card_skill_area)
	{
        _targetBattleCardList.Clear();

        if (targetBattleCard.IsDead() == false && IsPassFilter(targetBattleCard, tbl_card_skill_area))
		{
            _targetBattleCardList.Add(targetBattleCard);
		}
	}

    /// <summary>
    /// Searches the trigger's own side, chosen by IsPlayer, so the trigger itself is included when
    /// it passes the filter.
    /// </summary>
    private void FindTriggerAllyAll(BattleCard triggerBattleCard, design.tbl_card_skill_area tbl_card_skill_area)
	{
        _targetBattleCardList.Clear();

        TCGDeckManager.Deck deck;
        if (triggerBattleCard.IsPlayer())
        {
            deck = TCGDeckManager.instance.playerDeck;
        }
        else
        {
            deck = TCGDeckManager.instance.enemyDeck;
        }

        for (int i = 0; i < deck.battleCardList.Count; i++)
		{
            if (deck.battleCardList[i].IsDead() == false && IsPassFilter(deck.battleCardList[i], tbl_card_skill_area))
			{
                _targetBattleCardList.Add(deck.battleCardList[i]);
			}
		}
	}

	private void FindTargetAllyAll(BattleCard targetBattleCard, design.tbl_card_skill_area tbl_card_skill_area)
	{
        _targetBattleCardList.Clear();

        TCGDeckManager.Deck deck;
        if (targetBattleCard.IsPlayer())
        {
            deck = TCGDeckManager.instance.playerDeck;
        }
        else
        {
            deck = TCGDeckManager.instance.enemyDeck;
        }

        for (int i = 0; i < deck.battleCardList.Count; i++)
		{
            if (deck.battleCardList[i].IsDead() == false && IsPassFilter(deck.battleCardList[i], tbl_card_skill_area))
			{
                _targetBattleCardList.Add(deck.battleCardList[i]);
			}
		}
	}

	/// <summary>
	/// Every living card at the shifted position in the target's deck is taken, so more than one
	/// card can match. With an offset of 0 the target itself qualifies. A shifted position outside
	/// 1 to 3 leaves the list empty.
	/// </summary>
	private void FindTargetLine(BattleCard targetBattleCard, int plus, design.tbl_card_skill_area tbl_card_skill_area)
	{
        _targetBattleCardList.Clear();

        int position = targetBattleCard.GetPosition() + plus;
        if (position >= 1 && position <= 3)
        {
            TCGDeckManager.Deck deck;
            if (targetBattleCard.IsPlayer())
            {
                deck = TCGDeckManager.instance.playerDeck;
            }
            else
            {
                deck = TCGDeckManager.instance.enemyDeck;
            }

            for (int i = 0; i < deck.battleCardList.Count; i++)
            {
                if (deck.battleCardList[i].IsDead() == false && deck.battleCardList[i].GetPosition() == position && IsPassFilter(deck.battleCardList[i], tbl_card_skill_area))
                {
                    _targetBattleCardList.Add(deck.battleCardList[i]);
                }
            }
        }
	}

    /// <summary>
    /// Draws from the deck on the target's own side. The first pass counts eligible cards to size
    /// compareCardList, and the second pass stores their deck indices. Both passes must use the
    /// same condition, or index would run past the end of the array.
    /// </summary>
    private void FindTargetAllyRandom(BattleCard targetBattleCard, int count, design.tbl_card_skill_area tbl_card_skill_area)
	{
        _targetBattleCardList.Clear();

        TCGDeckManager.Deck enemyDeck;
        if (targetBattleCard.IsPlayer())
        {
            enemyDeck = TCGDeckManager.instance.playerDeck;
        }
        else
        {
            enemyDeck = TCGDeckManager.instance.enemyDeck;
        }

		//setteam size
        int setSize = 0;
        for (int i = 0; i < enemyDeck.battleCardList.Count; i++)
		{
            if (enemyDeck.battleCardList[i].IsDead() == false && IsPassFilter(enemyDeck.battleCardList[i], tbl_card_skill_area))
			{
				setSize++;
			}
		}

        int[] resultCardList = new int[count];
        int[] compareCardList = new int[setSize];

		//compareteam
        int index = 0;
        for (int i = 0; i < enemyDeck.battleCardList.Count; i++)
		{
            if (enemyDeck.battleCardList[i].IsDead() == false && IsPassFilter(enemyDeck.battleCardList[i], tbl_card_skill_area))
			{
				compareCardList[index] = i;
				index++;
			}
		}

        // Only the first putNum entries of resultCardList are read back. They are used as indices
        // into the same deck list, so the values written there must come from the indices gathered
        // in compareCardList.
        int putNum = Util.RandArrayInt(resultCardList, count, compareCardList, setSize);
        for (int i = 0; i < putNum; i++)
		{
            _targetBattleCardList.Add(enemyDeck.battleCardList[resultCardList[i]]);
		}
	}

    /// <summary>
    /// Searches the side opposite the trigger and keeps living cards whose GetTypePosition equals
    /// linePosition, which the switch passes as 1, 2 or 3.
    /// </summary>
    private void FindEnemyLine(BattleCard triggerBattleCard, int linePosition, design.tbl_card_skill_area tbl_card_skill_area)
	{
        _targetBattleCardList.Clear();

        TCGDeckManager.Deck enemyDeck;
        if (triggerBattleCard.IsPlayer())
        {
            enemyDeck = TCGDeckManager.instance.enemyDeck;
        }
        else
        {
            enemyDeck = TCGDeckManager.instance.playerDeck;
        }

        for (int i = 0; i < enemyDeck.battleCardList.Count; i++)
		{
            if (enemyDeck.battleCardList[i].IsDead() == false && enemyDeck.battleCardList[i].GetTypePosition() == linePosition && IsPassFilter(enemyDeck.battleCardList[i], tbl_card_skill_area))
			{
                _targetBattleCardList.Add(enemyDeck.battleCardList[i]);
			}
		}
	}

	/// <summary>
	/// FindAreaTarget passes the triggering card into this parameter, so the opposite side is
	/// chosen relative to the trigger.
	/// </summary>
	private void FindEnemyAll(BattleCard targetBattleCard, design.tbl_card_skill_area tbl_card_skill_area)
	{
        _targetBattleCardList.Clear();

        TCGDeckManager.Deck enemyDeck;
        if (targetBattleCard.IsPlayer())
        {
            enemyDeck = TCGDeckManager.instance.enemyDeck;
        }
        else
        {
            enemyDeck = TCGDeckManager.instance.playerDeck;
        }

        for (int i = 0; i < enemyDeck.battleCardList.Count; i++)
		{
            if (enemyDeck.battleCardList[i].IsDead() == false && IsPassFilter(enemyDeck.battleCardList[i], tbl_card_skill_area))
			{
                _targetBattleCardList.Add(enemyDeck.battleCardList[i]);
			}
		}
	}

	/// <summary>
	/// Player cards are added before enemy cards, so targets are processed in that order by the
	/// effect loops.
	/// </summary>
	private void FindTableAll(design.tbl_card_skill_area tbl_card_skill_area)
	{
        _targetBattleCardList.Clear();

        TCGDeckManager.Deck enemyDeck = TCGDeckManager.instance.playerDeck;
        for (int i = 0; i < enemyDeck.battleCardList.Count; i++)
		{
            if (enemyDeck.battleCardList[i].IsDead() == false && IsPassFilter(enemyDeck.battleCardList[i], tbl_card_skill_area))
			{
                _targetBattleCardList.Add(enemyDeck.battleCardList[i]);
			}
		}
        enemyDeck = TCGDeckManager.instance.enemyDeck;
        for (int i = 0; i < enemyDeck.battleCardList.Count; i++)
		{
            if (enemyDeck.battleCardList[i].IsDead() == false && IsPassFilter(enemyDeck.battleCardList[i], tbl_card_skill_area))
			{
                _targetBattleCardList.Add(enemyDeck.battleCardList[i]);
			}
		}
	}

	/// <summary>
	/// Same rule as FindTargetLine, but the position and deck come from the triggering card.
	/// </summary>
	private void FindTriggerLine(BattleCard triggerBattleCard, int plus, design.tbl_card_skill_area tbl_card_skill_area)
	{
        _targetBattleCardList.Clear();

        int position = triggerBattleCard.GetPosition() + plus;
        if (position >= 1 && position <= 3)
        {
            TCGDeckManager.Deck deck;
            if (triggerBattleCard.IsPlayer())
            {
                deck = TCGDeckManager.instance.playerDeck;
            }
            else
            {
                deck = TCGDeckManager.instance.enemyDeck;
            }

            for (int i = 0; i < deck.battleCardList.Count; i++)
            {
                if (deck.battleCardList[i].IsDead() == false && deck.battleCardList[i].GetPosition() == position && IsPassFilter(deck.battleCardList[i], tbl_card_skill_area))
                {
                    _targetBattleCardList.Add(deck.battleCardList[i]);
                }
            }
        }
	}

	/// <summary>
	/// Despite the Line in its name, this draws from the trigger's whole deck with no position
	/// check. Otherwise it uses the same two-pass counting and the same RandArrayInt contract as
	/// FindTargetAllyRandom.
	/// </summary>
	private void FindTriggerLineRandom(BattleCard triggerBattleCard, int count, design.tbl_card_skill_area tbl_card_skill_area)
	{
        _targetBattleCardList.Clear();

        TCGDeckManager.Deck deck;
        if (triggerBattleCard.IsPlayer())
        {
            deck = TCGDeckManager.instance.playerDeck;
        }
        else
        {
            deck = TCGDeckManager.instance.enemyDeck;
        }

		//setteam size
        int setSize = 0;
        for (int i = 0; i < deck.battleCardList.Count; i++)
		{
            if (deck.battleCardList[i].IsDead() == false && IsPassFilter(deck.battleCardList[i], tbl_card_skill_area))
			{
				setSize++;
			}
		}

        int[] resultCardList = new int[count];
        int[] compareCardList = new int[setSize];

		//compareteam
        int index = 0;
        for (int i = 0; i < deck.battleCardList.Count; i++)
		{
            if (deck.battleCardList[i].IsDead() == false && IsPassFilter(deck.battleCardList[i], tbl_card_skill_area))
			{
				compareCardList[index] = i;
				index++;
			}
		}

        int putNum = Util.RandArrayInt(resultCardList, count, compareCardList, setSize);
        for (int i = 0; i < putNum; i++)
		{
            _targetBattleCardList.Add(deck.battleCardList[resultCardList[i]]);
		}
	}
}
