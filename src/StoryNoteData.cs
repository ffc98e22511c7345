/*
 * Builds the flat list of NoteData rows that the story note list displays. The map overload walks
 * a map's stages in order and stops at the first stage that is not cleared. Each cleared stage
 * adds a header row, then one row per start dialog line, then one row per end dialog line. Dialog
 * lines that carry a cutscene become a "Cutscene" row holding the scene name. The parameterless
 * overload builds rows for as many leading stages of the design stage list as there are cleared
 * stages in the global stage data, and it leaves out cutscene lines. Both overloads clear mList
 * first.
 */
using System.Collections.Generic;
using UnityEngine;
using design;

public class StoryNoteData : Singleton<StoryNoteData> {
    /// <summary>
    /// One displayed row. Header rows set mNameData and mDateData. Dialog rows set mDialogData and,
    /// when there is a speaker, mStrNameData, mCharacterData (the speaker's card_prefab) and
    /// mIsLeft. mCutSceneData names a cutscene, and bCutOff marks the first end-dialog row of a
    /// stage.
    /// </summary>
    public class NoteData {
        public string mCutSceneData;

        public string mNameData;

        public string mDateData;

        public string mStrNameData;

        public string mCharacterData;

        public string mDialogData;

        public bool mIsLeft;

        public bool bCutOff;
    }
    /// <summary>
    /// Rebuilt from scratch by every LoadNoteData call; StoryNote reads it by row index.
    /// </summary>
    public List<NoteData> mList = new List<NoteData>();

    /// <summary>
    /// a_nUID is a map id, used as the key into both stage.map_list and map.dic.
    /// </summary>
    public void LoadNoteData(uint a_nUID) {
        this.mList.Clear();
        List<tbl_stage> list = Singleton<DesignTable>.Ins.data.stage.map_list[a_nUID];
        for (int i = 0; i < list.Count; i++) {
            tbl_stage tbl_stage = list[i];
            // The walk stops at the first stage that is not cleared, even if later stages are
            // cleared. For stages A (cleared), B (not cleared), C (cleared), only A's rows are
            // built. If the very first stage is not cleared, the result is a single header holding
            // just the map name, with no date.
            if (!SingletonMonoBehaviour<BossMapManager>.Ins.IsOnlyClear(tbl_stage.id)) {
                if (i == 0) {
                    NoteData noteData = new NoteData();
                    noteData.mNameData = Singleton<DesignText>.Ins.GetText(Singleton<DesignTable>.Ins.data.map.dic[a_nUID].name);
                    this.mList.Add(noteData);
                }
                break;
            }
            NoteData stageNote = new NoteData();
            // The first stage's header is prefixed with the map name and a newline.
            if (i == 0) {
                stageNote.mNameData = Singleton<DesignText>.Ins.GetText(Singleton<DesignTable>.Ins.data.map.dic[a_nUID].name) + "\n" + Singleton<DesignText>.Ins.GetText(tbl_stage.name);
            }
            else {
                stageNote.mNameData = Singleton<DesignText>.Ins.GetText(tbl_stage.name);
            }
            stageNote.mDateData = Singleton<DesignText>.Ins.GetText(tbl_stage.stage_date);
            this.mList.Add(stageNote);
            // A dialog id of 0 means the stage has no start dialog.
            if (tbl_stage.start_dialog_id != 0u) {
                List<tbl_dialog> startDialogs = Singleton<DesignTable>.Ins.data.dialog.dialog_list[tbl_stage.start_dialog_id];
                for (int j = 0; j < startDialogs.Count; j++) {
                    NoteData startNote = new NoteData();
                    startNote.bCutOff = false;
                    startNote.mDialogData = Singleton<DesignText>.Ins.GetText(startDialogs[j].dialog);
                    // prev_cut_scene takes precedence over next_cut_scene. In either case the
                    // dialog text is replaced with "Cutscene".
                    if (!string.IsNullOrEmpty(startDialogs[j].prev_cut_scene)) {
                        startNote.mCutSceneData = startDialogs[j].prev_cut_scene;
                        startNote.mDialogData = "Cutscene";
                    }
                    else if (!string.IsNullOrEmpty(startDialogs[j].next_cut_scene)) {
                        startNote.mCutSceneData = startDialogs[j].next_cut_scene;
                        startNote.mDialogData = "Cutscene";
                    }
                    // With character_id 0 no speaker fields are set, so StoryNote shows the row as
                    // a plain message.
                    if (startDialogs[j].character_id != 0u) {
                        tbl_character tbl_character = Singleton<DesignTable>.Ins.data.character.character_list[startDialogs[j].character_id];
                        startNote.mStrNameData = Singleton<DesignText>.Ins.GetText(tbl_character.full_name);
                        startNote.mCharacterData = tbl_character.card_prefab;
                        startNote.mIsLeft = Util.ByteToBool(startDialogs[j].is_left);
                    }
                    this.mList.Add(startNote);
                }
            }
            if (tbl_stage.end_dialog_id != 0u) {
                List<tbl_dialog> endDialogs = Singleton<DesignTable>.Ins.data.dialog.dialog_list[tbl_stage.end_dialog_id];
                for (int k = 0; k < endDialogs.Count; k++) {
                    NoteData endNote = new NoteData();
                    // Only the first end-dialog row is flagged, so StoryNote draws the separator
                    // between the start and end dialogs.
                    if (k == 0) {
                        endNote.bCutOff = true;
                    }
                    else {
                        endNote.bCutOff = false;
                    }
                    endNote.mDialogData = Singleton<DesignText>.Ins.GetText(endDialogs[k].dialog);
                    if (!string.IsNullOrEmpty(endDialogs[k].prev_cut_scene)) {
                        endNote.mCutSceneData = endDialogs[k].prev_cut_scene;
                        endNote.mDialogData = "Cutscene";
                    }
                    else if (!string.IsNullOrEmpty(endDialogs[k].next_cut_scene)) {
                        endNote.mCutSceneData = endDialogs[k].next_cut_scene;
                        endNote.mDialogData = "Cutscene";
                    }
                    if (endDialogs[k].character_id != 0u) {
                        tbl_character tbl_character2 = Singleton<DesignTable>.Ins.data.character.character_list[endDialogs[k].character_id];
                        endNote.mStrNameData = Singleton<DesignText>.Ins.GetText(tbl_character2.full_name);
                        endNote.mCharacterData = tbl_character2.card_prefab;
                        endNote.mIsLeft = Util.ByteToBool(endDialogs[k].is_left);
                    }
                    this.mList.Add(endNote);
                }
            }
        }
    }

