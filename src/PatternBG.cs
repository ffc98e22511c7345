/*
 * In Awake, collects the UITweeners under each direct child, the child itself included. Each time
 * the object is enabled, they are all restarted from the beginning.
 */
using System.Collections.Generic;
using UnityEngine;

public class PatternBG : MonoBehaviour {
    private List<UITweener> goAniList = new List<UITweener>();

    private void Awake() {
        foreach (Transform main_transform in base.transform) {
            for (int i = 0; i < main_transform.GetComponentsInChildren<UITweener>().Length; i++) {
                this.goAniList.Add(main_transform.GetComponentsInChildren<UITweener>()[i]);
            }
        }
    }

    private void OnEnable() {
        for (int i = 0; i < this.goAniList.Count; i++) {
            this.goAniList[i].ResetToBeginning();
            this.goAniList[i].PlayForward();
        }
    }
}
