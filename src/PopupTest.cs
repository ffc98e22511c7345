/*
 * Keyboard test hooks: A opens the cheat-clear popup and S closes the current popup, both through
 * the shared PopupManager instance.
 */
using UnityEngine;

public class PopupTest : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
		if( Input.GetKeyDown( KeyCode.A ) ) DontDestroy<PopupManager>.Instance.OpenCheatClear();
		if( Input.GetKeyDown( KeyCode.S ) ) DontDestroy<PopupManager>.Instance.ClosePopup();
	}
	
	private void TestFinish() {
		Debug.Log( "TestFinish!!!" );
	}
}
