/*
 * Debug buttons: win marks TCGManager's result as a win, switches its state to RESULT and
 * activates this object; lose does nothing; reset reloads the TCGGame scene.
 */
using UnityEngine;

public class TCGGameResultTest : MonoBehaviour {

    public void OnClick_Win()
    {
        SingletonMonoBehaviour<TCGManager>.Instance.m_IsGameResultWin = true;
        SingletonMonoBehaviour<TCGManager>.Instance.SetState(TCGManager.eState.RESULT);
        this.gameObject.SetActive(true);
    }

    public void OnClick_Lose()
    {
    }

    public void OnClick_Reset()
    {
        Application.LoadLevel("TCGGame");
    }
}
