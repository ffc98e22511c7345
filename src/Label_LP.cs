using UnityEngine;

/// <summary>
/// Shows the account's LP, refreshed every frame and on enable.
/// </summary>
public class Label_LP : MonoBehaviour {

	UILabel		m_label;

	// Use this for initialization
	void Awake () {
		m_label = this.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		UpdateUI();
	}

	void OnEnable() {
		UpdateUI();
	}

	/// <summary>
	/// UIの更新
	/// </summary>
	void UpdateUI() {
		// No account data yet: the label keeps its previous text.
		if( Global.Instance.AccountInfo == null ) {
			return;
		}

		m_label.text = Global.Instance.AccountInfo.tblAccount.m_LP.ToString();
	}
}
