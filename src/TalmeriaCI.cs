/*
 * When its tween finishes, starts a fade-in and switches the app state to TITLE, passing the
 * enable and disable tween directions.
 */
using UnityEngine;

public class TalmeriaCI : MonoBehaviour {

	// トップのタイトルへ遷移する
	public void OnFinish_Tween() {
		// ポップアップ始動
		PopupManager.Instance.OpenFadeIn();
		StateManager.Instance.SetState(StateManager.eState.TITLE, MenuEnableTween.eDir.ENABLE_TO_UP, MenuEnableTween.eDir.DISABLE_TO_DOWN );
	}

}
