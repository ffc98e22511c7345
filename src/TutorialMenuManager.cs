/*
 * Persistent singleton that runs the menu tutorial as a sequence of stages. Each stage has its own
 * panel under UI Root/MenuRoot, and each panel carries its own step script. SetState shows and
 * hides those panels and does the work of entering a stage. The forwarding methods pass next-step,
 * disable, cover, depth and touch queries to the script of the current stage's panel, but only
 * while that panel is active. Ending the tutorial hides the root panel, deactivates this object,
 * and marks every tutorial flag in Option as played before saving.
 */
using UnityEngine;
using System;

//튜토리얼 메뉴얼
public class TutorialMenuManager : DontDestroy<TutorialMenuManager>
{
	/// <summary>
	/// Stages in the order SetState and the step scripts move through them. GAME hands control to
	/// the game scene instead of showing a panel.
	/// </summary>
	public enum eTutorialMenuManagerState
	{
		MENU,
		GAME,
		CARD,
		DECK_SETTING,
		MESSAGE,
		FREE_GAME
	};

    /// <summary>
    /// Current stage. Every forwarding method switches on it, so it must match the panel that is
    /// showing.
    /// </summary>
    public eTutorialMenuManagerState m_state = eTutorialMenuManagerState.MENU;
    public eTutorialMenuManagerState m_eMenuState { get { return m_state; } }
    /// <summary>
    /// The panel references below are null until FindObject runs, either in OnStart or in
    /// StartTutorialState.
    /// </summary>
    public GameObject m_menuRoot = null;
    public GameObject m_tutorialPanel = null;

    public GameObject m_tutorialMenu = null;
    public GameObject m_tutorialCard = null;
    public GameObject m_tutorialDeckSetting = null;
    public GameObject m_tutorialMessage = null;
    bool m_isInitialized = false;

    protected override void OnAwake()
    {
    }

