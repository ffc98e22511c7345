/*
 * Pages through the story notes one map at a time, in the order of the design map list. Each page
 * asks StoryNoteData to rebuild its rows for the selected map, then refills a recycled draggable
 * list whose row objects hold StoryNoteItem. mSelectMap is the only paging state. The Prev button
 * is shown on every map but the first; the Next button is shown only when the following map's
 * first stage is cleared. A coroutine waits a frame step before initialising the panel and setting
 * its scroll, and ChangeIndexDelegate picks one of four layouts for each row.
 */
using System.Collections;
using System.Collections.Generic;
using design;
using UnityEngine;

public class StoryNote : SingletonMonoBehaviour<StoryNote> {
    public UIDraggablePanel2 mDragPanel;

    public SpringPanel mCenterOnChild;

    public GameObject mBtnPrev;

    public GameObject mBtnNext;

    public GameObject mItemPrefab;

    public GameObject mItemPrefab2;

    public GameObject m_StoryMemo;

    public GameObject m_StoryMemoTouchOff;

    public GameObject RootObject { get { return m_StoryMemo; } }

    public GameObject SkipObject { get { return m_StoryMemoTouchOff; } }

    public GameObject m_oMapSubButtonParentObj;

    /// <summary>
    /// Index into Singleton&lt;DesignTable&gt;.Ins.data.map.list of the map whose notes are shown;
    /// OnEnable resets it to 0.
    /// </summary>
    private int mSelectMap;

