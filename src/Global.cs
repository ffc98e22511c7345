/*
 * Holds the client's shared session state as one Singleton<Global>: server responses for stages,
 * maps, friends, shop, gifts and attendance, plus account and match selections and a clock offset
 * for server time. Many public properties are aliases that read or write the same backing field,
 * so a change made through one name shows up through all the others. The response fields are plain
 * public fields set from outside this class, for example Option.Load writes
 * m_resAttendance.attendance_today. The helper methods only read that state: the stage checks scan
 * m_stageListData.stageList, and GetFriendState scans m_friendList, which ResData.FriendInfo's
 * first constructor calls while it is built.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using account;
using game;

using Common;
using Client;
using Client.Enum;


using JsonFx.Json;

using ResData;

public class Global : Singleton<Global>
{
    public accountinfo.tbl_account_info m_accountInfo = null; // 인게임 정보
    public int m_seqNum=0;                                  //numbering seq num

    public PopupStageInfo.PopupData             m_stageInfoData = new PopupStageInfo.PopupData(); // 스테이지 정보 

    public ResStartTcgBattle                    m_resStartTcgBattle;
    public ResEnterStage                        m_resEnterStage;
    public ResCompleteStage                     m_resCompleteStage;

    public uint                                 m_keyAccountId;

    public game.tbl_match                       m_battleInfo = new game.tbl_match();

    public ResRankingList                       m_rankingList;
    public ResRealFriendList                    m_friendList; // 인게임 1 유저
    public ResFacebookFriendList                m_facebookFriendList;
    public ResFacebookInviteList                m_facebookInviteFriendList;
    public ResRealFriendList                    m_enemyList; // 임시 적 리스트

    public ResRecvGiftBox                       m_recieveGift;

    public ResData.facebookFrirnd               m_facebookInfo = new ResData.facebookFrirnd();

    public ResMapList                           m_mapListData = new ResMapList();                // 보여지는 Stage List
    public ResMapList                           m_selectedMapListData = new ResMapList();       // [상점: P2P] 감옥 비우기, [상점: P2P] 감옥 열쇠에서 넘어와서 맵 보여줄때 사용.
    public ResStageList                         m_stageListData = new ResStageList();

    public ResCardDeckBuffList                  m_cardDeckBuffListData = new ResCardDeckBuffList();         // 보유한 카드 버프 리스트
    /// <summary>
    /// Has no initializer, so it and vigilanteList return null until something assigns a list.
    /// </summary>
    public List<account.tbl_vigilante_corps>    m_vigilanteCorps;

    public ResShopList                  m_shopData = new ResShopList();
    public ResRunShopPeriod             m_runShopPeriodData = new ResRunShopPeriod();
    public ResRunShop                   m_runShopData = new ResRunShop();

    public ResAttendance m_resAttendance = new ResAttendance();

    public enum eTutorialState { CREATECHARACTER }

    public int LaunchMode;
    /// <summary>
    /// A new GUID string is made each time a Global is constructed; nothing in this class stores or
    /// reloads it, so it differs from run to run unless another caller overwrites it.
    /// </summary>
    public string m_deviceKey = System.Guid.NewGuid().ToString();
    public string m_defaultHashKey;
    public string m_privateHashKey;
    public string m_marketScheme;
    public int m_serverVersionCode;
    public bool m_sessionTimeOut;
    public int m_getAP;
    public int m_NewGiftBoxCount;
    public uint m_myRankingAllCount;
    public int m_contentOpeningState;                       // index of the next notice to show
    public ResMapList m_season_result_data = new ResMapList(); // act clear counts last seen
    /// <summary>
    /// Shares storage with rankedName, so setting either one changes what the other returns.
    /// </summary>
    public string m_NoticeURL { get { return rankedName; } set { rankedName = value; } } // the ranking the title keeps for the ranking reward notice
    public bool m_isOpenedGetRewardPack;
    public DateTime m_pointSaveTime;
    public uint nextPlaceId;
    public uint level;
    public long vigilanteId;
    public bool Is1vs1Battle;
    /// <summary>
    /// Reads the option live on every call rather than caching it, so it turns false as soon as
    /// Option's TCG tutorial flag is set.
    /// </summary>
    public bool IsOptPlay { get { return !Singleton<Option>.Instance.m_isPlayedTutorialTCG; } }
    public bool IsReturningBack;
    public bool isEqualMilestone;
    public uint m_lp;
    public string rankedName;
    public DateTime nextNoticeReqTime;
    public int SelectStageInfo;
    /// <summary>
    /// Narrowing cast from uint, so a count above int.MaxValue, such as 3000000000, reads as a
    /// negative number.
    /// </summary>
    public int rank { get { return (int)m_myRankingAllCount; } }
    public DateTime prevRefDiaChargeTime;
    public DateTime ShopOpenTime;
    public string currentMedalId;
    public ResRealFriendList friendSearch;

    /// <summary>
    /// Returns the same object as accountInfo, whose setter is private, so only RefreshAccountInfo
    /// can change what either one returns.
    /// </summary>
    public AccountInfo AccountInfo { get { return accountInfo; } }
    public ResFacebookFriendList m_ResFacebookFriendList { get { return m_facebookFriendList; } set { m_facebookFriendList = value; } }
    public ResRecvGiftBox ResRecvGiftBox { get { return m_recieveGift; } set { m_recieveGift = value; } }
    public ResData.facebookFrirnd Info { get { return m_facebookInfo; } }
    public ResMapList userMapInfo { get { return m_mapListData; } }
    public ResStageList userStageInfo { get { return m_stageListData; } }
    public List<account.tbl_vigilante_corps> vigilanteList { get { return m_vigilanteCorps; } }
    /// <summary>
    /// Hands out the same list object that GetFriendState searches, so replacing it through this
    /// name changes later friend-state lookups.
    /// </summary>
    public ResRealFriendList m_ResLeagueFriendList { get { return m_friendList; } set { m_friendList = value; } }
    public ResRealFriendList m_ResRandomFriendList { get { return friendSearch; } set { friendSearch = value; } }
    public ResFacebookInviteList m_leagueFriendList { get { return m_facebookInviteFriendList; } }
    public ResFacebookFriendList m_ranking { get { return m_facebookFriendList; } }
    /// <summary>
    /// Data, m_ResFacebookFriendList and m_ranking all read m_facebookFriendList; only the first
    /// two can replace it.
    /// </summary>
    public ResFacebookFriendList Data { get { return m_facebookFriendList; } set { m_facebookFriendList = value; } }
    public ResData.facebookFrirnd user_Data { get { return m_facebookInfo; } }
    public ResCompleteStage m_reward { get { return m_resCompleteStage; } }
    public ResRecvGiftBox m_gift_box_data { get { return m_recieveGift; } set { m_recieveGift = value; } }
    /// <summary>
    /// Computed on each read from NowServerTime, so two reads moments apart give different values.
    /// </summary>
    public DateTime curDateTime { get { return NowServerTime; } }
    /// <summary>
    /// These four properties and CurrentMatchType all share m_currentMatchType; only matchType and
    /// CurrentMatchType can write it.
    /// </summary>
    public eMatchType matchType { get { return m_currentMatchType; } set { m_currentMatchType = value; } }
    public eMatchType MatchType { get { return m_currentMatchType; } }
    public eMatchType m_matchType { get { return m_currentMatchType; } }
    public eMatchType m_gameType { get { return m_currentMatchType; } }

    private int _dayOfWeek;

    /// <summary>
    /// Stores the value in _dayOfWeek unchanged, without checking its range.
    /// </summary>
    public int TodayDate
    {
        get { return _dayOfWeek; }
        set { _dayOfWeek = value; }
    }

    private AccountInfo m_tempAccountInfo;
    public AccountInfo accountInfo
    {
        get { return m_tempAccountInfo; }
        private set { m_tempAccountInfo = value; }
    }

    DateTime m_refreshTime;
    public DateTime refreshTime
    {
        get { return m_refreshTime; }
        private set { m_refreshTime = value; }
    }

    public string fbAccount {get; set;}


    private long _serverGapTime;
    /// <summary>
    /// Millisecond offset that NowServerTime adds to the local clock; it starts at 0, so before
    /// SetServerTime is called NowServerTime equals DateTime.Now.
    /// </summary>
    private long ServerGapTime
    {
        get { return _serverGapTime; }
        set { _serverGapTime = value; }
    }

    public DateTime NowServerTime
    {
        // Recomputed on every read from the local clock, so it keeps advancing; e.g. with an
        // offset of -3000 and a local time of 12:00:10 it returns 12:00:07.
        get { return DateTime.Now.AddMilliseconds((double)ServerGapTime); }
    }

    /// <summary>
    /// Stores the argument unchanged as the offset, without comparing it with the local clock here;
    /// e.g. passing 5000 makes NowServerTime run five seconds ahead of DateTime.Now.
    /// </summary>
    public void SetServerTime(long nowServerTime)
    {
        ServerGapTime = nowServerTime;
    }

    /// <summary>
    /// Reads and writes m_logoutTime, so this name and that field are one value.
    /// </summary>
    public DateTime prevMailTime
    {
        get { return m_logoutTime; }
        set { m_logoutTime = value; }
    }

    public List<game.tbl_notice> NoticeList
    {
        get { return m_noticeList; }
        set { m_noticeList = value; }
    }

    public int NoticeInterval
    {
        get { return m_noticeInterval; }
        set { m_noticeInterval = value; }
    }

    public uint SelectCharacterId
    {
        get { return m_selectCharacterId; }
        set { m_selectCharacterId = value; }
    }

    public long NoticeTerm
    {
        get { return m_noticeTime; }
        set { m_noticeTime = value; }
    }

    public eMatchType CurrentMatchType
    {
        get { return m_currentMatchType; }
        set { m_currentMatchType = value; }
    }

    public eDialogType m_dialogType
    {
        get { return _dialogType; }
        set { _dialogType = value; }
    }

    // RES_LOGIN
    public uint InitKeyAccountID
    {
        get { return m_initKeyAccountId; }
        set { m_initKeyAccountId = value; }
    }

    public uint KeyCardDeckID
    {
        get { return m_keyCardDeckId; }
        set { m_keyCardDeckId = value; }
    }

    public bool LeagueModeActivate //Leagume mode 활성화
    {
        get { return m_leagueModeActivate; }
        set { m_leagueModeActivate = value; }
    }


    public string todyGachaId
    {
        get { return m_todyGachaId; }
        set { m_todyGachaId = value; }
    }

    public string todyGreetingMsg
    {
        get { return m_todyGreetingMsg; }
        set { m_todyGreetingMsg = value; }
    }

    public string taskNoticeId
    {
        get { return m_taskNoticeId; }
        set { m_taskNoticeId = value; }
    }

    public string taskRewardId
    {
        get { return m_taskRewardId; }
        set { m_taskRewardId = value; }
    }

    public int selectDayIndex
    {
        get { return _selectDayIndex; }
        set { _selectDayIndex =value; }
    }


    /// <summary>
    /// Returns true only when row 0 of the stage design table matches InitKeyAccountID and that
    /// stage is either missing from an empty progress list or listed as not cleared. It returns
    /// false if that stage is cleared, if the row does not match, or if the list has entries but
    /// none for that stage.
    /// </summary>
    public bool IsFirstScenePlay()
    {
        // eTutorialState.CREATECHARACTER is the enum's first member, so the cast gives index 0 of
        // the stage rows.
        if (Singleton<DesignTable>.instance.LoadedObjects.stage.rows[(int)eTutorialState.CREATECHARACTER].id == InitKeyAccountID)
        {
            if(m_stageListData.stageList.Count == 0)
            {
                return true;
            }

            // The first entry whose stage_id matches decides the result; if no entry matches, the
            // loop ends and the method falls through to false.
            for(int i = 0; i < Singleton<Global>.instance.m_stageListData.stageList.Count; i++)
            {
                if(Singleton<Global>.instance.m_stageListData.stageList[i].stage_id == InitKeyAccountID)
                {
                    // Example: row 0 id 101, InitKeyAccountID 101 and stage 101 listed with
                    // is_only_clear converting to false gives true; once that flag converts to
                    // true it gives false.
                    if(Util.ByteToBool(Singleton<Global>.instance.m_stageListData.stageList[i].is_only_clear))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true only when the stage named by the Vigilante_Corps_Stage common value appears in
    /// the player's stage list and its is_only_clear converts to true; a stage that is absent or
    /// not cleared gives false.
    /// </summary>
    public bool IsCanEnterVigilanteCorps()
    {
        // 유격대 입장 조건은 [확장형 싱궁] 스테이지 레벨이되면 자동으로 오픈.
        long vigilanteCorpsStage = Singleton<DesignCommonValue>.instance.GetValue(ECommonValue.Vigilante_Corps_Stage);

        for (int i = 0; i < m_stageListData.stageList.Count; i++)
        {
            // The uint stage_id is widened to long for this comparison, so ids compare by value
            // without overflow.
            if (m_stageListData.stageList[i].stage_id == vigilanteCorpsStage)
            {
                if (Util.ByteToBool(m_stageListData.stageList[i].is_only_clear))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Same check as IsCanEnterVigilanteCorps, except that the local named vigilanteCorpsStage
    /// holds the Match_Stage_ID common value.
    /// </summary>
    public bool IsCanEnterLeagueMode()
    {
        long vigilanteCorpsStage = Singleton<DesignCommonValue>.instance.GetValue(ECommonValue.Match_Stage_ID);

        for (int i = 0; i < m_stageListData.stageList.Count; i++)
        {
            if (m_stageListData.stageList[i].stage_id == vigilanteCorpsStage)
            {
                if (Util.ByteToBool(m_stageListData.stageList[i].is_only_clear))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// The only path that sets accountInfo and refreshTime, since both setters are private.
    /// refreshTime records the estimated server time of the update, so it is only as accurate as
    /// the offset stored by SetServerTime.
    /// </summary>
    public void RefreshAccountInfo(AccountInfo Data)
    {
        accountInfo = Data;
        refreshTime = Singleton<Global>.instance.NowServerTime;
    }

    /// <summary>
    /// Linear search by account id. m_friendList must be assigned, and every element of its
    /// friendList must be a ResData.FriendInfo, or the cast throws InvalidCastException.
    /// </summary>
    public Client.Enum.eFriendState GetFriendState(long accountId)
    {
        for (int i=0; i<m_friendList.friendList.Count; ++i)
        {
            ResData.FriendInfo friend = (ResData.FriendInfo)m_friendList.friendList[i];
            if (friend.m_account_id == accountId)
            {
                return friend.m_friend_state;
            }
        }

        // Returned when no entry has this id, including when the list is empty.
        return eFriendState.NotFriend;
    }

    /// <summary>
    /// Backing fields for the properties above; none of them has an initializer, so strings and
    /// lists start as null and numbers, enums and DateTime start at their defaults.
    /// </summary>
    private DateTime m_logoutTime;
    private long m_noticeTime;
    private List<game.tbl_notice> m_noticeList;
    private int m_noticeInterval;
    private uint m_selectCharacterId;
    private eMatchType m_currentMatchType;
    private eDialogType _dialogType;
    private uint m_initKeyAccountId;
    private uint m_keyCardDeckId;



    private bool m_leagueModeActivate;

    private string m_todyGachaId;
    private string m_todyGreetingMsg;
    private string m_taskNoticeId;
    private string m_taskRewardId;

    private int _selectDayIndex;
}
