/*
 * Drives the post-match result screen through three phases: a win or lose banner, a series of
 * reward panels, then a menu or a scene return. Each time the component is enabled, Init reads the
 * win flag from TCGManager and the match type from Global, resolves child objects by name, hides
 * them and enters GAME_RESULT. UI callbacks then advance the phase through SetResultState.
 * m_IndemnifyCount walks Global's reward list for Story matches, Vigilante_Corps matches show a
 * single LP panel, and other match types skip rewards and return to ranking mode.
 */
using UnityEngine;
using design;

public class TCGGameResult : MonoBehaviour {

    /// <summary>
    /// Root whose children Result, Indemnify and Menu are looked up by name in Init, so it must be
    /// assigned before the object is enabled.
    /// </summary>
    public GameObject m_TCGGameResult;
    private GameObject m_TCGResult;
    private GameObject m_ResultVictory;
    private GameObject m_ResultDefeat;
    private GameObject m_ResultTouch;

    private GameObject m_TCGIndemnify;
    private GameObject m_IndemnifyCard;
    private GameObject m_IndemnifyCardObject;
    private GameObject m_IndemnifyCardGet;
    private GameObject m_IndemnifyCardLevelUp;
    private GameObject m_IndemnifyCoin;
    private GameObject m_IndemnifyTouch;

    private GameObject m_TCGMenu;
    private GameObject m_MenuNext;
    private GameObject m_MenuRetry;
    private GameObject m_MenuTouch;

    private bool	m_IsGameResultWin = false;
	/// <summary>
	/// Holds the match type, not a bool; every branch between Story, Vigilante_Corps and the rest
	/// is decided by this value.
	/// </summary>
	private Client.Enum.eMatchType m_IsGameType;
    /// <summary>
    /// Index into Global's rewardList for the reward now on screen; it is reset to 0 on entering
    /// INDEMNIFY and raised by OnClickIndemnify.
    /// </summary>
    private int m_IndemnifyCount = 0;

    //UIAlpha
    public UISprite		m_spriteGameResult;		//見出し
    public TweenAlpha	m_tweenAlpha;			//グラデーション
    /// <summary>
    /// Heading tints for win and lose; each colour's alpha also becomes the start value of the fade
    /// tween.
    /// </summary>
    public Color m_colorGameResultWin;
    public Color m_colorGameResultLose;
    
    public enum RESULT_STATE
    {
        RESULT_NONE = 0,
        GAME_RESULT,
        INDEMNIFY,
        RESULT_MENU,
    }
    /// <summary>
    /// The current phase; it only changes through SetResultState.
    /// </summary>
    public RESULT_STATE m_ResultState;

    /// <summary>
    /// Picks which design text SetIndemnifyCoin uses to format the amount.
    /// </summary>
    private enum INDEMNIFY_TYPE
    {
        CARD = 0,
        AP,
        CP,
        LP
    }


	// Use this for initialization
	void Awake () {
	    
	}
	
	void Start () {
	}

    void OnEnable()
    {
        // Init runs on every enable, so showing the screen again re-reads the result and restarts
        // at GAME_RESULT; TCGManager and Global must already hold this match's outcome.
        Init(SingletonMonoBehaviour<TCGManager>.Instance.m_IsGameResultWin, Singleton<Global>.Instance.m_gameType);
    }

	void Update () {
        // Every case is empty, so per-frame work does not depend on the phase.
        switch( m_ResultState )
        {
        case RESULT_STATE.GAME_RESULT:
            break;
        case RESULT_STATE.INDEMNIFY:
            break;
        case RESULT_STATE.RESULT_MENU:
            break;
        }

	}

