/*
 * Wraps a player-owned card record, an account.tbl_card, whose level, cost, HP, value and range
 * are read directly by the getters. Static data such as grade, rarity, type, leader flag and
 * skills is looked up in DesignTable by card_id on every call. One of the SetTableData overloads
 * must run first; until then CardData is null.
 */
using UnityEngine;
using System.Collections.Generic;

//카드는 정적인 테이블데이터
public class Card
{
    //원래 카드는 코드와 타입으로 정보들을 받아오는데 상대의 레벨에따른 능력치를 출력해야 하기 때문에 아래에 사용
    public enum eStatus
    {
        NAME,
        COST,
        ATTACK,
        HEAL,
        HP,
        ATTACK_RANGE,
        DEFENCE,

        MAX
    };

    public account.tbl_card CardData { get; private set; }
    public uint Id
    {
        get { return CardData.card_id; }
    }
    public account.tbl_card _Card { get { return CardData; } }
    public account.tbl_card m_card { get { return CardData; } }
    public account.tbl_card status { get { return CardData; } }
    public uint UID { get { return Id; } }
    public uint cardID { get { return Id; } }

    /// <summary>
    /// Builds a fresh level-1 record from the design table's base stats, with no deck assigned
    /// (card_deck_id 0); both id and card_id are set to the design id.
    /// </summary>
    public void SetTableData(uint _id)
    {
        design.tbl_card tblCard = Singleton<DesignTable>.I.LoadedObjects.card.ids[_id];

        CardData = new account.tbl_card();
        CardData.id = _id;
        CardData.card_id = _id;        
        CardData.level = 1;
        CardData.cost = tblCard.cost;
        CardData.hp = tblCard.hp;
        CardData.value = tblCard.value;
        CardData.range = tblCard.range;
        CardData.card_deck_id = 0;
	}

    public void SetTableData(account.tbl_card data_)
    {
        CardData = data_;
    }


    public uint GetCardId()
    {
        return Id;
    }


    public design.tbl_card GetCardData()
    {
        return Singleton<DesignTable>.I.LoadedObjects.card.ids[Id];
    }

    public design.tbl_card_type GetTypeData()
    {
        return Singleton<DesignTable>.I.LoadedObjects.card_type.ids[GetCardData().card_type_id];
    }

    public byte GetGrade()
    {
        return GetCardData().grade;
    }
    
    public byte GetRareType()
    {
        return GetCardData().rarity_type;
    }


    public uint GetLevel()
    {
        return CardData.level;
    }

    public int GetCost()
    {
        return CardData.cost;
    }

    public uint GetHP()
    {
        return CardData.hp;
    }

    public uint GetValue()
    {
        return CardData.value;
    }

    public uint GetRange()
    {
        return CardData.range;
    }

    public bool IsLeader()
    {
        return Util.ByteToBool(GetTypeData().is_leader);
    }

    /// <summary>
    /// Scans the skill slots, skipping empty ids of 0. It is true if any skill with trigger type 8
    /// is unlocked at the given level.
    /// </summary>
    public bool IsHaveDefenseSkill(uint level)
    {
        for(int i=0;i<GetCardData ().skill_id.Count;++i)
        {
            uint iDDt = GetCardData ().skill_id [i];
            if (iDDt != 0)
            { 
                design.tbl_card_skill skill_data = Singleton<DesignTable>.I.LoadedObjects.card_skill.ids[GetCardData ().skill_id [i]];
                if (skill_data.card_skill_trigger_type == 8)
                {
                    if (GetSkillOpen(i, level))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// A slot is unlocked when its open level is at most the given level. An open level of 5 is
    /// already unlocked at level 5.
    /// </summary>
    public bool GetSkillOpen(int open_index, uint level)
    {
        if (GetCardData().skill_open_level[open_index] <= level) return true;

        return false;
    }

    /// <summary>
    /// Reuses the shared Util.pStringBuilder, clearing it first. The first unlocked skill whose
    /// description is not "NULL" (case-insensitive) is headed by its name before the first
    /// underscore, in angle brackets. Later descriptions follow on new lines. If nothing is added,
    /// text 180 is returned.
    /// </summary>
    public string GetSkillText(uint openLevel)
    {
        bool bName = true;
        Util.pStringBuilder.Remove(0, Util.pStringBuilder.Length);
        for (int i = 0; i < GetCardData().skill_id.Count; ++i)
        {
            uint iDDt = GetCardData ().skill_id [i];
            if (iDDt != 0)
            {
                design.tbl_card_skill tblSkill = Singleton<DesignTable>.I.LoadedObjects.card_skill.ids[iDDt];

                if (GetSkillOpen(i, openLevel))
                {
                    string strText = Singleton<DesignText>.I.GetText (tblSkill.description);
                    if(!strText.ToUpper().Equals("NULL"))
                    {
                        if(bName)
                        {
                            bName = false;
                            Util.pStringBuilder.Append("<").Append(Singleton<DesignText>.I.GetText(tblSkill.name).Split('_')[0]).Append(">").Append("\n").Append(Singleton<DesignText>.I.GetText(tblSkill.description));
                        }
                        else
                        {
                            Util.pStringBuilder.Append("\n").Append(Singleton<DesignText>.I.GetText(tblSkill.description));
                        }
                    }
                }
            }
        }        
        if (Util.pStringBuilder.Length == 0) return Singleton<DesignText>.I.GetText(180);

        return Util.pStringBuilder.ToString();
    }
}
