/*
 * Drives a 13-page tutorial picture book. Start looks up the pages Tutorial_01 to Tutorial_13 and
 * the "page" label under UI Root. Each OnClickTutorialNN handler hides page NN, shows the next
 * page, plays the same sound and advances the page counter. Update writes the counter into the
 * label every frame. The last handler loads the card table and switches to the TCGGame scene.
 * Every handler depends on Start having found its page objects, and a missing page makes that
 * handler's SetActive call fail.
 */
using UnityEngine;

public class TCGTutorialManager : MonoBehaviour {

    private GameObject m_UIRootObj;
    private GameObject m_tutorial1;
    private GameObject m_tutorial2;
    private GameObject m_tutorial3;
    private GameObject m_tutorial4;
    private GameObject m_tutorial5;
    private GameObject m_tutorial6;
    private GameObject m_tutorial7;
    private GameObject m_tutorial8;
    private GameObject m_tutorial9;
    private GameObject m_tutorial10;
    private GameObject m_tutorial11;
    private GameObject m_tutorial12;
    private GameObject m_tutorial13;
    private UILabel m_pageLabel;
    /// <summary>
    /// Currently shown page, 1-based; it starts on page 1 and is only ever increased by the click
    /// handlers.
    /// </summary>
    private int m_pageNumber = 1;
    /// <summary>
    /// Total page count shown after the slash.
    /// </summary>
    private int m_pageLastNumber = 13;

    private void Start () {
        m_UIRootObj = GameObject.Find("UI Root");
        m_tutorial1 = Util.FindChildObject(m_UIRootObj, "Tutorial_01");
        m_tutorial2 = Util.FindChildObject(m_UIRootObj, "Tutorial_02");
        m_tutorial3 = Util.FindChildObject(m_UIRootObj, "Tutorial_03");
        m_tutorial4 = Util.FindChildObject(m_UIRootObj, "Tutorial_04");
        m_tutorial5 = Util.FindChildObject(m_UIRootObj, "Tutorial_05");
        m_tutorial6 = Util.FindChildObject(m_UIRootObj, "Tutorial_06");
        m_tutorial7 = Util.FindChildObject(m_UIRootObj, "Tutorial_07");
        m_tutorial8 = Util.FindChildObject(m_UIRootObj, "Tutorial_08");
        m_tutorial9 = Util.FindChildObject(m_UIRootObj, "Tutorial_09");
        m_tutorial10 = Util.FindChildObject(m_UIRootObj, "Tutorial_10");
        m_tutorial11 = Util.FindChildObject(m_UIRootObj, "Tutorial_11");
        m_tutorial12 = Util.FindChildObject(m_UIRootObj, "Tutorial_12");
        m_tutorial13 = Util.FindChildObject(m_UIRootObj, "Tutorial_13");

        m_pageLabel = Util.FindChildObject(m_UIRootObj, "page").GetComponent<UILabel>();
    }

    private void Update () {
        // Rewritten every frame, e.g. "4/13" after three page turns.
        m_pageLabel.text = string.Format("{0}/{1}", m_pageNumber, m_pageLastNumber);
    }
    #region onClick event
    /// <summary>
    /// Each handler sets the counter to the page it reveals, so the label and the visible page stay
    /// matched as long as pages are clicked in order.
    /// </summary>
    public void OnClickTutorial01() {
        m_pageNumber = 2;
        // Every page turn plays the same sound ID.
        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1008, 1);
        m_tutorial1.SetActive(false);
        m_tutorial2.SetActive(true);
    }
    public void OnClickTutorial02() {
        m_pageNumber = 3;
        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1008, 1);
        m_tutorial2.SetActive(false);
        m_tutorial3.SetActive(true);
    }
    public void OnClickTutorial03() {
        m_pageNumber = 4;
        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1008, 1);
        m_tutorial3.SetActive(false);
        m_tutorial4.SetActive(true);
    }
    public void OnClickTutorial04() {
        m_pageNumber = 5;
        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1008, 1);
        m_tutorial4.SetActive(false);
        m_tutorial5.SetActive(true);
    }
    public void OnClickTutorial05() {
        m_pageNumber = 6;
        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1008, 1);
        m_tutorial5.SetActive(false);
        m_tutorial6.SetActive(true);
    }
    public void OnClickTutorial06() {
        m_pageNumber = 7;
        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1008, 1);
        m_tutorial6.SetActive(false);
        m_tutorial7.SetActive(true);
    }
    public void OnClickTutorial07() {
        m_pageNumber = 8;
        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1008, 1);
        m_tutorial7.SetActive(false);
        m_tutorial8.SetActive(true);
    }
    public void OnClickTutorial08() {
        m_pageNumber = 9;
        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1008, 1);
        m_tutorial8.SetActive(false);
        m_tutorial9.SetActive(true);
    }
    public void OnClickTutorial09() {
        m_pageNumber = 10;
        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1008, 1);
        m_tutorial9.SetActive(false);
        m_tutorial10.SetActive(true);
    }
    public void OnClickTutorial10() {
        m_pageNumber = 11;
        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1008, 1);
        m_tutorial10.SetActive(false);
        m_tutorial11.SetActive(true);
    }
    public void OnClickTutorial11() {
        m_pageNumber = 12;
        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1008, 1);
        m_tutorial11.SetActive(false);
        m_tutorial12.SetActive(true);
    }
    public void OnClickTutorial12() {
        m_pageNumber = 13;
        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1008, 1);
        m_tutorial12.SetActive(false);
        m_tutorial13.SetActive(true);
    }
    /// <summary>
    /// Unlike the other handlers, this one hides no page and changes no counter; it leaves the
    /// scene instead.
    /// </summary>
    public void OnClickTutorial13() {
        // The card table is loaded from file before the level change starts.
        Singleton<DesignTable>.Instance.SetTableData(null, "tbl_card", DesignTable.LoadingType.File);
        DontDestroy<StateManager>.Instance.LoadLevel("TCGGame", StateManager.eState.PLAY_TCGGAME);
    }
    #endregion
}