    //-----------------------------------------------
    // ResultStateの切り替え
    public void SetResultState( RESULT_STATE state )
    {
        // The state is stored first; RESULT_NONE only records the value and changes nothing on
        // screen.
        m_ResultState = state;
        switch( state )
        {
        case RESULT_STATE.GAME_RESULT:
            SetResultColor(m_IsGameResultWin); 
            if (m_IsGameResultWin)
            {
                // The sound starts 1.4 seconds later through Invoke with the method name as a
                // string, so renaming ResultWinSound would silently stop it.
                Invoke("ResultWinSound", 1.4f);

                m_TCGResult.SetActive(true);
                m_ResultVictory.SetActive(true);
                m_ResultDefeat.SetActive(false);
            }
            else
            {
                Invoke("ResultLoseSound", 1.4f);

                m_TCGResult.SetActive(true);
                m_ResultVictory.SetActive(false);
                m_ResultDefeat.SetActive(true);
            }
            break;
        case RESULT_STATE.INDEMNIFY:
            // The banner is hidden and the reward sequence restarts from the first entry.
            if (m_TCGResult.activeSelf)
            {
                m_TCGResult.SetActive(false);
            }

            m_TCGIndemnify.SetActive(true);

            m_IndemnifyCount = 0;
            SetIndemnifyCardorCoin();

            break;
        case RESULT_STATE.RESULT_MENU:
            // The banner is hidden only after a win; after a Story loss the defeat banner stays
            // visible under the menu.
            if (m_IsGameResultWin && m_TCGResult.activeSelf)
            {
                m_TCGResult.SetActive(false);
            }

            if (m_IsGameType == Client.Enum.eMatchType.Story)
            {
                m_TCGMenu.SetActive(true);
                // The first time this runs the retry button stays hidden and the option flag is
                // saved, so retry appears from the second Story result onward.
                if (Singleton<Option>.Instance.m_isPlayedTutorialFreeGameIcon == true)
                {
                    m_MenuRetry.SetActive(true);
                }
                else
                {
                    m_MenuRetry.SetActive(false);

                    Singleton<Option>.Instance.m_isPlayedTutorialFreeGameIcon = true;
                    Singleton<Option>.Instance.Save();
                }
                m_MenuNext.SetActive(true);

                if (m_MenuTouch.activeSelf)
                {
                    m_MenuTouch.SetActive(false);
                }
            }
            else if (m_IsGameType == Client.Enum.eMatchType.Vigilante_Corps)
            {
                // Vigilante_Corps shows no menu and returns straight to story mode.
                DontDestroy<StateManager>.Instance.ReturnLevel_StoryMode();
            }
            else
            {
                DontDestroy<StateManager>.Instance.ReturnLevel_RankingMode();
            }
            break;
        }
    }

    //-----------------------------------------------
    //
    private void Init(bool isGameResultWin, Client.Enum.eMatchType matchType)
	{
		// Every child reference is set here, so the other members depend on Init having run; each
		// named child must exist under its parent or the SetActive calls below fail.
		m_IsGameResultWin = isGameResultWin;
		m_IsGameType = matchType;

        m_TCGResult = Util.FindChildObject(m_TCGGameResult, "Result");
        m_ResultVictory = Util.FindChildObject(m_TCGResult, "ResultVictory");
        m_ResultVictory.SetActive(false);
        m_ResultDefeat = Util.FindChildObject(m_TCGResult, "ResultDefeat");
        m_ResultDefeat.SetActive(false);
        m_ResultTouch = Util.FindChildObject(m_TCGResult, "ResultTouch");
        m_ResultTouch.SetActive(false);

        m_TCGIndemnify = Util.FindChildObject(m_TCGGameResult, "Indemnify");

        m_IndemnifyCard = Util.FindChildObject(m_TCGIndemnify, "IndemnifyCard");
        m_IndemnifyCard.SetActive(false);

        m_IndemnifyCoin = Util.FindChildObject(m_TCGIndemnify, "IndemnifyCoin");
        m_IndemnifyCoin.SetActive(false);

        m_IndemnifyTouch = Util.FindChildObject(m_TCGIndemnify, "IndemnifyTouch");
        m_IndemnifyTouch.SetActive(false);

        m_TCGMenu = Util.FindChildObject(m_TCGGameResult, "Menu");

        m_MenuNext = Util.FindChildObject(m_TCGMenu, "MenuNext");
        m_MenuNext.SetActive(false);

        m_MenuRetry = Util.FindChildObject(m_TCGMenu, "MenuRetry");
        m_MenuRetry.SetActive(false);

        m_MenuTouch = Util.FindChildObject(m_TCGMenu, "MenuTouch");
        m_MenuTouch.SetActive(false);

        // GAME_RESULT is entered last, because that state uses m_TCGResult and the banners
        // resolved above.
        SetResultState(RESULT_STATE.GAME_RESULT);
    }

