/*
 * Deck buff selection popup. Start copies the current deck's buff id slots into _checkIds, counts
 * the non-zero ones, and builds a scrolling list with one item per buff group row, which
 * ChangeIndexDelegate fills using GetItemState. CheckAdd and CheckSub edit _checkIds in place,
 * keeping chosen ids packed at the front and zeros after them. Update redraws the count and six
 * stat totals every frame from that list, and saving sends _checkIds for the deck and applies the
 * deck returned by the server.
 */
using System.Collections.Generic;
using design;
using Client.Enum;
using UnityEngine;

public class PopupDeckBuffList : MonoBehaviour
{
    public UIDraggablePanel2 uiDragPanel;

    public UILabel CheckCountLabel;
    public UILabel MaxCountLabel;
    public UILabel AttackStatLabel;
    public UILabel HealStatLabel;
    public UILabel HpStatLabel;
    public UILabel CostStatLabel;
    public UILabel TurnCostStatLabel;
    public UILabel TimeStatLabel;

    private byte _deckNo;
    /// <summary>
    /// Fixed-length slot list whose length comes from the deck's card_deck_buff_ids and never
    /// changes; 0 marks an empty slot.
    /// </summary>
    private List<uint> _checkIds = new List<uint>();

    /// <summary>
    /// Number of non-zero slots, kept in step by CheckAdd and CheckSub and compared with
    /// useBuffCount in GetItemState.
    /// </summary>
    private int _checkCount = 0;
    public int checkCount
    {
        get { return _checkCount; }
        set { _checkCount = value; }
    }

    void Start()
    {
        // When the two table counts differ, it logs and returns before the list is initialised or
        // the max count label is set; Update still runs and shows zero totals.
        if(DesignTable.Instance.tbl_bit.tbl_card_deck_buff_group.list.Count != DesignTable.Instance.LoadedObjects.card_deck_buff_by_condition.ids.Count)
        {
            Util.LogError("PopupDeckBuffList Error:card_deck_buff.list.Count != card_deck_buff_by_condition.list.Count");
            return;
        }

        checkCount = 0;

        _deckNo = CardDeckManager.Instance.currentCardDeck.deck_no;
        _checkIds.Clear();
        for(int i=0; i<CardDeckManager.Instance.currentCardDeck.card_deck_buff_ids.Count; i++)
        {
            _checkIds.Add(CardDeckManager.Instance.currentCardDeck.card_deck_buff_ids[i]);

            // Only positive ids are counted, because zeros are empty slots.
            if(CardDeckManager.Instance.currentCardDeck.card_deck_buff_ids[i] > 0)
            {
                checkCount++;
            }
        }

        MaxCountLabel.text = Global.Instance.m_cardDeckBuffListData.useBuffCount.ToString();

        int list_cnt = DesignTable.Instance.tbl_bit.tbl_card_deck_buff_group.list.Count; 
        uiDragPanel.Init(list_cnt, 0, ChangeIndexDelegate);
    }

