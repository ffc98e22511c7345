/*
 * Sorts the card list shown in the deck-setting scroll view by cost, value, HP or type. Each
 * OnClickSort method flips its own direction flag, reads the list from CardDeckSettingManager and
 * sorts it through CardInventoryManager.SortFilter. It then writes the list back, resets the
 * draggable panel and records the criterion. LastSort can then reapply the most recent cost, value
 * or HP sort after the list changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeckSort : MonoBehaviour 
{
	/// <summary>
	/// Criterion of the most recent OnClickSort call; read by GetLastSort and LastSort.
	/// </summary>
	private CardInventoryManager.ESortState m_eSortState;

	private bool m_bSortCost = true;
    private bool m_bSortValue = true;
    private bool m_bSortHP = true;
    private bool m_bSortType = true;

	// Use this for initialization
	void Start () 
	{

	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Resets the direction flags and applies the default descending-grade sort; the recorded
	/// criterion is left as it was.
	/// </summary>
	public void InitStartSort()
    {
        SetStartSort();
        CardInventoryManager.Instance.SortDescendingGrade(CardDeckSettingManager.Instance.GetCardList());
    }

    /// <summary>
    /// Sets the cost, value and HP flags to true, so the next click on one of those buttons flips
    /// the flag and sorts with false.
    /// </summary>
    public void SetStartSort()
    {
        m_bSortCost = true;
        m_bSortValue = true;
        m_bSortHP = true;
    }

	public CardInventoryManager.ESortState GetLastSort()
	{
		return m_eSortState;
	}

    public void LastSort()
    {
        // Each branch flips the flag here and the OnClickSort call flips it back, so the stored
        // direction is reapplied rather than reversed. A recorded Type sort has no branch here and
        // ends in the grade sort below.
        if (m_eSortState == CardInventoryManager.ESortState.Cost)
        {
            m_bSortCost = !m_bSortCost;
            OnClickSortCost();
        }
        else if (m_eSortState == CardInventoryManager.ESortState.Value)
        {
            m_bSortValue = !m_bSortValue;
            OnClickSortValue();
        }
        else if (m_eSortState == CardInventoryManager.ESortState.HP)
        {
            m_bSortHP = !m_bSortHP;
            OnClickSortHP();
        }
        else
        { //기본 카드 정렬으로 해줌
            CardInventoryManager.Instance.SortDescendingGrade(CardDeckSettingManager.Instance.GetCardList());
        }
    }

    //오름차순 내림차순 버튼 토글
    public void OnClickSortCost()
    {
		m_bSortCost = !m_bSortCost;
        List<Card> CardGradeList = CardDeckSettingManager.Instance.GetCardList();
        CardInventoryManager.Instance.SortFilter(CardGradeList, CardInventoryManager.ESortState.Cost, m_bSortCost);
        CardDeckSettingManager.Instance.SetCardList(CardGradeList);
        CardDeckSettingManager.Instance.ScrollviewPanel.InitDraggablePanel();

		m_eSortState = CardInventoryManager.ESortState.Cost;
    }

    public void OnClickSortValue()
    {
		m_bSortValue = !m_bSortValue;
        List<Card> CardGradeList = CardDeckSettingManager.Instance.GetCardList();
        CardInventoryManager.Instance.SortFilter(CardGradeList, CardInventoryManager.ESortState.Value, m_bSortValue);
        CardDeckSettingManager.Instance.SetCardList(CardGradeList);
        CardDeckSettingManager.Instance.ScrollviewPanel.InitDraggablePanel();

		m_eSortState = CardInventoryManager.ESortState.Value;
    }

    public void OnClickSortHP()
    {
		m_bSortHP = !m_bSortHP;
        List<Card> CardGradeList = CardDeckSettingManager.Instance.GetCardList();
        CardInventoryManager.Instance.SortFilter(CardGradeList, CardInventoryManager.ESortState.HP, m_bSortHP);
        CardDeckSettingManager.Instance.SetCardList(CardGradeList);
        CardDeckSettingManager.Instance.ScrollviewPanel.InitDraggablePanel();

		m_eSortState = CardInventoryManager.ESortState.HP;
    }

    public void OnClickSortType()
    {
		m_bSortType = !m_bSortType;
        List<Card> CardGradeList = CardDeckSettingManager.Instance.GetCardList();
        CardInventoryManager.Instance.SortFilter(CardGradeList, CardInventoryManager.ESortState.Type, m_bSortType);
        CardDeckSettingManager.Instance.SetCardList(CardGradeList);
        CardDeckSettingManager.Instance.ScrollviewPanel.InitDraggablePanel();

		m_eSortState = CardInventoryManager.ESortState.Type;
    }
}