    //-----------------------------------------------
    // 
    private void SetResultColor(bool isGameResultWin)
    {
        // The fade tween starts from the same alpha as the chosen tint, so the fade begins at that
        // colour's own opacity.
        if( isGameResultWin )
        {
            m_spriteGameResult.color = m_colorGameResultWin;
            m_tweenAlpha.from = m_colorGameResultWin.a;
        }
        else
        {
            m_spriteGameResult.color = m_colorGameResultLose;
            m_tweenAlpha.from = m_colorGameResultLose.a;
        }
    }

    //-----------------------------------------------
    //
    public void SetGameResult()		// ゲーム結果表示外部設定用
    {
        // Shows the touch prompt on the banner so the player can move on.
        m_ResultTouch.SetActive(true);
    }

    //-----------------------------------------------
    //
    public void SetGameResultDefeat()		// ゲーム結果表示外部設定用
    {
        // A Story loss skips the prompt and the rewards and goes straight to the menu; other match
        // types show the prompt.
        if (m_IsGameType == Client.Enum.eMatchType.Story)
        {
            SetResultState(RESULT_STATE.RESULT_MENU);
        }
        else
        {
            m_ResultTouch.SetActive(true);
        }
    }

    //-----------------------------------------------
    //
    public void OnClickGameResult()
    {
        // Once the banner is touched the heading switches to the win tint whatever the result;
        // Story and Vigilante_Corps go on to rewards and the rest go to the menu.
        SetResultColor(true);
        if (m_IsGameType == Client.Enum.eMatchType.Story || m_IsGameType == Client.Enum.eMatchType.Vigilante_Corps)
        {
            SetResultState(RESULT_STATE.INDEMNIFY);
        }
        else
        {
            SetResultState(RESULT_STATE.RESULT_MENU);
        }
    }

    //-----------------------------------------------
    //
    public void SetIndemnify()
    {
        // Runs after a reward panel has been shown: for Story it reveals the card if the current
        // reward is one, then either finishes at the last entry or shows the touch prompt. With 3
        // rewards, counts 0 and 1 show the prompt and count 2 moves to RESULT_MENU.
        if (m_IsGameType == Client.Enum.eMatchType.Story)
        {
            if( Singleton<Global>.Instance.m_reward == null                     // 削除候補
                || Singleton<Global>.Instance.m_reward.rewardList == null       // 削除候補
              )
            {
                SetResultState(RESULT_STATE.RESULT_MENU);
                return;
            }

            // Indexes with m_IndemnifyCount without checking it, so it must still lie inside the
            // list.
            if (Singleton<Global>.Instance.m_reward.rewardList[m_IndemnifyCount].m_card.card_id > 0)    // 削除候補
            {
                // SetIndemnifyCard left this object hidden; it becomes visible only here.
                m_IndemnifyCardObject.SetActive(true);
            }

            if (m_IndemnifyCount >= Singleton<Global>.Instance.m_reward.rewardList.Count - 1)    // 削除候補
            {
                SetResultState(RESULT_STATE.RESULT_MENU);
                return;
            }
            else
            {
                m_IndemnifyTouch.SetActive(true);
            }
        }
        else if (m_IsGameType == Client.Enum.eMatchType.Vigilante_Corps)
        {
            m_IndemnifyTouch.SetActive(true);
        }
        else
        {
            // Nothing to do
        }
    }

    //-----------------------------------------------
    //
    public void OnClickIndemnify()
    {
        // For Vigilante_Corps the next SetIndemnifyCardorCoin finds m_lp already zeroed and moves
        // to the menu, so that mode shows exactly one reward panel.
        m_IndemnifyTouch.SetActive(false);
        m_IndemnifyCount++;
        SetIndemnifyCardorCoin();
    }

