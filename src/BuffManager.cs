/*
 * Keeps a list of Buff entries and adds, applies, queries and removes them against BattleCard
 * objects. AddBuff replaces an existing entry with the same owner card and buff id. Destroy and
 * DestroyPassiveBuff deactivate matching buffs, then purge every inactive entry. The three list
 * properties expose one shared list.
 */
using System;
using System.Collections.Generic;

public class BuffManager
{
	private List<Buff> m_BuffList = new List<Buff>();

	public List<Buff> buffList
	{
		get
		{
			return this.m_BuffList;
		}
	}

	public List<Buff> m_BuffParentObject { get { return this.m_BuffList; } }

	public List<Buff> _BuffList { get { return this.m_BuffList; } }

	public void AddBuff(BattleCard ownerCard, BattleCard targetCard, design.tbl_card_skill skillData, uint buffID, bool isPassive)
	{
		// At most one matching entry is removed; the break leaves the foreach right after Remove,
		// before the changed list is iterated again.
		foreach (Buff current in this.m_BuffList)
		{
			if (current.card.Equals(ownerCard) && current.buffData.id.Equals(buffID))
			{
				this.m_BuffList.Remove(current);
				break;
			}
		}
		Buff item = new Buff(ownerCard, targetCard, skillData, buffID, isPassive);
		this.m_BuffList.Add(item);
	}

	public void ClearBuff()
	{
		this.m_BuffList.Clear();
	}

	public void Destroy(BattleCard card, Common.EBuffDestroyTriggerType destroyType, BattleCard deadCard = null)
	{
		// Only buffs whose destroy trigger equals destroyType are checked: Skill_Card_Dead ends
		// those owned by deadCard, while any other trigger ends a buff by a roll on its
		// destroy_probability.
		for (int i = 0; i < this.m_BuffList.Count; i++)
		{
			if (this.m_BuffList[i].buffData.buff_destroy_trigger_type == (int)destroyType)
			{
				if (destroyType == Common.EBuffDestroyTriggerType.Skill_Card_Dead)
				{
					if (this.m_BuffList[i].card.Equals(deadCard))
					{
						this.m_BuffList[i].isActive = false;
					}
				}
				else if (Util.IsProbability100000000(this.m_BuffList[i].buffData.destroy_probability))
				{
					this.m_BuffList[i].isActive = false;
				}
				if (!this.m_BuffList[i].isActive)
				{
					this.m_BuffList[i].BuffActive(false);
				}
			}
		}
		// Removal waits until after the loop so index i stays valid while BuffActive(false) runs.
		this.m_BuffList.RemoveAll((Buff x) => !x.isActive);
	}

	public void DestroyPassiveBuff(BattleCard card)
	{
		for (int i = 0; i < this.m_BuffList.Count; i++)
		{
			if (this.m_BuffList[i].isPassive)
			{
				this.m_BuffList[i].isActive = false;
				this.m_BuffList[i].BuffActive(false);
			}
		}
		this.m_BuffList.RemoveAll((Buff x) => !x.isActive);
	}

	public void ApplyBuff(BattleCard card, Common.EBuffStatTriggerType statTriggerType)
	{
		if (card != null && statTriggerType != Common.EBuffStatTriggerType.Buff)
		{
			for (int i = 0; i < this.m_BuffList.Count; i++)
			{
				if (this.m_BuffList[i].buffData.buff_stat_trigger_type == (int)statTriggerType)
				{
					// A negative hp is applied as damage of its magnitude, e.g. hp -3 calls
					// DecreaseHP(3).
					if (this.m_BuffList[i].buffData.hp > 0)
					{
						card.IncreaseHP(this.m_BuffList[i].buffData.hp);
					}
					else if (this.m_BuffList[i].buffData.hp < 0)
					{
						card.DecreaseHP(-this.m_BuffList[i].buffData.hp);
					}
					card.AddCost(this.m_BuffList[i].buffData.cost);
					// Value changes only when the buff's card_value_type equals the card's; type 0
					// also adds range, type 1 adds value alone.
					if (this.m_BuffList[i].buffData.card_value_type == 0 && card.GetCardData().card_value_type == 0)
					{
						card.AddValue(this.m_BuffList[i].buffData.value);
						card.AddRange(this.m_BuffList[i].buffData.range);
					}
					else if (this.m_BuffList[i].buffData.card_value_type == 1 && card.GetCardData().card_value_type == 1)
					{
						card.AddValue(this.m_BuffList[i].buffData.value);
					}
				}
			}
		}
	}

	public int GetBuffStat(Buff.eStatType elementType)
	{
		int result = 0;
		for (int i = 0; i < this.m_BuffList.Count; i++)
		{
			// Only trigger type 5 counts; COST, ATTACK, ATTACK_RANGE and HEAL are summed, while
			// HEAL_AREA and HP take the last matching buff's value.
			if (this.m_BuffList[i].buffData.buff_stat_trigger_type == 5)
			{
				switch (elementType)
				{
				case Buff.eStatType.COST:
					result += this.m_BuffList[i].buffData.cost;
					break;
				case Buff.eStatType.ATTACK:
					result += this.m_BuffList[i].buffData.value;
					break;
				case Buff.eStatType.ATTACK_RANGE:
					result += this.m_BuffList[i].buffData.range;
					break;
				case Buff.eStatType.HEAL:
					result += this.m_BuffList[i].buffData.value;
					break;
				case Buff.eStatType.HEAL_AREA:
					result = this.m_BuffList[i].buffData.range;
					break;
				case Buff.eStatType.HP:
					result = this.m_BuffList[i].buffData.hp;
					break;
				}
			}
		}
		return result;
	}

	public int GetBuffHP(BattleCard charaCard)
	{
		int result = 0;
		for (int i = 0; i < this.m_BuffList.Count; i++)
		{
			// Yields the hp of the last trigger-type-5 buff owned by charaCard, or 0 when none
			// matches.
			if (this.m_BuffList[i].buffData.buff_stat_trigger_type == 5 && this.m_BuffList[i].card.Equals(charaCard))
			{
				result = this.m_BuffList[i].buffData.hp;
			}
		}
		return result;
	}

	public bool IsHaveStateEffect(Common.EBuffStateEffectType type)
	{
		for (int i = 0; i < this.m_BuffList.Count; i++)
		{
			if (this.m_BuffList[i].buffData.buff_state_effect_type == (int)type)
			{
				return true;
			}
		}
		return false;
	}
}
