/*
 * Shows cp plus bonus_cp as one number in the attached label, refreshed on enable and every frame
 * once account info exists.
 */
using UnityEngine;

public class TopUICP : MonoBehaviour 
{	
	UILabel label = null;
	
	void Awake()
	{
		label = GetComponent<UILabel>();
	}
	
	void OnEnable()
	{
		UpdateUI();
	}
	
	void Update()
	{
		UpdateUI();
	}
	
	void UpdateUI()
	{
		if( Global.Instance.AccountInfo == null )
			return;
		
		label.text = ( Global.Instance.AccountInfo.info.cp + Global.Instance.AccountInfo.info.bonus_cp ).ToString();
	}
}
