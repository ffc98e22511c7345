/*
 * Swaps the speaking character portrait in the story dialog. InstantiateCharacter hides the talk
 * and memo boxes and hands any different current character to DialogHideCharacter to slide out. It
 * then shows the memo box for an empty name, or loads the new prefab and passes it to
 * DialogShowCharacter. SetDialogChar later adopts the shown object as m_curChar and restarts the
 * talk box.
 */
using UnityEngine;

public class DialogCharacter : SingletonMonoBehaviour<DialogCharacter> {

    public DialogShowCharacter m_ShowCharacter;
    public DialogHideCharacter m_HideCharacter;

	public string m_curCharName;
    public GameObject m_objTalk;
    public DialogUpLabel m_UpLabel;
    public GameObject m_memoDialog;	
	
	public GameObject m_curChar;


    public void InstantiateCharacter(string fileName, bool isLeft)
    {
        HideDialog();

        //현재 캐릭터를 치워준다.
        if (m_curChar != null) {
            //같은 캐릭터면 치울 필요가 없다.
            if (fileName.Equals(m_curCharName)) {
                // For the same name the portrait stays and only the talk box replays, without its
                // tween.
                PlayTalk(false);
                return;
            }

            // The outgoing character slides toward the side opposite the incoming one, hence
            // !isLeft.
            m_HideCharacter.SetHideChar(m_curChar, !isLeft);
            m_curChar = null;
        }


        if (string.IsNullOrEmpty(fileName)) {
            PlayMemo();
            return;
        }


        //등장하는 캐릭터를 생성한다.            
        m_curCharName = fileName;

        GameObject newChar;
        GameObject obj = AssetBundles.Data.Load("Art_GameChar_JR/TCG/" + fileName) as GameObject;
        // A name missing from the bundle falls back to the "_test_c" prefab, so a bad name still
        // shows a character.
        if (obj == null) {
            newChar = GameObject.Instantiate(AssetBundles.Data.Load("Art_GameChar_JR/TCG/_test_c") as GameObject) as GameObject;
        }
        else {
            newChar = GameObject.Instantiate(obj) as GameObject;
        }


        // The shader goes on newChar, since m_curChar is null here until SetDialogChar sets it.
        Util.ChangeShader(newChar, "Unlit/Transparent Cutout");
        m_ShowCharacter.SetShowChar(newChar, isLeft);
    }


    public void SetDialogChar(GameObject oldObj)
    {
        if (oldObj == null) {
            return;
        }

        // The object is adopted here rather than in InstantiateCharacter, so m_curChar stays null
        // while the show step runs.
        m_curChar = oldObj;
        m_curChar.transform.parent = transform;
        m_curChar.transform.parent = transform;
        Util.InitTransform(m_curChar.transform);

        PlayTalk();
    }


    void PlayTalk(bool isTween = true)
    {
        if (isTween) {
            m_objTalk.GetComponent<EnablePlayTween>().enabled = true;
        }
        else {
            m_objTalk.GetComponent<EnablePlayTween>().enabled = false;
            // Without the tween, the text is filled by this call to m_UpLabel.OnEvent_SetText,
            // delayed by 0.5 seconds.
            Invoke("OnEvent_SetText", 0.5f);
        }

        
        // Turning m_objTalk off and on re-runs its enable handlers, which restarts the talk box
        // even when it was already active.
        m_objTalk.SetActive(false);
        m_objTalk.SetActive(true);
    }


    void OnEvent_SetText()
    {
        m_UpLabel.OnEvent_SetText();
    }


    void PlayMemo()
    {
        m_memoDialog.SetActive(false);
        m_memoDialog.SetActive(true);
    }


    void HideDialog()
    {
        m_objTalk.SetActive(false);
        m_memoDialog.SetActive(false);
    }
}
