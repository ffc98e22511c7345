/*
 * Shows the clear count and a grade icon for the boss map currently selected in BossMapManager.
 * Update recomputes only when Current changes, and treats Current as a 1-based index into mapList.
 * A count under 5 shows the first grade object, 5 to 9 the second, and 10 or more the third.
 */
using System;
using UnityEngine;

public class MapClearAchievment : MonoBehaviour 
{
	public GameObject[] objectArrayGrade;
	public UILabel LabelCount;
	public GameObject panelDescription;
	
	/// <summary>
	/// Starts at -1 so the first Update always fills the display.
	/// </summary>
	private int MapNo = -1;
	
	private void Update()
	{
		if (MapNo == BossMapManager.Instance.Current)
			return;
		
		MapNo = BossMapManager.Instance.Current;
		
		uint count = 0;
		
		// A map beyond the loaded list keeps a count of 0 and so the lowest grade.
		if ((BossMapManager.Instance.Current-1) < Singleton<Global>.instance.m_mapListData.mapList.Count)
		{
			count = Singleton<Global>.instance.m_mapListData.mapList[BossMapManager.Instance.Current-1].clear_count;
		}
		
		LabelCount.text = count.ToString();

		if (count < 5)
		{
			objectArrayGrade[0].SetActive(true);
			objectArrayGrade[1].SetActive(false);
			objectArrayGrade[2].SetActive(false);
		}
		else if (count < 10)
		{
			objectArrayGrade[0].SetActive(false);
			objectArrayGrade[1].SetActive(true);
			objectArrayGrade[2].SetActive(false);
		}
		else
		{
			objectArrayGrade[0].SetActive(false);
			objectArrayGrade[1].SetActive(false);
			objectArrayGrade[2].SetActive(true);
		}
	}
	
	public void OnClick_Grade()
	{
		// Turning the panel off and on again restarts it even when it is already showing.
		panelDescription.SetActive(false);
		panelDescription.SetActive(true);
	}
	
	private void OnDisable()
	{
		// The description is hidden whenever this object is disabled, so it does not stay open on
		// return.
		panelDescription.SetActive(false);
	}
}