    /// <summary>
    /// Acts only on an Unlock item, meaning one that is owned, not chosen, and under the limit. It
    /// fills the first empty slot, stops if the id is met first, and changes nothing when no slot
    /// is zero. For example, slots [5,0,0] plus id 8 become [5,8,0] with checkCount 2.
    /// </summary>
    public void CheckAdd(int _idx)
    {
        DeckBuffListItem.EState _state = GetItemState(_idx);

        if(_state == DeckBuffListItem.EState.Unlock)
        {
            var _value = DesignTable.Instance.tbl_bit.tbl_card_deck_buff_group.list[_idx];
            
            for(int i=0; i<_checkIds.Count; i++)
            {
                if(_checkIds[i] == _value.id) 
                { 
                    break; 
                } 
                else if(_checkIds[i] == 0)
                {
                    checkCount++;

                    _checkIds[i] = _value.id;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Removes the id, shifts the later slots left and puts 0 at the end, so the remaining picks
    /// keep their order. For example, [5,8,9] without 5 becomes [8,9,0].
    /// </summary>
    public void CheckSub(int _idx)
    {
        DeckBuffListItem.EState _state = GetItemState(_idx);

        if(_state == DeckBuffListItem.EState.Check)
        {
            var _value = DesignTable.Instance.tbl_bit.tbl_card_deck_buff_group.list[_idx];

            for(int i=0; i<_checkIds.Count; i++)
            {
                if(_checkIds[i] == _value.id)
                {
                    for (int j = i; j < _checkIds.Count-1; j++)
                    {
                        _checkIds[j] = _checkIds[j + 1];
                    }

                    _checkIds[_checkIds.Count-1] = 0;
                    checkCount--;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Because totals are recomputed every frame, the labels follow CheckAdd and CheckSub without
    /// an explicit refresh.
    /// </summary>
    void Update()
    {
        CheckCountLabel.text = checkCount.ToString();

        uint attackStat = GetTotalBuffStat(eBuffStat.Attack);
        uint healStat = GetTotalBuffStat(eBuffStat.Heal);
        uint hpStat = GetTotalBuffStat(eBuffStat.Hp);
        uint costStat = GetTotalBuffStat(eBuffStat.Cost);
        uint turnCostStat = GetTotalBuffStat(eBuffStat.TcgCost);
        uint timeStat = GetTotalBuffStat(eBuffStat.Time);

        AttackStatLabel.text = GetStatText(attackStat, false);
        HealStatLabel.text = GetStatText(healStat, false);
        HpStatLabel.text = GetStatText(hpStat, false);
        CostStatLabel.text = GetStatText(costStat, true);
        TurnCostStatLabel.text = GetStatText(turnCostStat, false);
        TimeStatLabel.text = GetStatText(timeStat, false);
    }

    /// <summary>
    /// Zero shows as "0" with no sign, and only callers passing true get a minus. For example, a
    /// cost of 3 shows "-3" and an attack of 3 shows "+3".
    /// </summary>
    private string GetStatText(uint _value, bool _isMinus)
    {
        if (_value == 0)
        {
            return "0";
        }
        else if (_isMinus)
        {
            return string.Format("-{0}", _value);
        }
        else
        {
            return string.Format("+{0}", _value);
        }
    }

    /// <summary>
    /// Sums one column of the buff group rows over the non-zero slots. The dic lookup throws
    /// KeyNotFoundException if a slot id is missing from the table.
    /// </summary>
    private uint GetTotalBuffStat(eBuffStat _stat)
    {
        uint _retValue = 0;

        switch (_stat)
        {
            case eBuffStat.Attack:
                for (int i = 0; i < _checkIds.Count; i++)
                {
                    if (_checkIds[i] > 0)
                    {
                        _retValue += DesignTable.Instance.tbl_bit.tbl_card_deck_buff_group.dic[_checkIds[i]].value;
                    }
                }
                break;

            case eBuffStat.Heal:
                for (int i = 0; i < _checkIds.Count; i++)
                {
                    if (_checkIds[i] > 0)
                    {
                        _retValue += DesignTable.Instance.tbl_bit.tbl_card_deck_buff_group.dic[_checkIds[i]].value;
                    }
                }
                break;

            case eBuffStat.Hp:
                for (int i = 0; i < _checkIds.Count; i++)
                {
                    if (_checkIds[i] > 0)
                    {
                        _retValue += DesignTable.Instance.tbl_bit.tbl_card_deck_buff_group.dic[_checkIds[i]].hp;
                    }
                }
                break;

            case eBuffStat.Cost:
                for (int i = 0; i < _checkIds.Count; i++)
                {
                    if (_checkIds[i] > 0)
                    {
                        _retValue += DesignTable.Instance.tbl_bit.tbl_card_deck_buff_group.dic[_checkIds[i]].cost;
                    }
                }
                break;

            case eBuffStat.TcgCost:
                for (int i = 0; i < _checkIds.Count; i++)
                {
                    if (_checkIds[i] > 0)
                    {
                        _retValue += DesignTable.Instance.tbl_bit.tbl_card_deck_buff_group.dic[_checkIds[i]].turn_cost;
                    }
                }
                break;

            case eBuffStat.Time:
                for (int i = 0; i < _checkIds.Count; i++)
                {
                    if (_checkIds[i] > 0)
                    {
                        _retValue += DesignTable.Instance.tbl_bit.tbl_card_deck_buff_group.dic[_checkIds[i]].limit_time;
                    }
                }
                break;
        }

        return _retValue;
    }

    /// <summary>
    /// State is decided in order. It starts as Lock, becomes Unlock if the account's owned list has
    /// the row's id, and becomes Check if the id sits in a slot. An Unlock item then turns UnCheck
    /// once checkCount reaches useBuffCount. For example, with useBuffCount 2 and two ids chosen,
    /// every other owned item is UnCheck while the chosen two stay Check.
    /// </summary>
    public DeckBuffListItem.EState GetItemState(int _idx)
    {
        var ret = DeckBuffListItem.EState.Lock;
        for(int i=0; i<Global.Instance.m_cardDeckBuffListData.cardDeckBuffList.Count; i++)
        {
            if(Global.Instance.m_cardDeckBuffListData.cardDeckBuffList[i].card_deck_buff_id == DesignTable.Instance.tbl_bit.tbl_card_deck_buff_group.list[_idx].id)
            {
                ret = DeckBuffListItem.EState.Unlock;
                break;
            }
        }

        for(int i=0; i<_checkIds.Count; i++)
        {
            if (_checkIds[i] == DesignTable.Instance.tbl_bit.tbl_card_deck_buff_group.list[_idx].id)
            {
                // A chosen id that the account does not own is logged but still reported as Check.
                if (ret != DeckBuffListItem.EState.Unlock)
                {
                    Util.LogError("Check Error : ret != DeckBuffListItem.EState.Unlock");
                }

                ret = DeckBuffListItem.EState.Check;
                break;
            }
        }

        if (checkCount >= Global.Instance.m_cardDeckBuffListData.useBuffCount && ret == DeckBuffListItem.EState.Unlock)
        {
            ret = DeckBuffListItem.EState.UnCheck;
        }

        return ret;
    }

    private void ChangeIndexDelegate(UIListItem _item, int _dataIndex)
    {
        DeckBuffListItem deckBuffListItem = _item.cachedGameObject.GetComponent<DeckBuffListItem>();
        deckBuffListItem.UpdateUI(GetItemState(_dataIndex), _dataIndex);

        // Pooled list items may arrive inactive, so they are switched on once filled.
        if(!_item.cachedGameObject.activeSelf)
        {
            _item.cachedGameObject.SetActive(true);
        }
    }

    public void OnClick_SaveBuff()
    {
        ReqSetCardDeckBuff();
    }

    public void OnClick_Close()
    {
        PopupManager.Instance.ClosePopup();
    }

    #region [1102 카드 덱 버프 설정]
    private void ReqSetCardDeckBuff()
    {
        SendPacket.Instance.ReqSetCardDeckBuff(_deckNo, _checkIds, OnResSetCardDeckBuff);
    }

    /// <summary>
    /// Casts the response to the deck row, applies it through CardDeckManager, and opens a default
    /// message popup; this popup is not closed here.
    /// </summary>
    private bool OnResSetCardDeckBuff(object _msg)
    {
        var _tbl = (account.tbl_card_deck) _msg;
        CardDeckManager.Instance.ApplyDeckBuff(_tbl);

        PopupManager.Instance.OpenPopupDefault(149u, 156u, null, "Popup_00005");

        return true;
    }
    #endregion

    public void OnTutorial()
    {
    }
}
