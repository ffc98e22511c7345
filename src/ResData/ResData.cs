using UnityEngine;
using System.Collections.Generic;
using Common;

namespace ResData {
    public class ResStartTcgBattle
    {
        public EnemyInfo m_enemyInfo;
        public CardDeckInfo m_playerDeck;
        public CardDeckInfo m_enemyDeck;
    }

    public class ResEndTcgBattle
    {
        public ETcgResultType m_result;
        public game.tbl_match m_battleResult;
    }

    public class ResEnterStage
    {
        public account.tbl_stage m_stageInfo;
        public CardDeckInfo m_enemyDeckInfo;
    }

    public class ResCompleteStage
    {
        public account.tbl_stage m_stageInfo;
        public List<RewardPack> m_rewardPackList;
    }

    /// <summary>
    /// Client-side friend row flattened from the several server shapes.
    /// </summary>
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


        public FriendInfo (Common.FriendInfo info)
        {
            m_map_id = info.m_mapInfo.map_id;
            m_score = info.m_rankInfo.score;
            m_account_id = info.m_rankInfo.account_id;
            m_name = info.m_rankInfo.name;
            m_facebook_id = info.m_rankInfo.facebook_id;
            m_login_time = info.m_rankInfo.login_time;
            // The state is looked up from the current friend list, which must be loaded before
            // this constructor runs.
            m_friend_state = Singleton<Global>.instance.GetFriendState(m_account_id);
            m_hero_id = info.m_mapInfo.m_heroInfo.hero_id;
            m_hero_obtain_count = info.m_mapInfo.m_heroInfo.obtain_count;
            m_card_id_max = info.m_mapInfo.m_heroInfo.card_id;
        }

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

        public FriendInfo(Common.FriendInvitedInfo info)
        {
            // Invited entries carry no map, so the map id is fixed at 0.
            m_map_id = 0;
            m_score = info.m_friendInfo.score;
            m_account_id = info.m_friendInfo.account_id;
            m_name = info.m_friendInfo.name;
            m_facebook_id = info.m_friendInfo.facebook_id;
            m_login_time = info.m_friendInfo.login_time;
            // Only is_accepted equal to 1 counts as accepted; any other value maps to
            // RequestFalse.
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
    }

    public class ResRankingList
    {
        /// <summary>
        /// Untyped lists; callers cast each entry, as GetFriendState does for friends.
        /// </summary>
        public List<object> ranking;
    }

    public class ResRealFriendList
    {
        public List<object> friendList;
    }

    public class ResFacebookFriend
    {
        public facebookFrirnd facebookFrirnd;
        public FriendInfo freiend;
    }

    public class ResFacebookFriendList
    {
        public List<object> facebookFriendList;
        public List<object> gameFriendList;
    }

    public class ResFacebookInviteList
    {
        public List<object> facebookInviteList;
    }

    public class ResRecvGiftBox
    {
        public bool is_limit;
        public List<object> itemList;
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

    public class ResShopList
    {
        public List<ShopInfo> conShop;
        public List<account.tbl_shop_only_one> onlyOneShop;
        public List<account.tbl_shop_period> periodShop;
        /// <summary>
        /// Created empty here, unlike the list fields above, which stay null until set.
        /// </summary>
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

    public class ResAttendance
    {
        /// <summary>
        /// Also seeded from saved options at load, before the server sends attendance.
        /// </summary>
        public uint attendance_today = 0;
        public account.tbl_attendance attendance = null;
        public List<RewardPack> reward_package_list = new List<RewardPack>();
    }
}
