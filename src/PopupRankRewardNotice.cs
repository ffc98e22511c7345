/*
 * Fills a ranking reward notice from the ranking reward design table and text ids, and runs the
 * delegate given to SetUI when it is closed.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupRankRewardNotice : MonoBehaviour {

	PopupEvent.ButtonDelegate m_OKAction;

    public UILabel[] m_typeLabels;

    public UILabel[] m_rangeLabels;

    public UILabel m_titleLabel;

    public void SetUI(string rankRewardTypeStr, PopupEvent.ButtonDelegate action)
    {
        m_OKAction = action;

        List<design.tbl_ranking_reward> rankRewardTable = Singleton<DesignTable>.Instance.LoadedObjects.ranking_reward.rows;

        //순위 범위
        for (int i = 3; i < rankRewardTable.Count ; i++)
        {
            // Rows from index 3 onward map to range labels from 0, so row 3 fills label 0 as
            // "min~max"; m_rangeLabels needs at least Count minus 3 entries.
            m_rangeLabels[i-3].text = string.Format("{0}~{1}", rankRewardTable[i].min_value, rankRewardTable[i].max_value);
        }

        //보상 방식
        m_titleLabel.text = string.Format(Singleton<DesignText>.Instance.GetText(329), rankRewardTypeStr);

        //순위, 플레이어, 코스트, 에너지
        for (int i = 0; i < m_typeLabels.Length; i++)
        {
            // Type labels take consecutive text ids from 343, so label 2 shows text 345.
            m_typeLabels[i].text = Singleton<DesignText>.Instance.GetText((uint)(343+i));
        }
    }

    public void OnClick_Close()
	{
		if (m_OKAction != null)
			m_OKAction();
	}
}