    //-----------------------------------------------
    //
    public void OnClickRetry()
    {
        if (m_IsGameType == Client.Enum.eMatchType.Story)
        {
            // Retry is handled only for Story matches: if the account's AP is below the table's
            // TCG_AP cost a default popup opens, otherwise the stage info popup for the next place
            // and level opens.
            int needApValue = Singleton<DesignCommonValue>.Instance.GetValue(Common.ECommonValue.TCG_AP);
            if (Singleton<Global>.Instance.AccountInfo.info.ap < needApValue)        // AP足りない
            {
                DontDestroy<PopupManager>.Instance.OpenPopupDefault(
                    226,
                    231,
                    null,
                    "Popup_00005");
            }
            else
            {
                DontDestroy<PopupManager>.Instance.OpenStageInfo(Singleton<Global>.Instance.nextPlaceId, Singleton<Global>.Instance.level);
            }
        }
    }


    //-----------------------------------------------
    //
    public void OnClickNext()
    {
        // Branches on Global's match type rather than m_IsGameType.
        if (Singleton<Global>.Instance.m_gameType == Client.Enum.eMatchType.Story)
        {
            // Looks up the stage row by the id of the stage that was entered, to find out whether
            // an end dialog follows it.
            tbl_stage data = Singleton<DesignTable>.Instance.LoadedObjects.stage.byKey[Singleton<Global>.Instance.m_resEnterStage.m_stageInfo.stage_id];
            if( m_IsGameResultWin )
            {
                // Only a won stage with an end dialog id above zero loads the StoryDialog scene;
                // every other Story case returns to story mode.
                if (data.end_dialog_id > 0)
                {
                    Singleton<Global>.Instance.m_dialogType = Client.Enum.eDialogType.End;
                    DontDestroy<StateManager>.Instance.LoadLevel ("StoryDialog", StateManager.eState.PLAY_STORY_END);
                }
                else
                {
                    DontDestroy<StateManager>.Instance.ReturnLevel_StoryMode();
                }
            }
            else
            {
                DontDestroy<StateManager>.Instance.ReturnLevel_StoryMode();
            }
        }
        else if (Singleton<Global>.Instance.m_gameType == Client.Enum.eMatchType.Vigilante_Corps)
        {
            DontDestroy<StateManager>.Instance.ReturnLevel_StoryMode();
        }
        else
        {
            DontDestroy<StateManager>.Instance.ReturnLevel_RankingMode();
        }
    }

    /// <summary>
    /// Shows the reward at m_IndemnifyCount, or moves to the menu when none remains. Both panels
    /// are hidden first, then the first positive field wins in the order card, AP, CP, LP, so a
    /// reward with none of these positive leaves both panels hidden.
    /// </summary>
    private void SetIndemnifyCardorCoin()
    {
        if( m_IsGameType == Client.Enum.eMatchType.Story )
        {
            // Reaching rewardList.Count ends the sequence; with 2 entries, a count of 2 goes to
            // the menu.
            if( Singleton<Global>.Instance.m_reward == null                                             // 削除候補
                || Singleton<Global>.Instance.m_reward.rewardList == null                               // 削除候補
                || m_IndemnifyCount >= Singleton<Global>.Instance.m_reward.rewardList.Count             // 削除候補
              )
            {
                SetResultState(RESULT_STATE.RESULT_MENU);
                return;
            }
            
            m_IndemnifyCard.SetActive(false);
            m_IndemnifyCoin.SetActive(false);
            Common.RewardPack reward = Singleton<Global>.Instance.m_reward.rewardList[m_IndemnifyCount];         // 削除候補

            if (reward.m_card.card_id > 0)
            {
                SetIndemnifyCard(reward.m_card);
                // Delayed by name through Invoke, like the result sounds.
                Invoke("ResultGetCardSound", 1.4f);
                m_IndemnifyCard.SetActive(true);
            }
            else if (reward.m_ap > 0)
            {
                SetIndemnifyCoin(INDEMNIFY_TYPE.AP, reward.m_ap);
                m_IndemnifyCoin.SetActive(true);
            }
            else if (reward.m_cp > 0)
            {
                SetIndemnifyCoin(INDEMNIFY_TYPE.CP, reward.m_cp);
                m_IndemnifyCoin.SetActive(true);
            }
            else if (reward.m_lp > 0)
            {
                SetIndemnifyCoin(INDEMNIFY_TYPE.LP, reward.m_lp);
                m_IndemnifyCoin.SetActive(true);
            }
            
        }
        else if (m_IsGameType == Client.Enum.eMatchType.Vigilante_Corps)
        {
            // The LP amount is shown once and then zeroed in Global, so the next call reaches this
            // check and ends the rewards.
            if (Singleton<Global>.Instance.m_lp == 0)
            {
                SetResultState(RESULT_STATE.RESULT_MENU);
                return;
            }

            m_IndemnifyCard.SetActive(false);
            m_IndemnifyCoin.SetActive(false);
            SetIndemnifyCoin(INDEMNIFY_TYPE.LP, Singleton<Global>.Instance.m_lp);
            Singleton<Global>.Instance.m_lp = 0;
            m_IndemnifyCoin.SetActive(true);
        }
    }

