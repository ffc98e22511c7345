/*
 * Turns on this object's TweenAlpha once TutorialManager re-opens input, and never turns it off
 * again.
 */
using UnityEngine;

public class TutorialTouch : MonoBehaviour {
	
	private TweenAlpha m_tweenAlpha;
	
	private void Awake() {
		m_tweenAlpha = gameObject.GetComponent<TweenAlpha>();
	}
	
	private void Update () {
		if(SingletonMonoBehaviour<TutorialManager>.Instance.m_IsAction) {
			if(m_tweenAlpha.enabled == false) {
				m_tweenAlpha.enabled = true;
			}
		}
	}
}
