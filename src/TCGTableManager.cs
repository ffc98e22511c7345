/*
 * Drives the opening sequence of a card battle table in a Unity scene and then hands control to
 * TCGManager for play. OnStart builds the table, three lines of four card blocks per side, and the
 * camera and card anchor transforms. Update runs one handler per eTableState, and SetNextState
 * walks the states in a fixed order, with SetTableState running each state's entry work before it
 * stores the new state. Decks come from TCGDeckManager, which SetLeagueMatch fills from global
 * battle replies or from fixed tutorial lists. Card objects are parented to block GameObjects held
 * in TCGGame's per-side lists, and later steps lower, trim, slide and search those lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class TCGTableManager : SingletonMonoBehaviour<TCGTableManager>
{
    /// <summary>
    /// Setup steps in the order SetNextState walks them: NONE loads decks, TEAM_VS shows the versus
    /// screen, then cards are placed, flown onto the table, flown into their blocks, blocks slide
    /// into their final layout, and TABLE_GAME_PLAYING ends setup. ADD_SUB_CARD has a case in none
    /// of the switches in this class, so setting it only stores the value.
    /// </summary>
    public enum eTableState
    {
        NONE,
        TEAM_VS,
        CARD_SETTING_N_WAITTING,
        FLY_CARD_N_OPEN_COVER,
        FLY_CARD_TO_DEC_N_DEC_DOWN,
        CARD_DEC_MOVE_POSITION,
        TABLE_GAME_PLAYING,
        ADD_SUB_CARD,
    }
    /// <summary>
    /// Current setup step. Update reads it each frame to pick a handler, and only SetTableState
    /// changes it, after that state's entry work has already run.
    /// </summary>
    private eTableState m_TableState = eTableState.NONE;
    
    /// <summary>
    /// Only TABLE_START exists; SetCameraMove uses it to pan the main camera from the cover start
    /// anchor to the cover end anchor.
    /// </summary>
    public enum eCameraState
    {
        TABLE_START,
    }

	/// <summary>
	/// Start-slot table for LoadCardDeck, read only at the index m_aLineCountForInterval2 gives, so
	/// only entries 0, 1, 3 and 6 are reached. With 1 card in a line the card goes to block 1, with
	/// 2 cards to blocks 1 and 2, with 3 cards to blocks 0 to 2, and with 4 cards to all four
	/// blocks.
	/// </summary>
	private int[] m_aLineCountForInterval = new int[] { 1, 1, 2, 0, 1, 2, 0, 1, 2, 3 };
	/// <summary>
	/// Maps a line's card count minus one to an index into m_aLineCountForInterval. The count must
	/// be 1 to 4: a count of 0 gives index -1 and a count of 5 runs past the end, and both throw.
	/// </summary>
	private int[] m_aLineCountForInterval2 = new int[] { 0, 1, 3, 6 };

    /// <summary>
    /// Card anchors found by LoadTCGGame under this object. Cards are first placed at the start
    /// anchors, FlyCard flies them to the end anchors, and FlyingCardDec flies them on from the end
    /// anchors into their blocks.
    /// </summary>
    private Transform m_PlayerCardStartTransform;
    private Transform m_PlayerCardEndTransform;

    private Transform m_EnemyCardStartTransform;
    private Transform m_EnemyCardEndTransform;

    /// <summary>
    /// Looked up under the Camera child, these anchors are the start and end of the opening camera
    /// pan in SetCameraMove. The end anchor is public, but LoadTCGGame overwrites any value set on
    /// it when the table loads.
    /// </summary>
    private Transform m_PlayerCoverStartTransform;
    public Transform m_PlayerCoverEndTransform;

	/// <summary>
	/// Holds the root object, the table and both sides' block and cover lists. It is created
	/// together with the manager, and the Load methods fill it.
	/// </summary>
	private TCGGame m_TCGGame = new TCGGame();

    /// <summary>
    /// Seconds the versus screen stays up after FinishTeamVS arms the timer; FinishTeamVS also
    /// resets it to 2.
    /// </summary>
    private float m_fVSWaitTime = 2.0f;     /// <summary>時間複数設定</summary>
    private float m_fVSTime = 0;
    /// <summary>
    /// False until FinishTeamVS sets it, so OnTeamVS waits in TEAM_VS with no time limit until
    /// then.
    /// </summary>
    private bool m_bStateVSLoop = false;

    /// <summary>
    /// Gap in seconds between sends in FlyingCardDec. Each gap sends at most one player card and
    /// one enemy card.
    /// </summary>
    private const float m_fFlyingDelay = 0.2f;      /// <summary>時間複数設定</summary>
	/// <summary>
	/// Time carried between FlyingCardDec calls. The delay is subtracted instead of the value being
	/// cleared, so leftover time counts toward the next send.
	/// </summary>
	private float m_fPlayerFFlyCardDecTime = 0;

	/// <summary>
	/// How many cards of each deck FlyingCardDec has sent so far. Nothing in this class resets
	/// them, so the card-to-block flight runs once per manager instance.
	/// </summary>
	private int m_iPlayerCheckFlyingCardDecNumber = 0;
	private int m_iEnemyCheckFlyingCardDecNumber = 0;

    /// <summary>
    /// Starts true, so OnOpenCover begins timing as soon as FLY_CARD_N_OPEN_COVER is entered. It is
    /// cleared after the wait and not set again in this class.
    /// </summary>
    private bool m_bStateFlyCardWithOpenCoverLoop = true;
    /// <summary>
    /// Fixed wait in FLY_CARD_N_OPEN_COVER before the next step. The step checks neither the cover
    /// animations nor the card flights.
    /// </summary>
    private float m_fOpenWaitTime = 2.0f;     /// <summary>時間複数設定</summary>
    private float m_fOpenTime = 0;
    
    /// <summary>
    /// Read-only views: m_TableStateProperty, m_CurrTableState and m_goTable all return the current
    /// state, and m_TCGGameProperty and TableAllStatus return the same TCGGame.
    /// </summary>
    public TCGGame m_TCGGameProperty
    {
        get { return m_TCGGame; }
    }

    public eTableState m_TableStateProperty
    {
        get { return m_TableState; }
    }

    public eTableState m_CurrTableState { get { return m_TableState; } }
    public eTableState m_goTable { get { return m_TableState; } }
    public TCGGame TableAllStatus { get { return m_TCGGame; } }
    /// <summary>
    /// Reads the table object that LoadTCGGame creates, so it works only after OnStart has built
    /// the table.
    /// </summary>
    public Transform m_eTable { get { return m_TCGGame.m_goTable.transform; } }

    /// <summary>
    /// Runs the entry work for the given state and only then stores the state. Any call made here
    /// that reads m_TableState therefore receives the state being left, not the new one; the SetFX
    /// calls in FlyCard and the block moves in DownCardBlock and MoveCardBlock are such calls. No
    /// transition check is made, so a direct call can jump to any state, and setting the same state
    /// twice runs its entry work again.
    /// </summary>
    public void SetTableState(eTableState p_TableState)
    {
        switch (p_TableState)
        {
            case eTableState.NONE:
                {

                }
                break;
            case eTableState.TEAM_VS:
                {

                    /// <summary>対戦表示</summary>
                    SetTeamVS();
                }
                break;
            case eTableState.CARD_SETTING_N_WAITTING:
                {
                    /// <summary>カードデックデータ初期化</summary>
                    LoadCardDeck(TCGDeckManager.eTeamType.PLAYER);
                    LoadCardDeck(TCGDeckManager.eTeamType.ENEMY);
                }
                break;
            case eTableState.FLY_CARD_N_OPEN_COVER:
                {
					// The camera pan, the showing of the cards and their flight all start in the
					// same frame. LoadCardDeck already placed each card at its side's start anchor
					// when the previous state was entered.
					SetCameraMove( TCGTableManager.eCameraState.TABLE_START );
                    TableCardShow(TCGDeckManager.eTeamType.PLAYER);
                    TableCardShow(TCGDeckManager.eTeamType.ENEMY);

                    /// <summary>カード飛ばし</summary>
                    FlyCard();
                }
                break;
            case eTableState.FLY_CARD_TO_DEC_N_DEC_DOWN:
                {

                    /// <summary>カードブロックを下げる</summary>
                    DownCardBlock();

                   	// Starts the tutorial panel's fade with no tutorial check. The panel is
                   	// activated only in SetNextState's first step, when the TCG tutorial has not
                   	// been played.
                   	SingletonMonoBehaviour<TCGTableManager>.Instance.FinishTeamVSTutorial1();
                }
                break;
            case eTableState.CARD_DEC_MOVE_POSITION:
                {
                    /// <summary>カードの箱を動かす</summary>
                    MoveCardBlock(TCGDeckManager.eTeamType.PLAYER);
                    MoveCardBlock(TCGDeckManager.eTeamType.ENEMY);
                }
                break;
            case eTableState.TABLE_GAME_PLAYING:
                {
                    /// <summary>テーブル設定完了</summary>

						//ゲーム進行
						if (!SingletonMonoBehaviour<TCGManager>.Instance.m_IsTutorialTCGFreeGame)
							SingletonMonoBehaviour<TCGManager>.Instance.SetAllEnemyCardTurn();

					// Hands control to TCGManager's PLAY state. Enemy cards go through
					// SetAllEnemyCardTurn first, except when TCGManager's free-game tutorial flag
					// is set.
					SingletonMonoBehaviour<TCGManager>.Instance.SetState( TCGManager.eState.PLAY );
                }
                break;
        }

        m_TableState = p_TableState;
    }

    /// <summary>
    /// Advances one step along the fixed order; in TABLE_GAME_PLAYING and ADD_SUB_CARD there is no
    /// next step, so a call does nothing. From NONE, when the TCG tutorial has not been played, the
    /// tutorial panel is shown and setup skips the versus screen and goes straight to card setting.
    /// </summary>
    public void SetNextState()
    {
        switch (m_TableState)
        {
            case eTableState.NONE:
			if( Singleton<Option>.Instance.m_isPlayedTutorialTCG )
			{
				SetTableState(eTableState.TEAM_VS);
			}
			else
			{
				SingletonMonoBehaviour<TCGManager>.Instance.m_goTCGFreeGameTutorialPanel.SetActive(true);
                    SetTableState(eTableState.CARD_SETTING_N_WAITTING);
			}
                break;
            case eTableState.TEAM_VS:
                {
                    SetTableState(eTableState.CARD_SETTING_N_WAITTING);
                }
                break;
            case eTableState.CARD_SETTING_N_WAITTING:
                {
                    /// <summary>カード飛ばして、カバー開ける</summary>
                    SetTableState(eTableState.FLY_CARD_N_OPEN_COVER);
                }
                break;
            case eTableState.FLY_CARD_N_OPEN_COVER:
                {
                    /// <summary>テーブル上のカードをデックに入れる</summary>
                    SetTableState(eTableState.FLY_CARD_TO_DEC_N_DEC_DOWN);
                }
                break;
            case eTableState.FLY_CARD_TO_DEC_N_DEC_DOWN:
                {
                    /// <summary>カードブロック位置交換と下がった位置に戻る</summary>
                    SetTableState(eTableState.CARD_DEC_MOVE_POSITION);
                }
                break;
            case eTableState.CARD_DEC_MOVE_POSITION:
                {
                    /// <summary>ゲームスタート</summary>
                    SetTableState(eTableState.TABLE_GAME_PLAYING);
                }
                break;
            case eTableState.TABLE_GAME_PLAYING:
                {
                }
                break;
        }
    }

    /// <summary>
    /// Builds the table and both sides' empty blocks. This must happen before LoadCardDeck, which
    /// indexes four blocks per line.
    /// </summary>
    protected override void OnStart()
    {
        LoadTCGTable();
    }

	/// <summary>
	/// Per-frame driver of the setup sequence. Steps that end on a condition poll it here and call
	/// SetNextState when it holds. NONE does its work in one frame and advances at once, and
	/// TABLE_GAME_PLAYING does nothing, leaving play to TCGManager.
	/// </summary>
	void Update()
	{
		switch( m_TableState )
		{
		case eTableState.NONE:
			{
				SetLeagueMatch();
			}
			break;
		case eTableState.TEAM_VS:
			{
				OnTeamVS();
			}
			break;
		case eTableState.CARD_SETTING_N_WAITTING:
			{
				// isCardSettingEnd always returns true, so this step lasts one frame after the
				// decks are placed.
				if( isCardSettingEnd() )
				{
					SetNextState();
				}
			}
			break;
		case eTableState.FLY_CARD_N_OPEN_COVER:
			{
				OnOpenCover();
			}
			break;
		case eTableState.FLY_CARD_TO_DEC_N_DEC_DOWN:
			{
				// FlyingCardDec keeps sending cards each frame until both decks are used up. The
				// step ends when every card on both sides reports it has finished moving.
				FlyingCardDec();
				if( IsFlyCardEnd() )
				{
					// Blocks still empty after the flight are destroyed and dropped from the lists
					// here, so CARD_DEC_MOVE_POSITION lays out only filled blocks. DownCardBlock
					// ran on entry to this state and indexed all four blocks per line, so it has
					// to come before this trimming.
					RemoveEmptyCardDec( TCGDeckManager.eTeamType.PLAYER );
					RemoveEmptyCardDec( TCGDeckManager.eTeamType.ENEMY );

					SetNextState();
				}
			}
			break;
		case eTableState.CARD_DEC_MOVE_POSITION:
			{
				// Waits until no block in any of the six lists has m_bMoveStatus set, that is
				// until every slide started by MoveCardBlock has finished.
				if( IsMoveCardDecEnd() )
				{
					SetNextState();
				}
			}
			break;
		case eTableState.TABLE_GAME_PLAYING:
			break;
		}
	}
    
    /// <summary>
    /// Fills TCGDeckManager's card blocks from one of three sources, then sets TCGManager to
    /// DIRECTION and leaves NONE in the same call, so Update runs it once. With the TCG tutorial
    /// played, the free-game tutorial writes a fixed ten-card player deck into the global battle
    /// reply, story matches use the stage entry reply, and other matches use the battle reply. With
    /// neither tutorial played, both decks are built locally. With the TCG tutorial not played but
    /// the game tutorial played, InitCardBlock is not called here.
    /// </summary>
    void SetLeagueMatch()
    {
		//チュートリアルでプレイヤーカードとAIデッキをセット
		if(Singleton<Option>.Instance.m_isPlayedTutorialTCG)
		{
			if( Singleton<Option>.Instance.m_isPlayedTutorialFreeGame == false )
			{
				// Clears the player deck in the shared battle reply and rebuilds it, so any cards
				// already in it are replaced for this match.
				Singleton<Global>.Instance.m_resStartTcgBattle.m_playerDeck.cards.Clear();
				//プレイヤーデッキ編成
				
				uint[] unlaw_card_id = new uint[10] { 100001, 200005, 200088, 200089, 200091, 200095, 200097, 200084, 200074, 200068 };
				// Parallel arrays indexed by card: entry i of each array describes the same card,
				// so all five must keep the length that the loop bound of 10 expects.
				uint[] unlaw_card_range = new uint[10] { 1, 1, 1, 1, 1, 1, 1, 1, 2, 1 };
				int[] unlaw_card_cost = new int[10] { 4, 4, 5, 3, 6, 5, 3, 5, 8, 6 };
				uint[] unlaw_card_HP = new uint[10] { 5, 5, 8, 5, 5, 6, 3, 8, 2, 9 };
				uint[] unlaw_card_ATK = new uint[10] { 4, 4, 3, 4, 4, 5, 4, 2, 4, 1 };
				
				// Every card gets level 1, deck 1 and no bookmark, and the attack figure goes into
				// the value field.
				for (int i = 0; i < 10; i++)
				{
					account.tbl_card _tblcard_temp = new account.tbl_card();
					_tblcard_temp.card_id = unlaw_card_id[i];
					_tblcard_temp.level = 1;
					_tblcard_temp.cost = unlaw_card_cost[i];
					_tblcard_temp.hp = unlaw_card_HP[i];
					_tblcard_temp.value = unlaw_card_ATK[i];
					_tblcard_temp.range = unlaw_card_range[i];
					_tblcard_temp.card_deck_id = 1;
					_tblcard_temp.is_book_mark = 0;
					Singleton<Global>.Instance.m_resStartTcgBattle.m_playerDeck.cards.Add(_tblcard_temp);
				}

				SingletonMonoBehaviour<TCGDeckManager>.Instance.InitCardBlock(Singleton<Global>.Instance.m_resStartTcgBattle);
			}
			else
			{
			// Story matches load the stage entry reply, and other match types the battle start
			// reply.
			if ((int)Singleton<Global>.Instance.CurrentMatchType == (int)Client.Enum.eMatchType.Story)
			{
				SingletonMonoBehaviour<TCGDeckManager>.Instance.InitCardBlock(Singleton<Global>.Instance.m_resEnterStage);
			}
			else
			{
				SingletonMonoBehaviour<TCGDeckManager>.Instance.InitCardBlock(Singleton<Global>.Instance.m_resStartTcgBattle);
			}
		}
		}
		else if (!Singleton<Option>.Instance.m_isPlayedTutorialGame)
		{
			// Builds a battle reply from scratch so that InitCardBlock can read it like the
			// replies used in the other branches. my_card_deck gets nine cards, and
			// player_card_deck gets the seven cards that the code's comment calls the enemy deck.
			ResData.ResStartTcgBattle p_ResStartTcgBattle = new ResData.ResStartTcgBattle();
			p_ResStartTcgBattle.player_info = new Common.EnemyInfo();
			p_ResStartTcgBattle.my_card_deck = new Common.CardDeckInfo();
			p_ResStartTcgBattle.my_card_deck.card_deck = new account.tbl_card_deck();
			p_ResStartTcgBattle.my_card_deck.list_card = new System.Collections.Generic.List<account.tbl_card>();

			//プレイヤーデッキ編成
			uint[] player_card_id = new uint[9] { 100000, 200436, 200044, 200038, 200029, 200335, 200344, 200433, 200126 };
			// Same parallel-array layout as the tutorial deck above: every array must match the
			// loop bound of 9.
			uint[] player_card_range = new uint[9] { 1, 1, 1, 1, 2, 1, 1, 1, 2 };
			int[] player_card_cost = new int[9] { 4, 3, 3, 6, 4, 2, 3, 2, 8 };
			uint[] player_card_HP = new uint[9] { 14, 17, 9, 10, 1, 7, 14, 4, 13 };
			uint[] player_card_ATK = new uint[9] { 12, 1, 2, 10, 13, 4, 2, 6, 12 };

			for (int i = 0; i < 9; i++)
			{
				account.tbl_card _tblcard_temp = new account.tbl_card();
				_tblcard_temp.card_id = player_card_id[i];
				_tblcard_temp.level = 1;
				_tblcard_temp.cost = player_card_cost[i];
				_tblcard_temp.hp = player_card_HP[i];
				_tblcard_temp.value = player_card_ATK[i];
				_tblcard_temp.range = player_card_range[i];
				_tblcard_temp.card_deck_id = 1;
				_tblcard_temp.is_book_mark = 0;
				p_ResStartTcgBattle.my_card_deck.list_card.Add(_tblcard_temp);
			}

			p_ResStartTcgBattle.player_card_deck = new Common.CardDeckInfo();
			p_ResStartTcgBattle.player_card_deck.card_deck = new account.tbl_card_deck();
			p_ResStartTcgBattle.player_card_deck.list_card = new System.Collections.Generic.List<account.tbl_card>();

			//敵デッキ編成
			uint[] enemy_card_id = new uint[7] { 100001, 200131, 200041, 200138, 200129, 200444, 200244 };
			// Seven parallel entries per array to match the loop bound of 7; the loop writes them
			// into player_card_deck.
			uint[] enemy_card_range = new uint[7] { 1, 1, 1, 2, 1, 1, 1 };
			int[] enemy_card_cost = new int[7] { 6, 4, 4, 6, 4, 3, 3 };
			uint[] enemy_card_HP = new uint[7] { 10, 9, 10, 1, 4, 9, 14 };
			uint[] enemy_card_ATK = new uint[7] { 1, 12, 10, 3, 5, 2, 2 };

			for (int i = 0; i < 7; i++)
			{
				account.tbl_card _tblcard_temp = new account.tbl_card();
				_tblcard_temp.card_id = enemy_card_id[i];
				_tblcard_temp.level = 1;
				_tblcard_temp.cost = enemy_card_cost[i];
				_tblcard_temp.hp = enemy_card_HP[i];
				_tblcard_temp.value = enemy_card_ATK[i];
				_tblcard_temp.range = enemy_card_range[i];
				_tblcard_temp.card_deck_id = 1;
				_tblcard_temp.is_book_mark = 0;
				p_ResStartTcgBattle.player_card_deck.list_card.Add(_tblcard_temp);
			}

			TCGDeckManager t_instance = SingletonMonoBehaviour<TCGDeckManager>.Instance;
			t_instance.InitCardBlock(p_ResStartTcgBattle);
		}

			// TCGManager enters DIRECTION while setup runs, and moves to PLAY only when
			// TABLE_GAME_PLAYING is entered.
			SingletonMonoBehaviour<TCGManager>.Instance.SetState( TCGManager.eState.DIRECTION );

			SetNextState();
    }

    /// <summary>
    /// Adds frame time only after FinishTeamVS arms the timer. Once m_fVSWaitTime is reached it
    /// disarms, resets, advances to card setting and hides the versus screen. With the default 2
    /// seconds at 60 frames a second, that is about 120 frames after arming.
    /// </summary>
    void OnTeamVS()
    {
        if (m_bStateVSLoop)
        {
            m_fVSTime += Time.deltaTime;

            if (m_fVSTime >= m_fVSWaitTime)
            {
                m_bStateVSLoop = false;
                m_fVSTime = 0;

                /// <summary>次 state へ行く</summary>
                SetNextState();

                // The versus object is hidden only after SetNextState returns, so card setting's
                // entry work, LoadCardDeck, runs while it is still active.
                SingletonMonoBehaviour<TCGManager>.Instance.m_goTCGVS.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sends deck cards from the end anchor into their own blocks, one per side every
    /// m_fFlyingDelay seconds, starting from the last card in each list. With five player cards,
    /// the first send uses index 5-(0+1)=4, then 3, down to 0, after which the count check stops
    /// that side. An enemy deck of three finishes after three sends while the player side goes on.
    /// Each call sends at most once per side, so a long frame does not send several cards to catch
    /// up.
    /// </summary>
    public void FlyingCardDec()
    {
		m_fPlayerFFlyCardDecTime += Time.deltaTime;

        if (m_fPlayerFFlyCardDecTime > m_fFlyingDelay)
        {
            // Each side is checked on its own, and a side stops sending once every card in its
            // list has been sent.
            if (SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard.Count > m_iPlayerCheckFlyingCardDecNumber)
            {
				int t_iIndex = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard.Count - (m_iPlayerCheckFlyingCardDecNumber+1);
                // The target block is the card object's current parent, which CreateCardObject
                // set, and the card lands on that block's Dec_Card_position child.
                Transform m_EndTransform = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard[t_iIndex].RootBattleCard.transform.parent.FindChild("Dec_Card_position");
				TCGCardFly ttt = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard[t_iIndex].RootBattleCard.transform.GetComponent<TCGCardFly>();
				// The start point repeats FlyCard's stacking offset for this index, 0.01 lower per
				// index, so the card leaves from the spot where it landed.
				ttt.SetFX(m_PlayerCardEndTransform, m_EndTransform,
					new Vector3(m_PlayerCardEndTransform.position.x, m_PlayerCardEndTransform.position.y - (t_iIndex * 0.01f), m_PlayerCardEndTransform.position.z), m_PlayerCardEndTransform.eulerAngles,
					m_EndTransform.position, m_EndTransform.eulerAngles, 1.5f, 0.0f, m_TableState, false);
				m_iPlayerCheckFlyingCardDecNumber++;
            }
			if (SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard.Count > m_iEnemyCheckFlyingCardDecNumber)
            {
				int t_iIndex = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard.Count - (m_iEnemyCheckFlyingCardDecNumber+1);
				Transform m_EndTransform = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard[t_iIndex].RootBattleCard.transform.parent.FindChild("Dec_Card_position");
				TCGCardFly ttt = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard[t_iIndex].RootBattleCard.transform.GetComponent<TCGCardFly>();
				ttt.SetFX(m_EnemyCardEndTransform, m_EndTransform,
					new Vector3(m_EnemyCardEndTransform.position.x, m_EnemyCardEndTransform.position.y - (t_iIndex * 0.01f), m_EnemyCardEndTransform.position.z), m_EnemyCardEndTransform.eulerAngles,
					m_EndTransform.position, m_EndTransform.eulerAngles, 1.5f, 0.0f, m_TableState, false);

                m_iEnemyCheckFlyingCardDecNumber++;
            }
            // Subtracting keeps the excess: with 0.25 seconds accumulated, 0.05 carries into the
            // next wait.
            m_fPlayerFFlyCardDecTime = m_fPlayerFFlyCardDecTime - m_fFlyingDelay;
        }
    }

    /// <summary>
    /// Table first, then blocks: LoadTCGCardBlock parents its blocks under objects that LoadTCGGame
    /// creates and positions them from markers on the table.
    /// </summary>
    public void LoadTCGTable()
    {
        LoadTCGGame();
        LoadTCGCardBlock();
    }

    /// <summary>
    /// Finds the anchors by path under this object. It creates the TCGGame root beside this object,
    /// under this object's parent, and instantiates the table model inside that root. A missing
    /// anchor path leaves its field null and fails only when the anchor is used.
    /// </summary>
    private void LoadTCGGame()
    {
			m_PlayerCoverStartTransform = transform.FindChild( "Camera/PlayerTurn_Camera_Start" );
			m_PlayerCoverEndTransform = transform.FindChild( "Camera/PlayerTurn_Camera" );

			m_PlayerCardStartTransform = transform.FindChild("Card/PlayerCardStartTransform");
			m_PlayerCardEndTransform = transform.FindChild("Card/PlayerCardEndTransform");

			m_EnemyCardStartTransform = transform.FindChild("Card/EnemyCardStartTransform");
			m_EnemyCardEndTransform = transform.FindChild("Card/EnemyCardEndTransform");

			m_TCGGameProperty.m_goTCGGame = CreateEmptyGameObject("TCGGame", transform.parent);
			m_TCGGameProperty.m_goTable = CreateGameObject("Art_TCG/Table/table", "table", m_TCGGameProperty.m_goTCGGame.transform);

    }

    /// <summary>
    /// Creates the two cover groups and then three covers per side. The groups must exist first,
    /// because LoadPlayerTableCover finds them by name. OpenCover and isOpenCoverEnd index three
    /// covers per side, so they need this to have run.
    /// </summary>
    private void LoadTCGCover()
    {
        CreateEmptyGameObject("PlayerTableCover", m_TCGGameProperty.m_goTCGGame.transform);
        CreateEmptyGameObject("EnemyTableCover", m_TCGGameProperty.m_goTCGGame.transform);

        LoadPlayerTableCover(TCGDeckManager.eTeamType.PLAYER);
        LoadPlayerTableCover(TCGDeckManager.eTeamType.ENEMY);
    }

    /// <summary>
    /// Same order rule as for the covers: the named group objects come first, then four blocks for
    /// each of the three lines per side.
    /// </summary>
    private void LoadTCGCardBlock()
    {
        CreateEmptyGameObject("PlayerCardBlock", m_TCGGameProperty.m_goTCGGame.transform);
        CreateEmptyGameObject("EnemyCardBlock", m_TCGGameProperty.m_goTCGGame.transform);

        LoadPlayerCardBlock(TCGDeckManager.eTeamType.PLAYER);
        LoadPlayerCardBlock(TCGDeckManager.eTeamType.ENEMY);
    }

    /// <summary>
    /// Appends three instances named table_cover_1 to table_cover_3 to the side's cover list, then
    /// positions them. A second call would add three more, and InitPositionTableCover would place
    /// only the first three.
    /// </summary>
    public void LoadPlayerTableCover(TCGDeckManager.eTeamType p_TeamType)
    {
        if (p_TeamType == TCGDeckManager.eTeamType.PLAYER)
        {
            for (int i = 0; i < 3; i++)
            {
                m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCover.Add(CreateGameObject("Art_TCG/Table/table_cover", "table_cover_" + (i + 1), m_TCGGameProperty.m_goTCGGame.transform.FindChild("PlayerTableCover")));
            }

            InitPositionTableCover(p_TeamType);
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCover.Add(CreateGameObject("Art_TCG/Table/table_cover", "table_cover_" + (i + 1), m_TCGGameProperty.m_goTCGGame.transform.FindChild("EnemyTableCover")));
            }

            InitPositionTableCover(p_TeamType);
        }
    }

    /// <summary>
    /// Places cover i on the table's Player_cover_point_(i+1) or Enemy_cover_point_(i+1) marker.
    /// Player covers are also turned 180 degrees about X and scaled -1 on Y, while enemy covers
    /// keep their prefab rotation and scale.
    /// </summary>
    void InitPositionTableCover(TCGDeckManager.eTeamType p_TeamType)
    {
        if (p_TeamType == TCGDeckManager.eTeamType.PLAYER)
        {
            for (int i = 0; i < 3; i++)
            {
                string goName = "Table_Dummy/Player_cover_point_" + (i + 1);
                m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCover[i].transform.position = m_TCGGameProperty.m_goTable.transform.FindChild(goName).position;
                m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCover[i].transform.rotation = Quaternion.Euler(new Vector3(180, 0, 0));
                m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCover[i].transform.localScale = new Vector3(1, -1, 1);
            }
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                string goName = "Table_Dummy/Enemy_cover_point_" + (i + 1);
                m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCover[i].transform.position = m_TCGGameProperty.m_goTable.transform.FindChild(goName).position;
            }
        }
    }

    public void LoadPlayerCardBlock(TCGDeckManager.eTeamType p_TeamType)
    {
        if (p_TeamType == TCGDeckManager.eTeamType.PLAYER)
        {
            for (int i = 0; i < 4; i++)
            {
                m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1.Add(CreateGameObject("Art_TCG/Table/table_card_dec", "DefCardBlock", m_TCGGameProperty.m_goTCGGame.transform.FindChild("PlayerCardBlock")));
            }

            for (int i = 0; i < 4; i++)
            {
                m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2.Add(CreateGameObject("Art_TCG/Table/table_card_dec", "AttCardBlock", m_TCGGameProperty.m_goTCGGame.transform.FindChild("PlayerCardBlock")));
            }

            for (int i = 0; i < 4; i++)
            {
                m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3.Add(CreateGameObject("Art_TCG/Table/table_card_dec", "LeadCardBlock", m_TCGGameProperty.m_goTCGGame.transform.FindChild("PlayerCardBlock")));
            }

            InitPositionCardBlock(p_TeamType);
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1.Add(CreateGameObject("Art_TCG/Table/table_card_dec", "DefCardBlock", m_TCGGameProperty.m_goTCGGame.transform.FindChild("EnemyCardBlock")));
            }

            for (int i = 0; i < 4; i++)
            {
                m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2.Add(CreateGameObject("Art_TCG/Table/table_card_dec", "AttCardBlock", m_TCGGameProperty.m_goTCGGame.transform.FindChild("EnemyCardBlock")));
            }

            for (int i = 0; i < 4; i++)
            {
                m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3.Add(CreateGameObject("Art_TCG/Table/table_card_dec", "LeadCardBlock", m_TCGGameProperty.m_goTCGGame.transform.FindChild("EnemyCardBlock")));
            }

            InitPositionCardBlock(p_TeamType);
        }
    }

    void InitPositionCardBlock(TCGDeckManager.eTeamType p_TeamType)
    {
        if (p_TeamType == TCGDeckManager.eTeamType.PLAYER)
        {
            for (int i = 0; i < 4; i++)
            {
                m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[i].transform.position = GetAllCardBlock(p_TeamType, 1, 4, i).position;
                m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[i].transform.position = GetAllCardBlock(p_TeamType, 2, 4, i).position;
                m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[i].transform.position = GetAllCardBlock(p_TeamType, 3, 4, i).position;
            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[i].transform.position = GetAllCardBlock(p_TeamType, 1, 4, i).position;
                m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[i].transform.position = GetAllCardBlock(p_TeamType, 2, 4, i).position;
                m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[i].transform.position = GetAllCardBlock(p_TeamType, 3, 4, i).position;
            }
        }
    }

    /// <summary>
    /// Gives each deck card a block in the line that matches its card_position. Cards fill
    /// consecutive blocks, starting from the slot the two interval tables give for that line's
    /// size. For a line with three cards, m_aLineCountForInterval2[2]=3 and
    /// m_aLineCountForInterval[3]=0, so the cards fill blocks 0, 1 and 2 in deck order; with one
    /// card the start is block 1. A card whose card_position is not 1 to 3 gets no block. Cards are
    /// created at the side's start anchor, ready for FlyCard.
    /// </summary>
    public void LoadCardDeck(TCGDeckManager.eTeamType p_TeamType)
    {
        // Cards already placed in each line; adding this count to the start slot makes the next
        // card take the next block.
        int LocCardDefALine = 0;
        int LocCardAttALine = 0;
        int LocCardLeadALine = 0;

        int CheckCount = 0;

        if (p_TeamType == TCGDeckManager.eTeamType.PLAYER)
        {
            CheckCount = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard.Count;
            for (int i = 0; i < CheckCount; i++)
            {
                int card_position = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard[i].GetTypeData().card_position;
                // The line's total card count is fetched again for each card, so every card in a
                // line gets the same start slot. The count must be 1 to 4 for the table lookup.
                int ALineCount = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.GetLineCardCount(card_position);

                int t_iCardBlocIndex = 0;

                if (card_position == 1)
                {
					t_iCardBlocIndex = m_aLineCountForInterval[m_aLineCountForInterval2[ALineCount - 1]] + LocCardDefALine;
					CreateCardObject(m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[t_iCardBlocIndex],
                        SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard[i], false);
					LocCardDefALine++;
                }
                else if (card_position == 2)
                {
					t_iCardBlocIndex = m_aLineCountForInterval[m_aLineCountForInterval2[ALineCount - 1]] + LocCardAttALine;
					CreateCardObject(m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[t_iCardBlocIndex],
                        SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard[i], false);
					LocCardAttALine++;
                }
                else if (card_position == 3)
				{
					t_iCardBlocIndex = m_aLineCountForInterval[m_aLineCountForInterval2[ALineCount - 1]] + LocCardLeadALine;
					CreateCardObject(m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[t_iCardBlocIndex],
                        SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard[i], false);
					LocCardLeadALine++;
                }
            }
        }
        else
        {
            // Same placement as the player branch, using the enemy deck and the enemy block lists.
            CheckCount = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard.Count;
            for (int i = 0; i < CheckCount; i++)
            {
                int card_position = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard[i].GetTypeData().card_position;
                int ALineCount = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.GetLineCardCount(card_position);

                int t_iCardBlocIndex = 0;

                if (card_position == 1)
				{
					t_iCardBlocIndex = m_aLineCountForInterval[m_aLineCountForInterval2[ALineCount - 1]] + LocCardDefALine;
					CreateCardObject(m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[t_iCardBlocIndex], SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard[i], false);
					LocCardDefALine++;
                }
                else if (card_position == 2)
				{
					t_iCardBlocIndex = m_aLineCountForInterval[m_aLineCountForInterval2[ALineCount - 1]] + LocCardAttALine;
					CreateCardObject(m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[t_iCardBlocIndex], SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard[i], false);
					LocCardAttALine++;
                }
                else if (card_position == 3)
				{
					t_iCardBlocIndex = m_aLineCountForInterval[m_aLineCountForInterval2[ALineCount - 1]] + LocCardLeadALine;
					CreateCardObject(m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[t_iCardBlocIndex], SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard[i], false);
					LocCardLeadALine++;
                }
            }
        }
    }

    /// <summary>
    /// Shows or hides both block groups at once, together with every block and card parented under
    /// them.
    /// </summary>
    void SetCardBlock(bool flag)
    {
        m_TCGGameProperty.m_goTCGGame.transform.FindChild("PlayerCardBlock").gameObject.SetActive(flag);
        m_TCGGameProperty.m_goTCGGame.transform.FindChild("EnemyCardBlock").gameObject.SetActive(flag);
    }

    /// <summary>
    /// Creates a bare GameObject with only a Transform under the given parent; a null parent leaves
    /// it at the scene root.
    /// </summary>
    public GameObject CreateEmptyGameObject(string gameObjectName, Transform parent)
    {
        GameObject m_goLoadObject = new GameObject();
        m_goLoadObject.name = gameObjectName;
        m_goLoadObject.transform.parent = parent;
        return m_goLoadObject;
    }

    /// <summary>
    /// Loads the prefab at the given asset path, instantiates it, renames it and parents it.
    /// Setting transform.parent keeps the instance's world position, so callers position it
    /// afterwards.
    /// </summary>
    public GameObject CreateGameObject(string loadName, string objectName, Transform parent)
    {
        // ロードしたオブジェクトを格納する変数を宣言
        GameObject loadObject = Instantiate(AssetBundles.Data.Load(loadName) as GameObject) as GameObject;
        // 複製したゲームオブジェクトに名前を付ける
        loadObject.name = objectName;
        //位置情報を付ける
        loadObject.transform.parent = parent;
        return loadObject;
    }
		
	/// <summary>
	/// Builds the card object through a CardInfo component added to the block, places it, parents
	/// it to the block and registers the card and its object on the block's CardBlock. With
	/// p_bDIsActive true the card appears on the block's Dec_Card_position, as AddCardBlock needs;
	/// with false it appears at the side's start anchor for the opening flight. Position, rotation
	/// and scale are set before parenting, and parenting keeps world values. The status effect is
	/// applied last, once the block holds the card.
	/// </summary>
	public void CreateCardObject( GameObject p_ParentObject, BattleCard p_BattlecardData, bool p_bDIsActive )
    {
		// 新しく出したカードの位置
        Transform m_PositionTransform = p_ParentObject.transform.FindChild("Dec_Card_position");

        CardInfo cardInfo = p_ParentObject.AddComponent<CardInfo>();

        GameObject m_goCardObject = cardInfo.SetCardInfo( p_BattlecardData, p_BattlecardData.GetCard() );

        if( p_bDIsActive )
        {
            m_goCardObject.transform.position = m_PositionTransform.position;
        }
        else
        {
            if( p_BattlecardData.IsPlayer() )
                m_goCardObject.transform.position = m_PlayerCardStartTransform.transform.position;
            else
                m_goCardObject.transform.position = m_EnemyCardStartTransform.transform.position;
        }

        //カードの回転
        if( p_BattlecardData.IsPlayer() )
        {
			m_goCardObject.transform.eulerAngles = new Vector3( -90, 180, 0 );
        }
        else
        {
			m_goCardObject.transform.eulerAngles = new Vector3( 90, 0, 0 );
        }

        //カードのサイズ
		m_goCardObject.transform.localScale = new Vector3( 1.2f, 1.2f, 1f );

        //カードを戦場箱の下に付ける
		m_goCardObject.transform.parent = p_ParentObject.transform;

        //相手のカードを裏にする
        if( p_BattlecardData.IsPlayer() )
        {
			// Player cards are shown with their info UI, and enemy cards are created hidden and
			// without it. Play start later calls SetAllEnemyCardTurn on the enemy cards, except in
			// the free-game tutorial.
			m_goCardObject.GetComponent<TCGCardTurn>().SetHideCard( false );
        }
        else
        {
			m_goCardObject.GetComponent<TCGCardTurn>().SetHideCard( true );
        }

        //自分のカード情報UIことをいらなくなる
        if( p_BattlecardData.IsPlayer() )
        {
			m_goCardObject.GetComponent<TCGCardTurn>().SetUIShow( true );
        }
        else
        {
			m_goCardObject.GetComponent<TCGCardTurn>().SetUIShow( false );
        }

        // BattlecardをCardBlockに入れる
		p_ParentObject.GetComponent<CardBlock>().SetBatteCard(p_BattlecardData);
		// The block now holds the card and its object. DownCardBlock and RemoveEmptyCardDec treat
		// a block whose m_oBatteCard is null as empty.
		p_ParentObject.GetComponent<CardBlock>().SetBatteCardObject(m_goCardObject);

        //カードのステータスを調整
		p_BattlecardData.SetStatusEffect();
    }

	/// <summary>
	/// Appends a new block to the given line list and places it as the last slot of a line one
	/// longer than before: with two blocks already present it goes to the marker named
	/// ..._Live_3_Index_3. Its card is created directly on the block's card position. Other blocks
	/// in the line do not move here; AddCardBlock calls MoveCardBlock for that.
	/// </summary>
	public GameObject CreateCardBlock( TCGDeckManager.eTeamType t_teamType, List<GameObject> t_goCardBlocks, int position, Transform t_goParent, string t_sObjName, BattleCard p_BattlecardData )
	{
		// カードのゲームオブジェクトを作る
		GameObject t_goCardBlock = CreateGameObject( "Art_TCG/Table/table_card_dec", t_sObjName, t_goParent );
		
		t_goCardBlocks.Add( t_goCardBlock );
		int t_iLineCount = t_goCardBlocks.Count;
		t_goCardBlocks[t_iLineCount - 1].transform.position = GetAllCardBlock( t_teamType, position, t_iLineCount, t_iLineCount - 1 ).position;
		CreateCardObject( t_goCardBlocks[t_iLineCount - 1], p_BattlecardData, true );

		return t_goCardBlock;
	}

	/// <summary>
	/// Adds a mid-game card to the line its type position names, then slides that side's blocks
	/// into the layout for the current line sizes. A position outside 1 to 3 creates nothing and
	/// returns null, but the slide still runs. MoveCardBlock takes each line's size from the deck's
	/// GetLineCardCount, not from the block lists.
	/// </summary>
	public GameObject AddCardBlock( BattleCard card )
    {
		GameObject t_goCardBlock = null;

        int position = card.GetTypePosition();

        if (card.IsPlayer())
        {
            if (position == 1)
            {
				t_goCardBlock = CreateCardBlock( TCGDeckManager.eTeamType.PLAYER, m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1, position, m_TCGGameProperty.m_goTCGGame.transform.FindChild("PlayerCardBlock"), "DefCardBlock", card );
            }
            else if (position == 2)
            {
				t_goCardBlock = CreateCardBlock( TCGDeckManager.eTeamType.PLAYER, m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2, position, m_TCGGameProperty.m_goTCGGame.transform.FindChild("PlayerCardBlock"), "AttCardBlock", card );
            }
            else if (position == 3)
            {
				t_goCardBlock = CreateCardBlock( TCGDeckManager.eTeamType.PLAYER, m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3, position, m_TCGGameProperty.m_goTCGGame.transform.FindChild("PlayerCardBlock"), "LeadCardBlock", card );
			}
            
			// Goes through the singleton instance, and rebuilds the layout for the whole side, not
			// only for the line that grew.
			SingletonMonoBehaviour<TCGTableManager>.Instance.MoveCardBlock(TCGDeckManager.eTeamType.PLAYER);
        }
        else
        {
            if (position == 1)
            {
				t_goCardBlock = CreateCardBlock( TCGDeckManager.eTeamType.ENEMY, m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1, position, m_TCGGameProperty.m_goTCGGame.transform.FindChild("EnemyCardBlock"), "DefCardBlock", card );
            }
            else if (position == 2)
            {
				t_goCardBlock = CreateCardBlock( TCGDeckManager.eTeamType.ENEMY, m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2, position, m_TCGGameProperty.m_goTCGGame.transform.FindChild("EnemyCardBlock"), "AttCardBlock", card );
            }
            else if (position == 3)
            {
				t_goCardBlock = CreateCardBlock( TCGDeckManager.eTeamType.ENEMY, m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3, position, m_TCGGameProperty.m_goTCGGame.transform.FindChild("EnemyCardBlock"), "LeadCardBlock", card );
            }

			SingletonMonoBehaviour<TCGTableManager>.Instance.MoveCardBlock(TCGDeckManager.eTeamType.ENEMY);
        }

		return t_goCardBlock;
    }
    
    /// <summary>
    /// Destroys each block without a card and removes it from its line list, keeping the filled
    /// blocks in order. The manual index advances only past kept blocks, because RemoveAt shifts
    /// the next block into the same index. For [A, empty, B, empty] it keeps A, removes index 1 to
    /// give [A, B, empty], keeps B and removes index 2, leaving [A, B]. Each list must hold at
    /// least four blocks on entry, as LoadPlayerCardBlock leaves them.
    /// </summary>
    public void RemoveEmptyCardDec(TCGDeckManager.eTeamType p_TeamType)
    {
        int MaxCardBlock = 4;
        if (p_TeamType == TCGDeckManager.eTeamType.PLAYER)
        {
            MaxCardBlock = 4;
            for (int i = 0; i < MaxCardBlock; )
            {
                if (m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[i].GetComponent<CardBlock>().m_oBatteCard == null)
                {
                    // Destroy takes effect at the end of the frame, but the list entry is removed
                    // at once, so later code sees only the kept blocks.
                    Destroy(m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[i].gameObject);
                    m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1.RemoveAt(i);
                    MaxCardBlock--;
                }
                else
                {
                    i++;
                }
            }
            MaxCardBlock = 4;
            for (int i = 0; i < MaxCardBlock; )
            {
                if (m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[i].GetComponent<CardBlock>().m_oBatteCard == null)
                {
                    Destroy(m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[i].gameObject);
                    m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2.RemoveAt(i);
                    MaxCardBlock--;
                }
                else
                {
                    i++;
                }
            }
            MaxCardBlock = 4;
            for (int i = 0; i < MaxCardBlock; )
            {
                if (m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[i].GetComponent<CardBlock>().m_oBatteCard == null)
                {
                    Destroy(m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[i].gameObject);
                    m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3.RemoveAt(i);
                    MaxCardBlock--;
                }
                else
                {
                    i++;
                }
            }
        }
        else
        {
            MaxCardBlock = 4;
            for (int i = 0; i < MaxCardBlock; )
            {
                if (m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[i].GetComponent<CardBlock>().m_oBatteCard == null)
                {
                    Destroy(m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[i].gameObject);
                    m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1.RemoveAt(i);
                    MaxCardBlock--;
                }
                else
                {
                    i++;
                }
            }
            MaxCardBlock = 4;
            for (int i = 0; i < MaxCardBlock; )
            {
                if (m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[i].GetComponent<CardBlock>().m_oBatteCard == null)
                {
                    Destroy(m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[i].gameObject);
                    m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2.RemoveAt(i);
                    MaxCardBlock--;
                }
                else
                {
                    i++;
                }
            }
            MaxCardBlock = 4;
            for (int i = 0; i < MaxCardBlock; )
            {
                if (m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[i].GetComponent<CardBlock>().m_oBatteCard == null)
                {
                    Destroy(m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[i].gameObject);
                    m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3.RemoveAt(i);
                    MaxCardBlock--;
                }
                else
                {
                    i++;
                }
            }
        }
    }

	/// <summary>
	/// Removes a card and its block in three steps: find the block, drop it from its line list,
	/// then destroy the card object and the block. The lookup has to come first, because the
	/// removing call returns null. Other blocks in the line do not move here.
	/// </summary>
	public void RemoveCardBlock( BattleCard p_Card )
    {
		//カードを消す
		GameObject p_CardBlockObject = GetCardBlock( p_Card ,false );
		GetCardBlock( p_Card, true );
		// カードオブジェクトを消す
		Destroy(p_Card.RootBattleCard);
		p_Card = null;
		//カードのブロックを消す
		Destroy(p_CardBlockObject);
    }
    
    /// <summary>カードを入るブロックの位置を計算</summary>
    public Transform GetAllCardBlock(TCGDeckManager.eTeamType _TCGDeckManager_eTeamType, int _position, int _lineCount, int _index)
    {
        Transform t_Transform = null;
        string sGameObjecName = string.Empty;
        if (_TCGDeckManager_eTeamType == TCGDeckManager.eTeamType.PLAYER)
        {
            sGameObjecName = "Table_Dummy/Player_" + _position + "_Live_" + _lineCount + "_Index_" + (_index + 1);
        }
        else
        {
            sGameObjecName = "Table_Dummy/Enemy_" + _position + "_Live_" + _lineCount + "_Index_" + (_index + 1);
        }

        t_Transform = m_TCGGameProperty.m_goTable.transform.FindChild(sGameObjecName);

        return t_Transform;
    }

	/// <summary>
	/// Searches the card's side and type-position line list for the block equal to the card's
	/// parent object. Without the flag it returns the block; with the flag it only removes the
	/// block from the list and returns null, so callers that need the object look it up first. A
	/// card that is not found, or whose position is outside 1 to 3, gives null.
	/// </summary>
	public GameObject GetCardBlock( BattleCard p_oBattlecard, bool isRemoveCardBlock = false )
	{
		if( p_oBattlecard.IsPlayer() )
		{
			if( p_oBattlecard.GetTypePosition() == 1 )
			{
				for( int i = 0; i < m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1.Count; i++ )
				{
					if( m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[i].Equals( p_oBattlecard.GetBattleCardParentGameObject() ) )
					{
						if( isRemoveCardBlock )
						{
							m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1.RemoveAt( i );
							return null;
						}
						return m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[i];
					}
				}
			}
			else if( p_oBattlecard.GetTypePosition() == 2 )
			{
				for( int i = 0; i < m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2.Count; i++ )
				{
					if( m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[i].Equals( p_oBattlecard.GetBattleCardParentGameObject() ) )
					{
						if( isRemoveCardBlock )
						{
							m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2.RemoveAt( i );
							return null;
						}
						return m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[i];
					}
				}
			}
			else if( p_oBattlecard.GetTypePosition() == 3 )
			{
				for( int i = 0; i < m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3.Count; i++ )
				{
					if( m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[i].Equals( p_oBattlecard.GetBattleCardParentGameObject() ) )
					{
						if( isRemoveCardBlock )
						{
							m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3.RemoveAt( i );
						return null;
					}
						return m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[i];
				}
			}
		}
		}
		else
		{
			if( p_oBattlecard.GetTypePosition() == 1 )
			{
				for( int i = 0; i < m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1.Count; i++ )
				{
					if( m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[i].Equals( p_oBattlecard.GetBattleCardParentGameObject() ) )
					{
						if( isRemoveCardBlock )
						{
							m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1.RemoveAt( i );
						return null;
					}
						return m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[i];
				}
			}
			}
			else if( p_oBattlecard.GetTypePosition() == 2 )
			{
				for( int i = 0; i < m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2.Count; i++ )
				{
					if( m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[i].Equals( p_oBattlecard.GetBattleCardParentGameObject() ) )
					{
						if( isRemoveCardBlock )
						{
							m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2.RemoveAt( i );
							return null;
						}

						return m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[i];
					}
				}
			}
			else if( p_oBattlecard.GetTypePosition() == 3 )
			{
				for( int i = 0; i < m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3.Count; i++ )
				{
					if( m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[i].Equals( p_oBattlecard.GetBattleCardParentGameObject() ) )
					{
						if( isRemoveCardBlock )
						{
							m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3.RemoveAt( i );
						return null;
					}

						return m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[i];
					}
				}
			}
        }
        return null;
    }

    /// <summary>カードをテーブル表示</summary>
    public void TableCardShow(TCGDeckManager.eTeamType p_TeamType)
    {

        // Activates the root object of every card in the side's deck, so the cards appear for the
        // opening flight.
        if (p_TeamType == TCGDeckManager.eTeamType.PLAYER)
        {
            for (int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard.Count; i++)
            {
                SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard[i].RootBattleCard.SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard.Count; i++)
            {
                SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard[i].RootBattleCard.SetActive(true);
            }
        }
    }
    /// <summary>カード飛ばすへの演出処理</summary>
    public void FlyCard()
    {
        // Starts every card of both decks flying from the side's start anchor to its end anchor,
        // with card i 0.01 lower than the anchor at both ends, so the cards land stacked with
        // index 0 on top. FlyingCardDec later starts each card from this same stacked spot.
        for (int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard.Count; i++)
        {
			TCGCardFly ttt = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard[i].RootBattleCard.transform.GetComponent<TCGCardFly>();
			ttt.SetFX( m_PlayerCardStartTransform, m_PlayerCardEndTransform,
				new Vector3( m_PlayerCardStartTransform.position.x,  m_PlayerCardStartTransform.position.y - i * 0.01f, m_PlayerCardStartTransform.position.z), m_PlayerCardStartTransform.eulerAngles,
				new Vector3(m_PlayerCardEndTransform.position.x,  m_PlayerCardEndTransform.position.y - i * 0.01f, m_PlayerCardEndTransform.position.z), m_PlayerCardEndTransform.eulerAngles, 1f, 0, m_TableState, true );
        }

		for( int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard.Count; i++ )
        {
			TCGCardFly ttt = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard[i].RootBattleCard.transform.GetComponent<TCGCardFly>();
			ttt.SetFX( m_EnemyCardStartTransform, m_EnemyCardEndTransform,
				new Vector3(m_EnemyCardStartTransform.position.x,  m_EnemyCardStartTransform.position.y - i * 0.01f, m_EnemyCardStartTransform.position.z), m_EnemyCardStartTransform.eulerAngles,
				new Vector3(m_EnemyCardEndTransform.position.x,  m_EnemyCardEndTransform.position.y - i * 0.01f, m_EnemyCardEndTransform.position.z), m_EnemyCardEndTransform.eulerAngles, 1f, 0, m_TableState, true );
        }
    }
    /// <summary>カバー開く演出処理</summary>
    public void OpenCover()
    {
        // Plays each of the three covers per side once through its "open" clip; isOpenCoverEnd
        // tests the same clip name.
        for (int i = 0; i < 3; i++)
        {
            m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCover[i].GetComponent<Animation>().wrapMode = WrapMode.Once;
            m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCover[i].GetComponent<Animation>().Play("open");

            m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCover[i].GetComponent<Animation>().wrapMode = WrapMode.Once;
            m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCover[i].GetComponent<Animation>().Play("open");
        }
    }

    /// <summary>カード箱並び動かない</summary>
    public void DownCardBlock()
    {
        // Lowers every block still empty after deck loading by 0.06 over 0.5 seconds and disables
        // its BoxCollider; filled blocks stay where they are. It indexes four blocks per line, so
        // it must run before RemoveEmptyCardDec trims the lists.
        for (int i = 0; i < 4; i++)
        {
            if (m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[i].GetComponent<CardBlock>().m_oBatteCard == null)
            {
				m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[i].GetComponent<CardBlock>().SetCardBlockMove(
					m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[i].transform.position,
					new Vector3(m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[i].transform.position.x, m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[i].transform.position.y - 0.06f/*位置の下へ移動数値*/, m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[i].transform.position.z),
					0.5f/*位置の下へ移動データを揺れる時間*/, 0, EaseCurve.EaseType.linear/*位置の下へ移動データのカーブ*/, m_TableState );
				m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[i].GetComponent<BoxCollider>().enabled = false;
            }
            if (m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[i].GetComponent<CardBlock>().m_oBatteCard == null)
            {
				m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[i].GetComponent<CardBlock>().SetCardBlockMove(
					m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[i].transform.position,
					new Vector3(m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[i].transform.position.x, m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[i].transform.position.y - 0.06f/*位置の下へ移動数値*/, m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[i].transform.position.z),
					0.5f/*位置の下へ移動データを揺れる時間*/, 0, EaseCurve.EaseType.linear/*位置の下へ移動データのカーブ*/, m_TableState );

				m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[i].GetComponent<BoxCollider>().enabled = false;
            }
            if (m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[i].GetComponent<CardBlock>().m_oBatteCard == null)
            {
				m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[i].GetComponent<CardBlock>().SetCardBlockMove(
					m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[i].transform.position,
					new Vector3(m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[i].transform.position.x, m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[i].transform.position.y - 0.06f/*位置の下へ移動数値*/, m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[i].transform.position.z),
					0.5f/*位置の下へ移動データを揺れる時間*/, 0, EaseCurve.EaseType.linear/*位置の下へ移動データのカーブ*/, m_TableState );

				m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[i].GetComponent<BoxCollider>().enabled = false;
            }
        }
        // Same check and move for the enemy side's twelve blocks.
        for (int i = 0; i < 4; i++)
        {
            if (m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[i].GetComponent<CardBlock>().m_oBatteCard == null)
            {
				m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[i].GetComponent<CardBlock>().SetCardBlockMove(m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[i].transform.position, new Vector3(m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[i].transform.position.x, m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[i].transform.position.y - 0.06f/*位置の下へ移動数値*/, m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[i].transform.position.z),
					0.5f/*位置の下へ移動データを揺れる時間*/, 0, EaseCurve.EaseType.linear/*位置の下へ移動データのカーブ*/, m_TableState );
				m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[i].GetComponent<BoxCollider>().enabled = false;
            }
            if (m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[i].GetComponent<CardBlock>().m_oBatteCard == null)
            {
				m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[i].GetComponent<CardBlock>().SetCardBlockMove(m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[i].transform.position, new Vector3(m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[i].transform.position.x, m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[i].transform.position.y - 0.06f/*位置の下へ移動数値*/, m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[i].transform.position.z),
					0.5f/*位置の下へ移動データを揺れる時間*/, 0, EaseCurve.EaseType.linear/*位置の下へ移動データのカーブ*/, m_TableState );
				m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[i].GetComponent<BoxCollider>().enabled = false;
            }
            if (m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[i].GetComponent<CardBlock>().m_oBatteCard == null)
            {
				m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[i].GetComponent<CardBlock>().SetCardBlockMove(m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[i].transform.position, new Vector3(m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[i].transform.position.x, m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[i].transform.position.y - 0.06f/*位置の下へ移動数値*/, m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[i].transform.position.z),
					0.5f/*位置の下へ移動データを揺れる時間*/, 0, EaseCurve.EaseType.linear/*位置の下へ移動データのカーブ*/, m_TableState );
				m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[i].GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    /// <summary>カード箱動かす</summary>
    public void MoveCardBlock(TCGDeckManager.eTeamType p_TeamType)
    {
        int LineCount = 0;

        if (p_TeamType == TCGDeckManager.eTeamType.PLAYER)
        {
            LineCount = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.GetLineCardCount(1);
            for (int i = 0; i < LineCount; i++)
            {
                Transform cardblockLiveTransform = GetAllCardBlock(TCGDeckManager.eTeamType.PLAYER, 1, LineCount, i);
                
				m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[i].GetComponent<CardBlock>().SetCardBlockMove(
                m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[i].transform.position, cardblockLiveTransform.position,
				SingletonMonoBehaviour<TCGManager>.Instance.m_fCardMoveSpeed/*プレイヤーのブロックを動く時間*/, 0, EaseCurve.EaseType.linear/*プレイヤー位置移動のカーブ*/, m_TableState );
            }

            LineCount = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.GetLineCardCount(2);
            for (int i = 0; i < LineCount; i++)
            {
                Transform cardblockLiveTransform = GetAllCardBlock(TCGDeckManager.eTeamType.PLAYER, 2, LineCount, i);
				m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[i].GetComponent<CardBlock>().SetCardBlockMove(
					m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[i].transform.position,
					cardblockLiveTransform.position,
					SingletonMonoBehaviour<TCGManager>.Instance.m_fCardMoveSpeed/*プレイヤーのブロックを動く時間*/, 0, EaseCurve.EaseType.linear/*プレイヤー位置移動のカーブ*/, m_TableState );
            }

            LineCount = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.GetLineCardCount(3);
            for (int i = 0; i < LineCount; i++)
            {
                Transform cardblockLiveTransform = GetAllCardBlock(TCGDeckManager.eTeamType.PLAYER, 3, LineCount, i);

				m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[i].GetComponent<CardBlock>().SetCardBlockMove(
					m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[i].transform.position,
					cardblockLiveTransform.position,
					SingletonMonoBehaviour<TCGManager>.Instance.m_fCardMoveSpeed/*プレイヤーのブロックを動く時間*/, 0, EaseCurve.EaseType.linear/*プレイヤー位置移動のカーブ*/, m_TableState );
            }
        }
        else
        {
            LineCount = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.GetLineCardCount(1);
            for (int i = 0; i < LineCount; i++)
            {
                Transform cardblockLiveTransform = GetAllCardBlock(TCGDeckManager.eTeamType.ENEMY, 1, LineCount, i);
				m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[i].GetComponent<CardBlock>().SetCardBlockMove(
					m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[i].transform.position,
					cardblockLiveTransform.position,
					SingletonMonoBehaviour<TCGManager>.Instance.m_fCardMoveSpeed/*プレイヤーのブロックを動く時間*/, 0, EaseCurve.EaseType.linear/*プレイヤー位置移動のカーブ*/, m_TableState );
            }

            LineCount = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.GetLineCardCount(2);
            for (int i = 0; i < LineCount; i++)
            {
                Transform cardblockLiveTransform = GetAllCardBlock(TCGDeckManager.eTeamType.ENEMY, 2, LineCount, i);
				m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[i].GetComponent<CardBlock>().SetCardBlockMove(
					m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[i].transform.position,
					cardblockLiveTransform.position,
					SingletonMonoBehaviour<TCGManager>.Instance.m_fCardMoveSpeed/*プレイヤーのブロックを動く時間*/, 0, EaseCurve.EaseType.linear/*プレイヤー位置移動のカーブ*/, m_TableState );
            }

            LineCount = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.GetLineCardCount(3);
            for (int i = 0; i < LineCount; i++)
            {
                Transform cardblockLiveTransform = GetAllCardBlock(TCGDeckManager.eTeamType.ENEMY, 3, LineCount, i);
				m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[i].GetComponent<CardBlock>().SetCardBlockMove(
					m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[i].transform.position,
					cardblockLiveTransform.position,
                    SingletonMonoBehaviour<TCGManager>.Instance.m_fCardMoveSpeed/*プレイヤーのブロックを動く時間*/, 0, EaseCurve.EaseType.linear/*プレイヤー位置移動のカーブ*/, m_TableState);
            }
        }
    }

    /// <summary>
    /// Schedules MoveCardBlock for a side after p_fTime seconds through Unity's Invoke, which finds
    /// the target by method name, so renaming either helper below silently stops the delayed move.
    /// </summary>
    public void MoveCardBlockDelay(TCGDeckManager.eTeamType p_TeamType, float p_fTime)
    {
        if (p_TeamType == TCGDeckManager.eTeamType.PLAYER)
        {
            Invoke("MoveCardBlockPlayerDelay", p_fTime);
        }
        else
        {
            Invoke("MoveCardBlockEnemyDelay", p_fTime);
        }
    }
    void MoveCardBlockPlayerDelay()
    {
        MoveCardBlock(TCGDeckManager.eTeamType.PLAYER);
    }
    void MoveCardBlockEnemyDelay()
    {
        MoveCardBlock(TCGDeckManager.eTeamType.ENEMY);
    }

    #region Open Animation
    /// <summary>
    /// Fills the versus screen with each side's leader card, found by GetDectToLeaderCard. A side's
    /// name label shows the deck's player_name, or the leader card's name text when player_name is
    /// null or empty. The opponent preview is built at scale 1.5 and the player's at scale 2.5.
    /// </summary>
    void SetTeamVS()
    {
		SingletonMonoBehaviour<TCGManager>.Instance.m_goTCGVS.SetActive(true);

        BattleCard enemy_card = SingletonMonoBehaviour<TCGDeckManager>.Instance.GetDectToLeaderCard(SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck);
        BattleCard card = SingletonMonoBehaviour<TCGDeckManager>.Instance.GetDectToLeaderCard(SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck);

        //プレーヤー
        if (string.IsNullOrEmpty(SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.player_name))
            SingletonMonoBehaviour<TCGManager>.Instance.m_goTCGVS.transform.FindChild("Opponent_Name").GetComponent<UILabel>().text = Singleton<DesignText>.Instance.GetText(enemy_card.GetCardData().name);
        else
            SingletonMonoBehaviour<TCGManager>.Instance.m_goTCGVS.transform.FindChild("Opponent_Name").GetComponent<UILabel>().text = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.player_name;

        if (string.IsNullOrEmpty(SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.player_name))
            SingletonMonoBehaviour<TCGManager>.Instance.m_goTCGVS.transform.FindChild("My_Name").GetComponent<UILabel>().text = Singleton<DesignText>.Instance.GetText(card.GetCardData().name);
        else
            SingletonMonoBehaviour<TCGManager>.Instance.m_goTCGVS.transform.FindChild("My_Name").GetComponent<UILabel>().text = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.player_name;

        //カード
        SingletonMonoBehaviour<TCGManager>.Instance.CreateCardInfo(SingletonMonoBehaviour<TCGManager>.Instance.m_goTCGVS.transform.FindChild("Opponent_Card"), null, enemy_card.GetCard()
            , new Vector3(0, 0, -1), new Vector3(1.5f, 1.5f, 1.5f));
        
        SingletonMonoBehaviour<TCGManager>.Instance.CreateCardInfo(SingletonMonoBehaviour<TCGManager>.Instance.m_goTCGVS.transform.FindChild("My_Card"), null, card.GetCard()
			, new Vector3( 0, 0, -1 ), new Vector3( 2.5f, 2.5f, 2.5f ) );
    }

    /// <summary>
    /// Hands the pan to the main camera's TCGCameraMove component, from the cover start anchor to
    /// the cover end anchor at TCGManager's camera speed. Camera.main must exist and carry that
    /// component.
    /// </summary>
    void SetCameraMove(eCameraState _eCameraState)
    {
        switch(_eCameraState)
        { 
            case eCameraState.TABLE_START:
                {
                    Camera.main.transform.GetComponent<TCGCameraMove>().SetCameraMove(m_PlayerCoverStartTransform, m_PlayerCoverEndTransform, SingletonMonoBehaviour<TCGManager>.Instance.m_fCameraMoveSpeed);
                }break;
        }
    }

	/// <summary>
	/// Arms the versus timer that OnTeamVS counts, and TEAM_VS does not end until something calls
	/// this. Calling it again restarts the 2-second wait.
	/// </summary>
	public void FinishTeamVS()
	{
		m_bStateVSLoop = true;
		m_fVSTime = 0;
		m_fVSWaitTime = 2.0f;
	}

	/// <summary>
	/// Starts the tutorial panel's TweenAlpha; entering FLY_CARD_TO_DEC_N_DEC_DOWN calls it.
	/// </summary>
	public void FinishTeamVSTutorial1()
	{
			SingletonMonoBehaviour<TCGManager>.Instance.m_goTCGFreeGameTutorialPanel.GetComponent<TweenAlpha>().enabled = true;
		
	}

	/// <summary>
	/// Deactivates the tutorial panel outright, with no fade.
	/// </summary>
	public void FinishTeamVSTutorial2()
	{
		SingletonMonoBehaviour<TCGManager>.Instance.m_goTCGFreeGameTutorialPanel.SetActive (false);
	}

    /// <summary>
    /// Always true, so CARD_SETTING_N_WAITTING ends on the frame after it is entered.
    /// </summary>
    bool isCardSettingEnd()
    {
	    return true;
    }

    /// <summary>
    /// Counts covers that are not playing "open", three per side, and returns true only when all
    /// six are idle. Covers that were never played also count as idle.
    /// </summary>
    bool isOpenCoverEnd()
    {
        int CheckCount = 0;

        for (int i = 0; i < 3; i++)
        {
            if (!m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCover[i].GetComponent<Animation>().IsPlaying("open")) CheckCount++;
            if (!m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCover[i].GetComponent<Animation>().IsPlaying("open")) CheckCount++;
        }

        if (CheckCount == 6) return true;

        return false;
    }

    /// <summary>
    /// Waits m_fOpenWaitTime seconds in FLY_CARD_N_OPEN_COVER and then advances once. The one-shot
    /// flag stops a second advance even if this state is entered again.
    /// </summary>
    void OnOpenCover()
    { 
        if(m_bStateFlyCardWithOpenCoverLoop)
        {
            m_fOpenTime += Time.deltaTime;
            if (m_fOpenTime >= m_fOpenWaitTime)
            {
                m_bStateFlyCardWithOpenCoverLoop = false;
                m_fOpenTime = 0;

                /// <summary>次 state へ行く</summary>
                SetNextState();
            }
        }
    }

	/// <summary>
	/// Counts the cards whose TCGCardFly reports its move done for the current state and compares
	/// that count with both decks' total. With both decks empty, 0 equals 0 and the step ends at
	/// once.
	/// </summary>
	private bool IsFlyCardEnd()
	{
		int t_ifFlyCardCount = 0;
		for( int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard.Count; i++ )
		{
			TCGCardFly ttt = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard[i].RootBattleCard.GetComponent<TCGCardFly>();
			// Both decks are counted, so enemy cards that are still flying hold the step back.
			if( ttt.IsMovingEnd( m_TableState ) )
				t_ifFlyCardCount++;
		}
		for( int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard.Count; i++ )
		{
			TCGCardFly ttt = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard[i].RootBattleCard.GetComponent<TCGCardFly>();
			if( ttt.IsMovingEnd( m_TableState ) )
				t_ifFlyCardCount++;
		}

		if( SingletonMonoBehaviour<TCGDeckManager>.Instance.m_PlayerCardDeck.list_battlecard.Count
			+ SingletonMonoBehaviour<TCGDeckManager>.Instance.m_EnemyCardDeck.list_battlecard.Count == t_ifFlyCardCount )
			return true;
		return false;
	}

	/// <summary>
	/// Returns false at the first block, in any of the six lists, whose CardBlock still has
	/// m_bMoveStatus set; empty lists pass.
	/// </summary>
	private bool IsMoveCardDecEnd()
	{
		for( int i = 0; i < m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1.Count; i++ )
		{
			if( m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock1[i].GetComponent<CardBlock>().m_bMoveStatus )
				return false;
		}
		for( int i = 0; i < m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2.Count; i++ )
		{
			if( m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock2[i].GetComponent<CardBlock>().m_bMoveStatus )
				return false;
		}
		for( int i = 0; i < m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3.Count; i++ )
		{
			if( m_TCGGameProperty.m_TCGGameTablePlayerProperty.m_listCardBlock3[i].GetComponent<CardBlock>().m_bMoveStatus )
				return false;
		}
		
		for( int i = 0; i < m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1.Count; i++ )
		{
			if( m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock1[i].GetComponent<CardBlock>().m_bMoveStatus )
				return false;
		}
		for( int i = 0; i < m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2.Count; i++ )
		{
			if( m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock2[i].GetComponent<CardBlock>().m_bMoveStatus )
				return false;
		}
		for( int i = 0; i < m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3.Count; i++ )
		{
			if( m_TCGGameProperty.m_TCGGameTableEnemyProperty.m_listCardBlock3[i].GetComponent<CardBlock>().m_bMoveStatus )
				return false;
		}

		return true;
	}

	/// <summary>
	/// Plays a single sound effect through the persistent SoundFXManager.
	/// </summary>
	public void OnVSPlaySound()
	{
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1011, 1);
	}
    #endregion
	/// <summary> game</summary>
	public class TCGGame
	{
		/// <summary> プレーヤー</summary>
		private TCGGameTable m_PlayerProperty = new TCGGameTable();
		/// <summary>
		/// Both sides' tables are created with the TCGGame and never replaced; MyStatus and
		/// EnemyStatus return the same objects as these properties.
		/// </summary>
		public TCGGameTable m_TCGGameTablePlayerProperty
		{
			get { return m_PlayerProperty; }
		}
		/// <summary> 相手</summary>
		private TCGGameTable m_EnemyProperty = new TCGGameTable();
		public TCGGameTable m_TCGGameTableEnemyProperty
		{
			get { return m_EnemyProperty; }
		}
		public TCGGameTable MyStatus { get { return m_PlayerProperty; } }
		public TCGGameTable EnemyStatus { get { return m_EnemyProperty; } }

		/// <summary>
		/// Root of the built table, created by LoadTCGGame under the manager's parent; the block
		/// and cover groups are found under it by name.
		/// </summary>
		public GameObject m_goTCGGame;
		/// <summary> game</summary>
		public GameObject m_goTable;
	}
	public class TCGGameTable
	{
		/// <summary> 戦場第一列カード箱</summary>
		private List<GameObject> _listCardBlock1 = new List<GameObject>();
		public List<GameObject> m_listCardBlock1
		{
			get { return _listCardBlock1; }
		}
		/// <summary> 戦場第二列カード箱</summary>
		private List<GameObject> _listCardBlock2 = new List<GameObject>();
		public List<GameObject> m_listCardBlock2
		{
			get { return _listCardBlock2; }
		}
		/// <summary> 戦場第三列カード箱</summary>
		private List<GameObject> _listCardBlock3 = new List<GameObject>();
		public List<GameObject> m_listCardBlock3
		{
			get { return _listCardBlock3; }
		}
		public List<GameObject> DefenceStatus { get { return _listCardBlock1; } }
		public List<GameObject> AttackStatus { get { return _listCardBlock2; } }
		public List<GameObject> LeaderStatus { get { return _listCardBlock3; } }
		/// <summary> テーブルカバー</summary>
		private List<GameObject> _listCover = new List<GameObject>();
		public List<GameObject> m_listCover
		{
			get { return _listCover; }
		}
	}
}
