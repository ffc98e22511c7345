using UnityEngine;
using System.Security.Cryptography;
/// <summary>
/// Compile-time tuning values shared by battle, effects and timing code; times are in seconds.
/// </summary>
public class Define
{
    public static readonly System.Version COUNTRY_CODE = new System.Version(1, 0, 0, 0); // client version sent with login

    public enum ShopType : byte { SHOP_CHARACTER = 0, SHOP_LIMITED = 1 }   // shop tab keys of Global.m_shopData.dicShopInfo

    /// <summary>
    /// Being const, these flags are folded into callers, so changing them needs a rebuild of every
    /// user.
    /// </summary>
    public const bool     GameServer = false;            // 게임 서버 접속

    public const bool     DebugTcgSoloMode = false;

    /// <summary>
    /// Number of cards that may be kept through the mulligan option.
    /// </summary>
    public const int       MULLIGAN_CATD_STAY                   = 5;        //  멀리건 옵션에서 카드를 유지할수 있는 숫자

    public const float    TCG_WAIT_TIME_LIMIT = 60f;            // TCG 대전 제한 시간

    /// <summary>
    /// Mana start and growth per turn both use 3, so turn values rise 3, 6, 9 if growth is linear.
    /// </summary>
    public const int       CARD_FIGHT_MANA_UP          = 3;    // 카드 파이트 마나 업 : Design Table
    public const int       CARD_FIGHT_MANA_START       = 3;
    public const int       CARD_FIGHT_MASTER_POINT     = 6;    // 카드 파이트 마스터 포인트 : Design Table
    public const int       SCENE_CHANGE_STAY_TIME      = 6;

    public const int       CARD_FIGHT_STAY_GAME_PLAY_MAX_USER_COUNT      = 12;
    public const int       MAX_BATTLELOG_SAVE                  = 5;            // 배틀 리포트 최대 저장 갯수

    public const int       Defeat_Bonus_Point                 = 3;
    public const int       MASTER_POINT_UP_VALUE              = 52;
    public const float     DEFEND_TIME_RATE                   = 1.2f;
    public const int       Champion_Bonus_Coin = 5;
    public const int       Champion_Bonus_Exp = 1;
    public const int       Getfield_Bonus_Coin = 99;
    public const bool      TCG_EFFECT_ON = true;
    public const bool      TCG_RESULT_EFFECT_ON = true;
    public const int       Action_Lot_Count_Min = 1;
    public const float     TCG_RESULT_STAY_TIME = 6f;
    public const float     Defend_time                 = 60;
    /// <summary>
    /// Action lot counts run from the min of 1 to the max of 3, with 4 as a separate hard limit.
    /// </summary>
    public const int       Action_Lot_Count_Max = 3;
    public const int       ACTION_LOT_COUNT_LIMIT = 4;


    /// <summary>
    /// Normal hero and normal field effects share one prefab name, so swapping one changes both.
    /// </summary>
    public const string     TCG_NORMAL_HERO_EFFECT                 = "Card_fx_n_000";                      
    public const string     TCG_RARITY_HERO_EFFECT  = "Card_fx_h_000";         
                                         
    public const string     TCG_NORMAL_FIELD_EFFECT              = "Card_fx_n_000"; // 필드에 생긴 일반 카드 이펙트
 
    public const string     SHOW_CARD_SKILL_EFFECT   = "Card_skill_fx_000";      

    public const string     ActionLot_Pow = "Card_Kill_001";

    public const string     TCG_HERO_IDLE_ANI_NAME      = "idle01";
    public const string     TCG_HERO_ATTACK_ANI_NAME    = "attack01";
    public const string     TCG_HERO_HIT_ANI_NAME       = "hit01";

    public const string     TCG_IGNORE_EFFECT                          = "Card_Ignore";        // 무시(NoTarget)가 발동시 나오는 효과
    /// <summary>
    /// Prefix only; callers append a suffix to form the full buff effect name.
    /// </summary>
    public const string     TCG_ACTION_BUFF_NAME                = "Card_fx_buff_";
    public const string     TCG_AVAILABLE_EFFECT                     = "Card_fx_Available_000";     // CARD가 사용가능할때 나오는 이펙트
    public const string     TCG_ALPHA_EFFECT                 = "Card_Alpha";
    public const string     TCG_TARGET_MARK                     = "Card_Target";        // 영웅 공격할때 나오는 빨간색 타켓 마크

    
    public const int        TCG_TARGET_MARK_SIZE                = 14;                  // 타겟 마크 크기


    public const float      TCG_EFFECT_DELAY_STAR             = 0.05f;            // 카드가 생길때 나오는 효과 지속시간
    
    public const float      TCG_EFFECT_STAY_TIME_SKILL          = 0.7f;             // TCG 스킬 UI 나오는 시간
    public const float      TCG_EFFECT_STAY_TIME_7                      = 0.5f;
    public const float      TCG_EFFECT_STAY_TIME_FIELD           = 0.5f;             // TCG 필드 효과

    public const float      TCG_WAIT_TIME_3                               = 1f;
    public const float      TCG_WAIT_TIME_4                               = 1.4f;
    public const float      TCG_WAIT_TIME_5                               = 0.5f;
    
    public const float      TCG_WAIT_TIME_7                     = 1f;

    public const float      TCG_EFFECT_STAY_TIME_RESULT         = 5f;
    public const float      TCG_EFFECT_STAY_TIME_REWARD         = 5f;
    public const float      TCG_PLAYER_ACTION_ONE_STAY_TIME     = 1f;


    public const float      TCG_HERO_MOVE_TIME                  = 1.5f;               // TCG 영웅 돌진 나오는 시간
    public const float      TCG_HERO_MOVE_TIME_DELAY            = 1.5f;               // TCG 영웅 돌진 나오는 시간(BACK)

    public const float      TCG_FIELD_WAIT_CARD_CHECK_TIEM      = 0.5f;
    public const float      TCG_FIELD_WAIT_EFFECT_TIME          = 0.2f;
    public const float      TCG_FIELD_WAIT_EFFECT_CAMERA_TIME   = 3f;
    public const float      TCG_FIELD_WAIT_EFFECT_SHORT_TIME    = 0.1f;
    
    public const float      TCG_EFFECT_STAY_TIME_CARD_PLAY        = 0.5f;
}
