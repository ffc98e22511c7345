/*
 * Keeps the next-step icon hidden each time it is enabled, until OnEvent_Enable stops the sound
 * manager and shows it.
 */
using UnityEngine;

public class DialogNextIcon : MonoBehaviour {

    UISprite spr;
	
	// Use this for initialization
	void Awake () {
	    spr = GetComponent<UISprite>();
	}
	
	void OnEnable () {
	    spr.enabled = false;
	}


    public void OnEvent_Enable()
    {
        SoundFXBGMManager.Instance.Stop();

        spr.enabled = true;
    }
}
