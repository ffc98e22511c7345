/*
 * Holds shared constants: coin and donation display scales, a weekday setting, list sizes, and
 * level and count thresholds. It also holds static readonly values built when the type is first
 * initialized: a version-tagged team-name marker, and year bounds parsed from strings by
 * Convert.ToDateTime.
 */
using System;

namespace Common
{
	/// <summary>
	/// 定数を管理します
	/// </summary>
	public static class Define
	{
		// 10000 * 10000
		public const int HIGH_COIN_VALUE = 100000000;
		//HP医に寄付する時の表示はコイン１００万を１単位とする
		public const float HEALOR_DONATE_VALUE = 1000000.0F;

		//HP医寄付の数字を1000単位として見せたいときにつかう
		public const float THOUSAND_F = 1000.0F;
		/// <summary>
		/// Same scale as THOUSAND_F, for uint arithmetic.
		/// </summary>
		public const uint THOUSAND_UINT = 1000;

		//曜日の設定値
		public const DayOfWeek GACHA_DAY = DayOfWeek.Thursday;

		public const int WHEEL_TABLE_COUNT = 3;

		// マッチング中ユーザー表示で使用
		public const int DISPLAY_USER_LIST_NUM = 12;
		/// <summary>
		/// Integer division gives 12 / 2 = 6; an odd list size would round the half down, so 13
		/// would also give 6.
		/// </summary>
		public const int DISPLAY_USER_LIST_HALF_NUM = DISPLAY_USER_LIST_NUM / 2;

		// ステータスでキランして見せるレベル
		public const uint IMES_MAX_VALUE_LEVEL = 99;
		// 次までに必要なプレマップ数
		public const uint NEXT_PREMIUM_MAPS = 10;
		public const uint NEXT_START_GAME_FOR_ASK = 1;
		public const uint DEFAULT_ASK_COUNT = 1;
		// 寄付IMESの値
		public const uint MINIMUM_DONATION_IMES = 4;
		// ログボ
		public const uint MINIMUM_IMES_FOR_ASK = 4;
		// IMES 無料ガチャ
		public const uint IMES_GACHA_AMOUNT = 3;
		// 無料ガチャ
		public const uint FREE_GACHA_AMOUNT = 2;
		// 寄付☆
		public const int SEND_DONATION_TRUE = 3;

		// HPD医に寄付後のレスポンスが想定より、かなり時間が掛かりそうな時用に使う
		public const int DONATION_SECOND = 1;

		// 今シーズンベストチーム名ポップアップ用
		// プライズチーム名を格納する配列内に挿入する文字列
		public static readonly Version CHAMP_PRIZE_TEAM_NAME_TAG_COMPATIBLE_VERSION = new Version(2, 1, 0, 0);
		public static readonly string CHAMP_PRIZE_TEAM_NAME_TAG = "TEAM_NAME" + CHAMP_PRIZE_TEAM_NAME_TAG_COMPATIBLE_VERSION.ToString();

		// 寄付ガチャ抽選回数更新イベントメッセージのためのフィールド
		// 年と月の最大値
		public static readonly DateTime DONATE_GACHA_MAX_YEAR = Convert.ToDateTime("2130-01-01 00:00:00");
		// 年と月の最小値
		public static readonly DateTime DONATE_GACHA_MIN_YEAR = Convert.ToDateTime("1753-01-01 00:00:00");
	}
}
