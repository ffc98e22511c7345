/*
 * Row of the story note list. StoryNote fills its labels, textures and section toggles. Tapping a
 * row that has a cutscene name instantiates the prefab loaded from Art_CutScenes_JR/ plus that
 * name; rows without one do nothing.
 */
using UnityEngine;

public class StoryNoteItem : cUIScrollListBase {
    public GameObject mLine;

    public GameObject mClearInfo;

    public GameObject mCharInfo_Left;

    public GameObject mCharInfo_Right;

    public GameObject mNoteMessage;

    public UILabel lbClearName;

    public UILabel lbClearDate;

    public UITexture texture_left;

    public UILabel lbCharName_Left;

    public UILabel lbDialog_Left;

    public UITexture texture_right;

    public UILabel lbCharName_Right;

    public UILabel lbDialog_Right;

    public UILabel lbNoteMessage;

    public string strCutSceneName;

    public void OnClick_Item() {
        if (!string.IsNullOrEmpty(this.strCutSceneName)) {
            Object.Instantiate(AssetBundles.Data.Load("Art_CutScenes_JR/" + this.strCutSceneName) as GameObject);
        }
    }
}