    /// <summary>
    /// True only when another map follows the current one and the first stage of that map counts as
    /// cleared by BossMapManager.IsOnlyClear. The stage list for that map is read at [0], so it
    /// must hold at least one stage.
    /// </summary>
    private bool IsCanNext() {
        if (Singleton<DesignTable>.Ins.data.map.list.Count > this.mSelectMap + 1) {
            uint key = Singleton<DesignTable>.Ins.data.map.list[this.mSelectMap + 1].id;
            List<tbl_stage> list = Singleton<DesignTable>.Ins.data.stage.map_list[key];
            tbl_stage tbl_stage = list[0];
            if (SingletonMonoBehaviour<BossMapManager>.Ins.IsOnlyClear(tbl_stage.id)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Enabling always opens on the first map, with Prev hidden.
    /// </summary>
    private void OnEnable() {
        this.mSelectMap = 0;
        this.mBtnPrev.SetActive(false);
        if (this.IsCanNext()) {
            this.mBtnNext.SetActive(true);
        }
        else {
            this.mBtnNext.SetActive(false);
        }
        Singleton<StoryNoteData>.Ins.LoadNoteData(Singleton<DesignTable>.Ins.data.map.list[this.mSelectMap].id);
        base.StartCoroutine(this.Coroutine_DragAmount());
    }

    /// <summary>
    /// Updates both buttons for a_nIndex, rebuilds the note rows for that map and refills the
    /// panel. A fade-in is played on each page change, though not on the first page shown by
    /// OnEnable.
    /// </summary>
    private void LoadNotePage(int a_nIndex) {
        if (a_nIndex == 0) {
            this.mBtnPrev.SetActive(false);
        }
        else {
            this.mBtnPrev.SetActive(true);
        }
        if (this.IsCanNext()) {
            this.mBtnNext.SetActive(true);
        }
        else {
            this.mBtnNext.SetActive(false);
        }
        Singleton<StoryNoteData>.Ins.LoadNoteData(Singleton<DesignTable>.Ins.data.map.list[a_nIndex].id);
        base.StartCoroutine(this.Coroutine_DragAmount());
        DontDestroy<PopupManager>.Ins.OpenFadeIn();
    }

    public void OnClick_Prev() {
        if (this.mSelectMap == 0) {
            return;
        }
        this.mSelectMap--;
        this.LoadNotePage(this.mSelectMap);
    }

    /// <summary>
    /// The index check only stops at the last map; whether the Next button is visible at all is
    /// decided by IsCanNext.
    /// </summary>
    public void OnClick_Next() {
        if (this.mSelectMap == Singleton<DesignTable>.Ins.data.map.list.Count - 1) {
            return;
        }
        this.mSelectMap++;
        this.LoadNotePage(this.mSelectMap);
    }

    /// <summary>
    /// The fade-in also plays when the notes are closed.
    /// </summary>
    private void OnDisable() {
        DontDestroy<PopupManager>.Ins.OpenFadeIn();
    }

    /// <summary>
    /// The row count is read before the first yield. Init runs after a fixed-update step and the
    /// scroll is set only at the end of the frame, once the rows exist.
    /// </summary>
    private IEnumerator Coroutine_DragAmount() {
        int count = Singleton<StoryNoteData>.Ins.mList.Count;
        yield return new WaitForFixedUpdate();
        this.mDragPanel.Init(count, 0, new UIDraggablePanel2.ChangeIndexDelegate(this.ChangeIndexDelegate));
        yield return new WaitForEndOfFrame();
        this.mDragPanel.SetDragAmount(0f, -1f, false);
        yield break;
    }

    /// <summary>
    /// Row layout follows which fields are set. A non-empty mNameData gives a clear header with
    /// name and date. Otherwise an empty mCharacterData gives a plain message carrying the cutscene
    /// name. Otherwise a portrait is loaded from Art_Portrait_JR/ plus mCharacterData, on the left
    /// or right side according to mIsLeft. strCutSceneName is cleared first so a recycled row does
    /// not keep an earlier cutscene.
    /// </summary>
    private void ChangeIndexDelegate(UIListItem a_cItem, int a_nIndex) {
        StoryNoteItem noteItem = a_cItem.goHandle.GetComponent<StoryNoteItem>();
        noteItem.strCutSceneName = string.Empty;
        // bCutOff rows show the separator line.
        if (Singleton<StoryNoteData>.Ins.mList[a_nIndex].bCutOff) {
            noteItem.mLine.SetActive(true);
        }
        else {
            noteItem.mLine.SetActive(false);
        }
        if (!string.IsNullOrEmpty(Singleton<StoryNoteData>.Ins.mList[a_nIndex].mNameData)) {
            noteItem.lbClearName.text = Singleton<StoryNoteData>.Ins.mList[a_nIndex].mNameData;
            noteItem.lbClearDate.text = Singleton<StoryNoteData>.Ins.mList[a_nIndex].mDateData;
            noteItem.mClearInfo.SetActive(true);
            noteItem.mCharInfo_Left.SetActive(false);
            noteItem.mCharInfo_Right.SetActive(false);
            noteItem.mNoteMessage.SetActive(false);
        }
        else if (string.IsNullOrEmpty(Singleton<StoryNoteData>.Ins.mList[a_nIndex].mCharacterData)) {
            noteItem.lbNoteMessage.text = Singleton<StoryNoteData>.Ins.mList[a_nIndex].mDialogData;
            noteItem.strCutSceneName = Singleton<StoryNoteData>.Ins.mList[a_nIndex].mCutSceneData;
            noteItem.mClearInfo.SetActive(false);
            noteItem.mCharInfo_Left.SetActive(false);
            noteItem.mCharInfo_Right.SetActive(false);
            noteItem.mNoteMessage.SetActive(true);
        }
        else if (Singleton<StoryNoteData>.Ins.mList[a_nIndex].mIsLeft) {
            noteItem.lbCharName_Left.text = Singleton<StoryNoteData>.Ins.mList[a_nIndex].mStrNameData;
            noteItem.lbDialog_Left.text = Singleton<StoryNoteData>.Ins.mList[a_nIndex].mDialogData;
            Texture mainTexture = AssetBundles.Data.Load("Art_Portrait_JR/" + Singleton<StoryNoteData>.Ins.mList[a_nIndex].mCharacterData) as Texture;
            noteItem.texture_left.mainTexture = mainTexture;
            noteItem.mClearInfo.SetActive(false);
            noteItem.mCharInfo_Left.SetActive(true);
            noteItem.mCharInfo_Right.SetActive(false);
            noteItem.mNoteMessage.SetActive(false);
        }
        else {
            noteItem.lbCharName_Right.text = Singleton<StoryNoteData>.Ins.mList[a_nIndex].mStrNameData;
            noteItem.lbDialog_Right.text = Singleton<StoryNoteData>.Ins.mList[a_nIndex].mDialogData;
            Texture mainTexture2 = AssetBundles.Data.Load("Art_Portrait_JR/" + Singleton<StoryNoteData>.Ins.mList[a_nIndex].mCharacterData) as Texture;
            noteItem.texture_right.mainTexture = mainTexture2;
            noteItem.mClearInfo.SetActive(false);
            noteItem.mCharInfo_Left.SetActive(false);
            noteItem.mCharInfo_Right.SetActive(true);
            noteItem.mNoteMessage.SetActive(false);
        }
        // Rows may arrive inactive; they are shown only after being filled.
        if (!a_cItem.goHandle.activeSelf) {
            a_cItem.goHandle.SetActive(true);
        }
    }
}
