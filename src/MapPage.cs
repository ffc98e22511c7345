/*
 * Shows the current boss map number over the highest map index as "current/max", refreshed every
 * frame.
 */
using UnityEngine;

public class MapPage : MonoBehaviour 
{
	private UILabel label;
	
	void Start () 
	{
		label = GetComponent<UILabel>();
	}
	
	void Update () 
	{
		label.text = string.Format("{0}/{1}", BossMapManager.Instance.Current, BossMapManager.Instance.MaxMapIndex);
	}
}
