/*
 * Defines the client-side response containers that Global keeps: battle and stage results, friend,
 * Facebook and ranking lists, gift box, map, stage, deck-buff, shop, run-shop and attendance data.
 * Most classes have plain public fields plus several ref-returning properties per field, so every
 * one of those names reads and assigns the same storage; e.g. setting enemyInfo on a
 * ResStartTcgBattle also changes opponent and player_info. FriendInfo turns Common.FriendInfo and
 * Common.FriendInvitedInfo records into one flat shape. Many list fields are List<object>, so
 * readers must cast each element.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

namespace ResData {
    public class ResStartTcgBattle
    {
        public EnemyInfo m_enemyInfo;
        public CardDeckInfo m_playerDeck;
        public CardDeckInfo m_enemyDeck;
        /// <summary>
        /// All three return m_enemyInfo by reference, so res.opponent = x replaces the field
        /// itself.
        /// </summary>
        public ref EnemyInfo enemyInfo { get { return ref m_enemyInfo; } }
        public ref EnemyInfo opponent { get { return ref m_enemyInfo; } }
        public ref EnemyInfo player_info { get { return ref m_enemyInfo; } }
        /// <summary>
        /// leaderCardDeck, info and my_card_deck all alias m_playerDeck.
        /// </summary>
        public ref CardDeckInfo leaderCardDeck { get { return ref m_playerDeck; } }
        public ref CardDeckInfo info { get { return ref m_playerDeck; } }
        public ref CardDeckInfo my_card_deck { get { return ref m_playerDeck; } }
        /// <summary>
        /// cardDeck, enemy_info and player_card_deck all alias m_enemyDeck.
        /// </summary>
        public ref CardDeckInfo cardDeck { get { return ref m_enemyDeck; } }
        public ref CardDeckInfo enemy_info { get { return ref m_enemyDeck; } }
        public ref CardDeckInfo player_card_deck { get { return ref m_enemyDeck; } }
    }

    public class ResEndTcgBattle
    {
        public ETcgResultType m_result;
        public game.tbl_match m_battleResult;
        /// <summary>
        /// Both properties return their field by reference, so assigning through them changes the
        /// stored result.
        /// </summary>
        public ref ETcgResultType ETcgResultType { get { return ref m_result; } }
        public ref game.tbl_match match { get { return ref m_battleResult; } }
    }

    public class ResEnterStage
    {
        public account.tbl_stage m_stageInfo;
        public CardDeckInfo m_enemyDeckInfo;
        /// <summary>
        /// enemyCardDeckInfo and enemy_info both alias m_enemyDeckInfo.
        /// </summary>
        public ref account.tbl_stage stageInfo { get { return ref m_stageInfo; } }
        public ref CardDeckInfo enemyCardDeckInfo { get { return ref m_enemyDeckInfo; } }
        public ref CardDeckInfo enemy_info { get { return ref m_enemyDeckInfo; } }
    }

    public class ResCompleteStage
    {
        public account.tbl_stage m_stageInfo;
        public List<RewardPack> m_rewardPackList;
        public ref account.tbl_stage stageInfo { get { return ref m_stageInfo; } }
        /// <summary>
        /// lstGetItem and rewardList share m_rewardPackList, which stays null until it is assigned.
        /// </summary>
        public ref List<RewardPack> lstGetItem { get { return ref m_rewardPackList; } }
        public ref List<RewardPack> rewardList { get { return ref m_rewardPackList; } }
    }

    public class FriendInfo
    {
        public uint m_map_id;           //지역 id.
        public int m_score;             //점수.
        public long m_account_id;       //유저 Id.
        public string m_name;           //닉네임
        public string m_facebook_id;    //페이스북ID.
        public System.DateTime m_login_time;    // 마지막 로그인시간.
        public Client.Enum.eFriendState m_friend_state;
        public uint m_hero_id;
        public uint m_hero_obtain_count;
        public uint m_card_id_max;
        /// <summary>
        /// None of the constructors sets this field, so it stays 0 until assigned.
        /// </summary>
        public uint m_Rank;
        /// <summary>
        /// All three names alias m_name; au_id also maps to the name, not to the account id.
        /// </summary>
        public ref string nickname { get { return ref m_name; } }
        public ref string m_NickName { get { return ref m_name; } }
        public ref string au_id { get { return ref m_name; } }
        /// <summary>
        /// point, m_Point and gen_coefficient are read-only casts of m_score to uint, so a score of
        /// -1 reads as 4294967295.
        /// </summary>
        public uint point { get { return (uint)m_score; } }
        public uint m_Point { get { return (uint)m_score; } }
        public uint gen_coefficient { get { return (uint)m_score; } }
        /// <summary>
        /// fid and m_PictureUrl both return m_facebook_id.
        /// </summary>
        public ref string fid { get { return ref m_facebook_id; } }
        public ref string m_PictureUrl { get { return ref m_facebook_id; } }
        /// <summary>
        /// userNo, m_FriendLongId and auid all alias m_account_id.
        /// </summary>
        public ref long userNo { get { return ref m_account_id; } }
        public ref long m_FriendLongId { get { return ref m_account_id; } }
        public ref long auid { get { return ref m_account_id; } }
        /// <summary>
        /// state, m_LeagueFriendRequest_Wait and is_friend all alias m_friend_state.
        /// </summary>
        public ref Client.Enum.eFriendState state { get { return ref m_friend_state; } }
        public ref Client.Enum.eFriendState m_LeagueFriendRequest_Wait { get { return ref m_friend_state; } }
        public ref Client.Enum.eFriendState is_friend { get { return ref m_friend_state; } }


        /// <summary>
        /// Map and hero data come from m_mapInfo, and score and identity come from m_rankInfo. The
        /// friend state is looked up in Global by account id, so it is NotFriend for anyone not
        /// found in Global.m_friendList.
        /// </summary>
        public FriendInfo (Common.FriendInfo info)
        {
            m_map_id = info.m_mapInfo.map_id;
            m_score = info.m_rankInfo.score;
            m_account_id = info.m_rankInfo.account_id;
            m_name = info.m_rankInfo.name;
            m_facebook_id = info.m_rankInfo.facebook_id;
            m_login_time = info.m_rankInfo.login_time;
            // Must come after m_account_id is assigned above, because the lookup uses that value.
            m_friend_state = Singleton<Global>.instance.GetFriendState(m_account_id);
            m_hero_id = info.m_mapInfo.m_heroInfo.hero_id;
            m_hero_obtain_count = info.m_mapInfo.m_heroInfo.obtain_count;
            m_card_id_max = info.m_mapInfo.m_heroInfo.card_id;
        }

        /// <summary>
        /// Copies the same fields as the constructor above, but takes the state from the caller, so
        /// Global is not consulted.
        /// </summary>
        public FriendInfo(Common.FriendInfo info,Client.Enum.eFriendState state)
        {
            m_map_id = info.m_mapInfo.map_id;
            m_score = info.m_rankInfo.score;
            m_account_id = info.m_rankInfo.account_id;
            m_name = info.m_rankInfo.name;
            m_facebook_id = info.m_rankInfo.facebook_id;
            m_login_time = info.m_rankInfo.login_time;
            m_friend_state = state;
            m_hero_id = info.m_mapInfo.m_heroInfo.hero_id;
            m_hero_obtain_count = info.m_mapInfo.m_heroInfo.obtain_count;
            m_card_id_max = info.m_mapInfo.m_heroInfo.card_id;
        }

        /// <summary>
        /// Invitation records carry no map, so m_map_id is 0, and the hero data comes from fields
        /// on the invite itself.
        /// </summary>
        public FriendInfo(Common.FriendInvitedInfo info)
        {
            m_map_id = 0;
            m_score = info.m_friendInfo.score;
            m_account_id = info.m_friendInfo.account_id;
            m_name = info.m_friendInfo.name;
            m_facebook_id = info.m_friendInfo.facebook_id;
            m_login_time = info.m_friendInfo.login_time;
            // Only is_accepted == 1 gives RequestTrue; 0 or any other value gives RequestFalse.
            if(info.m_friendInfo.is_accepted == 1)
            {
                m_friend_state = Client.Enum.eFriendState.RequestTrue;
            }
            else
            {
                m_friend_state = Client.Enum.eFriendState.RequestFalse;
            }
            m_hero_id = info.m_hero_id;
            m_hero_obtain_count = info.m_obtain_count;
            m_card_id_max = info.m_card_id;
        }
    }

    public class facebookFrirnd
    {
        public string facebookID;
        public string facebookName;
        public bool isApprh;
        public string fbAccount;
        public string m_PictureUrl;
        public string m_IsSilhouette;
        /// <summary>
        /// m_Id, id, _facebookID and facebook_user_id all alias facebookID.
        /// </summary>
        public ref string m_Id { get { return ref facebookID; } }
        public ref string id { get { return ref facebookID; } }
        public ref string _facebookID { get { return ref facebookID; } }
        public ref string facebook_user_id { get { return ref facebookID; } }
        /// <summary>
        /// m_Name, nickname and last_name all alias facebookName.
        /// </summary>
        public ref string m_Name { get { return ref facebookName; } }
        public ref string nickname { get { return ref facebookName; } }
        public ref string last_name { get { return ref facebookName; } }
        /// <summary>
        /// Aliases m_IsSilhouette, which is a string, not a bool.
        /// </summary>
        public ref string _isFacebookSilhouette { get { return ref m_IsSilhouette; } }
        /// <summary>
        /// _facebookUrl, url, picture and image_url all alias m_PictureUrl.
        /// </summary>
        public ref string _facebookUrl { get { return ref m_PictureUrl; } }
        public ref string url { get { return ref m_PictureUrl; } }
        public ref string picture { get { return ref m_PictureUrl; } }
        public ref string image_url { get { return ref m_PictureUrl; } }
    }

    public class ResRankingList
    {
        public List<object> ranking;
    }

    /// <summary>
    /// Elements are stored as object; Global.GetFriendState casts each one to ResData.FriendInfo.
    /// </summary>
    public class ResRealFriendList
    {
        public List<object> friendList;
        public ref List<object> lstFriendList { get { return ref friendList; } }
        public ref List<object> list { get { return ref friendList; } }
        public ref List<object> m_FriendList { get { return ref friendList; } }
    }

    public class ResFacebookFriend
    {
        public facebookFrirnd facebookFrirnd;
        public FriendInfo freiend;
        public ref facebookFrirnd facebookFriend { get { return ref facebookFrirnd; } }
        public ref facebookFrirnd m_FacebookFriend { get { return ref facebookFrirnd; } }
        public ref facebookFrirnd icon_image { get { return ref facebookFrirnd; } }
        public ref FriendInfo friendInfo { get { return ref freiend; } }
        public ref FriendInfo m_FriendInfo { get { return ref freiend; } }
        public ref FriendInfo account { get { return ref freiend; } }
    }

    /// <summary>
    /// Holds two separate lists: daoList and m_FriendList alias facebookFriendList, while
    /// m_GameFriendList and ranking_list alias gameFriendList.
    /// </summary>
    public class ResFacebookFriendList
    {
        public List<object> facebookFriendList;
        public List<object> gameFriendList;
        public ref List<object> daoList { get { return ref facebookFriendList; } }
        public ref List<object> m_FriendList { get { return ref facebookFriendList; } }
        public ref List<object> m_GameFriendList { get { return ref gameFriendList; } }
        public ref List<object> ranking_list { get { return ref gameFriendList; } }
    }

    public class ResFacebookInviteList
    {
        public List<object> facebookInviteList;
        public ref List<object> m_InviteList { get { return ref facebookInviteList; } }
        public ref List<object> facebook_list { get { return ref facebookInviteList; } }
    }

    public class ResRecvGiftBox
    {
        public bool is_limit;
        public bool isLastData;
        public List<object> itemList;
        /// <summary>
        /// lstGetItem, mList and recv_list all alias itemList, which stays null until it is
        /// assigned.
        /// </summary>
        public ref List<object> lstGetItem { get { return ref itemList; } }
        public ref List<object> mList { get { return ref itemList; } }
        public ref List<object> recv_list { get { return ref itemList; } }
    }

    public class ResMapList
    {
        public List<account.tbl_map> mapList;
    }

    public class ResStageList
    {
        public List<account.tbl_stage> stageList;
    }

    public class ResCardDeckBuffList
    {
        public uint useBuffCount;
        public List<account.tbl_card_deck_buff> cardDeckBuffList;
    }

    /// <summary>
    /// conShop, onlyOneShop and periodShop start null, while dicShop, listPiece and dicShopInfo
    /// start empty; dicShopInfo groups shop entries in lists under a byte key.
    /// </summary>
    public class ResShopList
    {
        public List<ShopInfo> conShop;
        public List<account.tbl_shop_only_one> onlyOneShop;
        public List<account.tbl_shop_period> periodShop;
        public Dictionary<uint, Common.ShopInfo> dicShop = new Dictionary<uint, ShopInfo>();
        public List<Common.ShopInfo> listPiece = new List<ShopInfo>();
        public Dictionary<byte, List<Common.ShopInfo>> dicShopInfo = new Dictionary<byte, List<ShopInfo>>();
    }

    public class ResRunShopPeriod
    {
        public List<RewardPack> runShopPeriod; // RunShop스타트시 기간제 결과
    }

    public class ResRunShop
    {
        public List<RewardPack> runShopResult;
    }

    /// <summary>
    /// Starts with attendance_today at 0, attendance null and an empty reward list; Option.Load
    /// overwrites attendance_today with the saved day.
    /// </summary>
    public class ResAttendance
    {
        public uint attendance_today = 0;
        public account.tbl_attendance attendance = null;
        public List<RewardPack> reward_package_list = new List<RewardPack>();
    }
}
