/*
 * Plays the sound effect numbered soundId through SoundFXManager when clicked.
 */
using UnityEngine;

public class ClickPlaySound : MonoBehaviour
{
	public int soundId;
	
	void OnClick()
	{
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID((uint)soundId,1.0f );
	}
}
