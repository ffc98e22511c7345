/*
 * Half a second after start, loads the AdventureMenu level in the TALMERIA_CI state.
 */
using UnityEngine;

public class OTPError : MonoBehaviour {
    private void Start() {
        base.Invoke("LoadTalmeriaCI", 0.5f);
    }

    private void LoadTalmeriaCI() {
        DontDestroy<StateManager>.Ins.LoadLevel("AdventureMenu", StateManager.eState.TALMERIA_CI);
    }
}
