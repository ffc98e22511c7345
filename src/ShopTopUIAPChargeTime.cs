/*
 * Shows the time left until the next AP charge as mm:ss on the attached label, recomputed on
 * enable and on every frame.
 */
using System;
using UnityEngine;

public class ShopTopUIAPChargeTime : MonoBehaviour {
    private UILabel _label;

    private void Awake() {
        this._label = base.GetComponent<UILabel>();
    }

    private void OnEnable() {
        this.UpdateUI();
    }

    private void Update() {
        this.UpdateUI();
    }

    private void UpdateUI() {
        if (Singleton<Global>.Ins.AccountInfo == null) {
            return;
        }
        // Once AP is at or above max_ap, the label is cleared instead of showing a time.
        if (Singleton<Global>.Ins.AccountInfo.info.ap >= Singleton<Global>.Ins.AccountInfo.info.max_ap) {
            this._label.text = string.Empty;
            return;
        }
        // Elapsed time is prevRefDiaChargeTime minus ShopOpenTime, taken from ap_remain_time and
        // floored at 0. For example, 125 seconds left shows "02:05".
        TimeSpan timeSpan = Singleton<Global>.Ins.prevRefDiaChargeTime - Singleton<Global>.Ins.ShopOpenTime;
        int passedSec = (int)timeSpan.TotalSeconds;
        int remainSec = Singleton<Global>.Ins.AccountInfo.info.ap_remain_time - passedSec;
        if (remainSec < 0) {
            remainSec = 0;
        }
        int minutes = remainSec / 60;
        int seconds = remainSec - minutes * 60;
        this._label.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }
}