    // Use this for initialization
    protected override void OnStart()
    {
        // Runs only on the kept singleton, so a duplicate that is being destroyed never looks up
        // panels.
        FindObject();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Looks up all five panels by name as children of MenuRoot. It is re-run on each
    /// StartTutorialState so that the references come from the scene currently loaded.
    /// </summary>
    void FindObject()
    {
        m_menuRoot = GameObject.Find("UI Root/MenuRoot");
        m_tutorialPanel = Util.FindChildObject(m_menuRoot, "Panel_Tutorial");
        m_tutorialMenu = Util.FindChildObject(m_menuRoot, "Panel_TutorialMenu");
        m_tutorialCard = Util.FindChildObject(m_menuRoot, "Panel_TutorialCard");
        m_tutorialDeckSetting = Util.FindChildObject(m_menuRoot, "Panel_TutorialDeckSetting");
        m_tutorialMessage = Util.FindChildObject(m_menuRoot, "Panel_TutorialMessage");
    }


    /// <summary>
    /// Entry point: stores the stage, refreshes the panel references, shows Panel_Tutorial, then
    /// applies the stage. Panel_Tutorial must be found, or SetActive is called on a null reference.
    /// </summary>
    public void StartTutorialState(eTutorialMenuManagerState _state)
    {
        m_state = _state;
        FindObject();
        m_tutorialPanel.SetActive(true);
        SetState(m_state);
    }

    /// <summary>
    /// Enters a stage by showing its panel and hiding the previous one. Values with no case leave
    /// the panels unchanged.
    /// </summary>
    public void SetState(eTutorialMenuManagerState _state)
    {
        m_state = _state;
        switch (m_state)
        {
            case eTutorialMenuManagerState.MENU:
                {
                    m_tutorialMenu.SetActive(true);
                }
                break;
            // Hides the menu and fades the screen. It sets the match type to Tutorial and loads
            // the tbl_card table from file before requesting the TCGGame scene in the PLAY_TCGGAME
            // state.
            case eTutorialMenuManagerState.GAME:
                {
                    m_tutorialMenu.SetActive(false);
                    DontDestroy<PopupManager>.Instance.OpenFadeIn();
                    LeagueBoss.m_isFromTitle = true;
                    Singleton<Global>.Instance.CurrentMatchType = Client.Enum.eMatchType.Tutorial;
                    Singleton<DesignTable>.Instance.SetTableData(null, "tbl_card", DesignTable.LoadingType.File);
                    DontDestroy<StateManager>.Instance.LoadLevel("TCGGame", StateManager.eState.PLAY_TCGGAME);
                }
                break;
            case eTutorialMenuManagerState.CARD:
                {
                    if (m_tutorialMenu.activeSelf)
                    {
                        m_tutorialMenu.SetActive(false);
                    }
                    m_tutorialCard.SetActive(true);
                }
                break;
            // Finishing the card stage is recorded and saved first. The first deck is then opened
            // through the BottomDeckSlot in the card inventory, and the card panel is swapped for
            // the deck panel.
            case eTutorialMenuManagerState.DECK_SETTING:
                {
                    DontDestroy<KochavaManager>.Instance.FireEvent(KochavaManager.eEvent.Tutorial_End_CardInfo, "Tutorial_End_CardInfo");
                    Singleton<Option>.Instance.m_isPlayedTutorialCard = true;
                    Singleton<Option>.Instance.Save();

                    // This looks up MenuRoot by its name alone, unlike FindObject, which uses the
                    // full UI Root path.
                    GameObject seleteMenu = GameObject.Find("MenuRoot");
                    GameObject cardInventory = Util.FindChildObject(seleteMenu, "Panel_CardInventory");
                    GameObject deckSlot = Util.FindChildObject(cardInventory, "Panel_BottomDeckSlot");
                    BottomDeckSlot bottomDeckSlot = deckSlot.GetComponent<BottomDeckSlot>();
                    bottomDeckSlot.OnClick_FirstDeck();
                    if (m_tutorialCard.activeSelf)
                    {
                        m_tutorialCard.SetActive(false);
                    }
                    m_tutorialDeckSetting.SetActive(true);
                }
                break;
            case eTutorialMenuManagerState.MESSAGE:
                {
                    if (m_tutorialDeckSetting.activeSelf)
                    {
                        m_tutorialDeckSetting.SetActive(false);
                    }
                    m_tutorialMessage.SetActive(true);
                }
                break;
            // The last stage ends the whole tutorial at once.
            case eTutorialMenuManagerState.FREE_GAME:
                {
                    EndTutorial();
                }
                break;
        }
    }

    /// <summary>
    /// Hides the step child named with the given index and shows the one numbered one higher. For
    /// example, _name "TutorialMessage" and index 3 hide TutorialMessage_03 and show
    /// TutorialMessage_04. The format {1:00} pads to at least two digits. A child that cannot be
    /// found is skipped.
    /// </summary>
    public void SetPrevNextGameObject(int _prevIndex, GameObject _menuGameObject, string _name)
    {
        string prevSubUIName = Util.StringFormat("{0}_{1:00}", _name, _prevIndex);
        // The pre-increment runs only after prevSubUIName has been built from the original index.
        string nextSubUIName = Util.StringFormat("{0}_{1:00}", _name, ++_prevIndex);
        GameObject prevSubUI = Util.FindChildObject(_menuGameObject, prevSubUIName);
        if (prevSubUI != null)
        {
            if (prevSubUI.activeSelf)
            {
                prevSubUI.SetActive(false);
            }
        }
        GameObject nextSubUI = Util.FindChildObject(_menuGameObject, nextSubUIName);
        if (nextSubUI != null)
        {
            nextSubUI.SetActive(true);
        }
    }


    /// <summary>
    /// Asks the current panel's script to move to its next step. It does nothing for GAME, or when
    /// the panel is inactive. FREE_GAME ends the tutorial.
    /// </summary>
    public void TutorialNextState()
    {
        switch (m_state)
        {
            case eTutorialMenuManagerState.MENU:
                {
                    if (m_tutorialMenu.activeSelf)
                    {
                        TutorialMenu script = m_tutorialMenu.GetComponent<TutorialMenu>();
                        script.NextMenuState();
                    }
                }
                break;
            case eTutorialMenuManagerState.CARD:
                {
                    if (m_tutorialCard.activeSelf)
                    {
                        TutorialCard script = m_tutorialCard.GetComponent<TutorialCard>();
                        script.NextCardState();
                    }
                }
                break;
            case eTutorialMenuManagerState.DECK_SETTING:
                {
                    if (m_tutorialDeckSetting.activeSelf)
                    {
                        TutorialDeck script = m_tutorialDeckSetting.GetComponent<TutorialDeck>();
                        script.NextDeckState();
                    }
                }
                break;
            case eTutorialMenuManagerState.MESSAGE:
                {
                    if (m_tutorialMessage.activeSelf)
                    {
                        TutorialMessage script = m_tutorialMessage.GetComponent<TutorialMessage>();
                        script.NextMessageState();
                    }
                }
                break;
            case eTutorialMenuManagerState.FREE_GAME:
                {
                    EndTutorial();
                }
                break;
        }
    }

    /// <summary>
    /// Only the card, deck and message stages have UI to hide. The other stages are no-ops.
    /// </summary>
    public void DisableUI()
    {
        switch (m_state)
        {
            case eTutorialMenuManagerState.MENU:
                {

                }
                break;
            case eTutorialMenuManagerState.CARD:
                {
                    if (m_tutorialCard.activeSelf)
                    {
                        TutorialCard script = m_tutorialCard.GetComponent<TutorialCard>();
                        script.DisableUI();
                    }
                }
                break;
            case eTutorialMenuManagerState.DECK_SETTING:
                {
                    if (m_tutorialDeckSetting.activeSelf)
                    {
                        TutorialDeck script = m_tutorialDeckSetting.GetComponent<TutorialDeck>();
                        script.DisableUI();
                    }
                }
                break;
            case eTutorialMenuManagerState.MESSAGE:
                {
                    if (m_tutorialMessage.activeSelf)
                    {
                        TutorialMessage script = m_tutorialMessage.GetComponent<TutorialMessage>();
                        script.DisableUI();
                    }
                }
                break;
            case eTutorialMenuManagerState.FREE_GAME:
                {

                }
                break;
        }
    }

    /// <summary>
    /// Only the card and deck stages support a cover.
    /// </summary>
    public void EnableCover()
    {
        switch (m_state)
        {
            case eTutorialMenuManagerState.MENU:
                {

                }
                break;
            case eTutorialMenuManagerState.CARD:
                {
                    if (m_tutorialCard.activeSelf)
                    {
                        TutorialCard script = m_tutorialCard.GetComponent<TutorialCard>();
                        script.EnableCover();
                    }
                }
                break;
            case eTutorialMenuManagerState.DECK_SETTING:
                {
                    if (m_tutorialDeckSetting.activeSelf)
                    {
                        TutorialDeck script = m_tutorialDeckSetting.GetComponent<TutorialDeck>();
                        script.EnableCover();
                    }
                }
                break;
            case eTutorialMenuManagerState.MESSAGE:
                {

                }
                break;
            case eTutorialMenuManagerState.FREE_GAME:
                {

                }
                break;
        }
    }

    /// <summary>
    /// Only the message stage uses a depth. TutorialMessage applies it as the sortingOrder of the
    /// current step's UIPanel.
    /// </summary>
    public void PanelDepth(int _depth)
    {
        switch (m_state)
        {
            case eTutorialMenuManagerState.MENU:
                {

                }
                break;
            case eTutorialMenuManagerState.CARD:
                {
                }
                break;
            case eTutorialMenuManagerState.DECK_SETTING:
                {

                }
                break;
            case eTutorialMenuManagerState.MESSAGE:
                {
                    if (m_tutorialMessage.activeSelf)
                    {
                        TutorialMessage script = m_tutorialMessage.GetComponent<TutorialMessage>();
                        script.PanelDepth(_depth);
                    }
                }
                break;
            case eTutorialMenuManagerState.FREE_GAME:
                {

                }
                break;
        }
    }

    /// <summary>
    /// Reports whether the current step is ready for a touch. TutorialTouchLabel and
    /// TutorialTouchSprite poll it every frame. The message stage answers with useTouchSprite,
    /// which turns true after its touch delay.
    /// </summary>
    public bool GetTutorialTouch()
    {
        switch (m_state)
        {
            case eTutorialMenuManagerState.MENU:
                {
                    if (m_tutorialMenu.activeSelf)
                    {
                        TutorialMenu script = m_tutorialMenu.GetComponent<TutorialMenu>();
                        return script._isAllowedNextState;
                    }

                }
                break;
            case eTutorialMenuManagerState.CARD:
                {
                    if (m_tutorialCard.activeSelf)
                    {
                        TutorialCard script = m_tutorialCard.GetComponent<TutorialCard>();
                        return script._isAllowedNextState;
                    }
                }
                break;
            case eTutorialMenuManagerState.DECK_SETTING:
                {
                    if (m_tutorialDeckSetting.activeSelf)
                    {
                        TutorialDeck script = m_tutorialDeckSetting.GetComponent<TutorialDeck>();
                        return script._isAllowedNextState;
                    }
                }
                break;
            case eTutorialMenuManagerState.MESSAGE:
                {
                    if (m_tutorialMessage.activeSelf)
                    {
                        TutorialMessage script = m_tutorialMessage.GetComponent<TutorialMessage>();
                        return script.useTouchSprite;
                    }
                }
                break;
            case eTutorialMenuManagerState.FREE_GAME:
                {

                }
                break;
        }
        // Reached for GAME, FREE_GAME, or when the current stage's panel is inactive.
        return false;
    }

    /// <summary>
    /// Deactivating this GameObject does not clear Instance, so other scripts can still call
    /// methods on this object.
    /// </summary>
    public void EndTutorial()
    {
        if (m_tutorialPanel.activeSelf)
        {
            m_tutorialPanel.SetActive(false);
        }
        this.gameObject.SetActive(false);
        // Every tutorial flag is set, so that no part replays, and the flags are saved in one
        // call.
        Singleton<Option>.Instance.m_isPlayedTutorialKochava = true;
        Singleton<Option>.Instance.m_isPlayedTutorialTCG = true;
        Singleton<Option>.Instance.m_isPlayedTutorialGame = true;
        Singleton<Option>.Instance.m_isPlayedTutorialCard = true;
        Singleton<Option>.Instance.m_isPlayedTutorialDeck = true;
        Singleton<Option>.Instance.m_isPlayedTutorialMessage = true;
        Singleton<Option>.Instance.Save();
    }

}
