/*
 * Shows the account's current and maximum AP as "ap/max_ap" in the attached label, refreshed on
 * enable and every frame once account info exists.
 */
using UnityEngine;

public class TopUIAP : MonoBehaviour 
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
		
		label.text = string.Format("{0}/{1}", Global.Instance.AccountInfo.info.ap, Global.Instance.AccountInfo.info.max_ap );
	}
}
