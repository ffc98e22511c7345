/*
 * Each frame copies TCGManager's key-lock flag into the label as the text LOCK or UNLOCK.
 */
using UnityEngine;

public class TCGKeyLock : MonoBehaviour {

    public UILabel m_keyLockLabel;

	// Update is called once per frame
	void Update () {
        if (SingletonMonoBehaviour<TCGManager>.Instance.m_isLockKey)
        {
            m_keyLockLabel.text = "LOCK";
        }
        else
        {
            m_keyLockLabel.text = "UNLOCK";
        }
	}
}