    /// <summary>
    /// Only the number of cleared stages in Singleton&lt;Global&gt;.Ins.m_stageListData is used,
    /// not which stages they are. With 3 cleared, stage_list[0] to stage_list[2] are used by
    /// position.
    /// </summary>
    public void LoadNoteData() {
        this.mList.Clear();
        int clearedCount = 0;
        for (int i = 0; i < Singleton<Global>.Ins.m_stageListData.stageList.Count; i++) {
            if (Util.ByteToBool(Singleton<Global>.Ins.m_stageListData.stageList[i].is_only_clear)) {
                clearedCount++;
            }
        }
        for (int j = 0; j < clearedCount; j++) {
            tbl_stage tbl_stage = Singleton<DesignTable>.Ins.data.stage.stage_list[j];
            NoteData noteData = new NoteData();
            noteData.mNameData = Singleton<DesignText>.Ins.GetText(tbl_stage.name);
            noteData.mDateData = Singleton<DesignText>.Ins.GetText(tbl_stage.stage_date);
            this.mList.Add(noteData);
            if (tbl_stage.start_dialog_id != 0u) {
                List<tbl_dialog> list = Singleton<DesignTable>.Ins.data.dialog.dialog_list[tbl_stage.start_dialog_id];
                for (int k = 0; k < list.Count; k++) {
                    // Dialog lines with either cutscene field set are skipped entirely here, and
                    // bCutOff is never set in this overload.
                    if (string.IsNullOrEmpty(list[k].prev_cut_scene) && string.IsNullOrEmpty(list[k].next_cut_scene)) {
                        NoteData noteData2 = new NoteData();
                        noteData2.mDialogData = Singleton<DesignText>.Ins.GetText(list[k].dialog);
                        if (list[k].character_id != 0u) {
                            tbl_character tbl_character = Singleton<DesignTable>.Ins.data.character.character_list[list[k].character_id];
                            noteData2.mStrNameData = Singleton<DesignText>.Ins.GetText(tbl_character.full_name);
                            noteData2.mCharacterData = tbl_character.card_prefab;
                            noteData2.mIsLeft = Util.ByteToBool(list[k].is_left);
                        }
                        this.mList.Add(noteData2);
                    }
                }
            }
            if (tbl_stage.end_dialog_id != 0u) {
                List<tbl_dialog> list2 = Singleton<DesignTable>.Ins.data.dialog.dialog_list[tbl_stage.end_dialog_id];
                for (int l = 0; l < list2.Count; l++) {
                    // End dialogs follow the same rule: lines with a cutscene are dropped, and
                    // speaker fields are filled only when character_id is non-zero.
                    if (string.IsNullOrEmpty(list2[l].prev_cut_scene) && string.IsNullOrEmpty(list2[l].next_cut_scene)) {
                        NoteData noteData3 = new NoteData();
                        noteData3.mDialogData = Singleton<DesignText>.Ins.GetText(list2[l].dialog);
                        if (list2[l].character_id != 0u) {
                            tbl_character tbl_character2 = Singleton<DesignTable>.Ins.data.character.character_list[list2[l].character_id];
                            noteData3.mStrNameData = Singleton<DesignText>.Ins.GetText(tbl_character2.full_name);
                            noteData3.mCharacterData = tbl_character2.card_prefab;
                            noteData3.mIsLeft = Util.ByteToBool(list2[l].is_left);
                        }
                        this.mList.Add(noteData3);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes mList to the debug log using the same precedence StoryNote uses for layouts: header
    /// name, then "Note:" for rows without a character, then character and dialog.
    /// </summary>
    private void PrintLog() {
        for (int i = 0; i < this.mList.Count; i++) {
            if (!string.IsNullOrEmpty(this.mList[i].mNameData)) {
                Debug.Log(this.mList[i].mNameData);
            }
            else if (string.IsNullOrEmpty(this.mList[i].mCharacterData)) {
                Debug.Log("Note:" + this.mList[i].mDialogData);
            }
            else {
                Debug.Log(this.mList[i].mCharacterData + ":" + this.mList[i].mDialogData);
            }
        }
    }
}