    /// <summary>
    /// These three sound methods are only reached by name through Invoke in this class.
    /// </summary>
    private void ResultWinSound()
    {
        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1004 , 1.0f );
    }

    private void ResultLoseSound()
    {
        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1005 , 1.0f );
    }

    private void ResultGetCardSound()
    {
        DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID( 1001 , 1.0f );
    }
    
    /// <summary>
    /// Fills the child Card object's CardInfo from a new Card built from the reward's card id,
    /// places it at z -1 with scale 3, and leaves it hidden for SetIndemnify to reveal. A level of
    /// 1 shows CardGet; any other level shows LevelUp.
    /// </summary>
    private void SetIndemnifyCard(account.tbl_card reward)
    {
        m_IndemnifyCardObject = Util.FindChildObject(m_IndemnifyCard, "Card");
        CardInfo cardInfo = m_IndemnifyCardObject.GetComponent<CardInfo>();

        Card card = new Card();
        card.SetTableData(reward.card_id);

        cardInfo.SetCardInfo(null, card);      // 広域化したCardInfo使わせていただきます

        m_IndemnifyCardObject.transform.localPosition = new Vector3(0, 0, -1);
        m_IndemnifyCardObject.transform.localScale = new Vector3(3, 3, 3);
        m_IndemnifyCardObject.SetActive(false);

        m_IndemnifyCardGet = Util.FindChildObject(m_IndemnifyCard, "CardGet");
        m_IndemnifyCardLevelUp = Util.FindChildObject(m_IndemnifyCard, "LevelUp");
        if (reward.level == 1)
        {
            m_IndemnifyCardGet.SetActive(true);
        }
        else
        {
            m_IndemnifyCardLevelUp.SetActive(true);
        }
    }

    /// <summary>
    /// Writes the amount into the Point label using a design text chosen per currency; the CARD
    /// type leaves the label unchanged.
    /// </summary>
    private void SetIndemnifyCoin(INDEMNIFY_TYPE type, uint value)
    {
        UILabel label = Util.FindChildObject(m_IndemnifyCoin, "Point").GetComponent<UILabel>();
        if (type == INDEMNIFY_TYPE.CP)
        {
            label.text = Util.StringFormat(Singleton<DesignText>.Instance.GetText( 29 ), value);
        }
        else if (type == INDEMNIFY_TYPE.AP)
        {
            label.text = Util.StringFormat(Singleton<DesignText>.Instance.GetText( 30 ), value);
        }
        else if (type == INDEMNIFY_TYPE.LP)
        {
            label.text = Util.StringFormat(Singleton<DesignText>.Instance.GetText( 31 ), value);
        }
    }
}
