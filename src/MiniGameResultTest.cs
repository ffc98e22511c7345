/*
 * Holds two empty click handlers for win and lose buttons; neither one does anything yet.
 */
using UnityEngine;

public class MiniGameResultTest : MonoBehaviour {

    public void OnClick_Win()
    {
    }

    public void OnClick_Lose()
    {
    }
}
