/*
 * Shared game enums: login kinds, ban kinds, buff and skill triggers, card and deck
 * classifications, keys into common values, game error codes, grades, logging categories, markets,
 * shop kinds, stage and battle results. Several enums repeat values from a sibling enum.
 * EAccountLoginType adds Guest = 2 to the Google 0 / Apple 1 pair shared with EAccountLoginOSType
 * and EMarketType. EBuffDestroyTriggerType and EBuffStatTriggerType agree on 0–4 and differ only
 * at 5. Some enums carry numbers rather than categories, so their values matter more than their
 * names.
 */
using Api;

namespace Common
{
	public enum EAccountLoginOSType
	{
		Google = 0,
		Apple = 1,
	}
	public enum EAccountLoginType
	{
		Google = 0,
		Apple = 1,
		Guest = 2,
	}
	/// <summary>
	/// The members are numeric bounds on name length, 2 and 14, not categories; read them by
	/// casting to int.
	/// </summary>
	public enum EAccountNameLength
	{
		Min_Length = 2,
		Max_Length = 14,
	}
	public enum EBanType
	{
		None = 0,
		Default = 1,
		Temp = 2,
		Bug = 3,
		Slang = 4,
	}
	public enum EBuffDestroyTriggerType
	{
		None = 0,
		Owner_Turn_Off = 1,
		Enemy_Turn_Off = 2,
		Damage = 3,
		Attack = 4,
		Card_Dead = 5,
		Skill_Card_Dead = 6,
	}
	public enum EBuffStatTriggerType
	{
		None = 0,
		Owner_Turn_Off = 1,
		Enemy_Turn_Off = 2,
		Damage = 3,
		Attack = 4,
		Buff = 5,
	}
	public enum EBuffStateEffectType
	{
		None = 0,
		Not_Used = 1,
		Ignore_Taunt = 2,
		Ignore_Revenge = 3,
		Not_Damage = 4,
		Not_Target = 5,
		Not_Summon = 6,
	}
	/// <summary>
	/// Numbering starts at 1, so default(ECardDeckBuffConditionType), which is 0, names no member.
	/// </summary>
	public enum ECardDeckBuffConditionType
	{
		Card_Prefix = 1,
		Card_Grade = 2,
		Card_Rarity_Type = 3,
		Card_Level = 4,
		Card_Count = 5,
		Card_Sex_Type = 6,
		Character_Name = 7,
	}
	/// <summary>
	/// There are six start slots (0–5) followed by six sub slots (6–11), so a slot value of 6 or
	/// more is a sub position.
	/// </summary>
	public enum ECardDeckPositionType
	{
		Start_1 = 0,
		Start_2 = 1,
		Start_3 = 2,
		Start_4 = 3,
		Start_5 = 4,
		Start_6 = 5,
		Sub_1 = 6,
		Sub_2 = 7,
		Sub_3 = 8,
		Sub_4 = 9,
		Sub_5 = 10,
		Sub_6 = 11,
	}
	public enum ECardFilterType
	{
		None = 0,
		Leader = 1,
		Attack = 2,
		Defense = 3,
		Heal = 4,
		Attack_Long = 5,
		Heal_Total = 6,
	}
	public enum ECardGroupType
	{
		Normal = 0,
		Npc = 1,
	}
	public enum ECardRarityType
	{
		Common = 0,
		Un_Common = 1,
		Rare = 2,
		Event = 3,
		/// <summary>
		/// Normal is an alias of Common and equals 0; ToString on that value can print either name.
		/// </summary>
		Normal = Common,
	}
	public enum ECardSkillAreaType
	{
		Trigger_Card = 0,
		Target_Card = 1,
		Trigger_Ally_All = 2,
		Target_Ally_All = 3,
		Target_Line = 4,
		Target_Line_Top_1 = 5,
		Target_Line_Top_2 = 6,
		Target_Line_Top_3 = 7,
		Target_Line_Bottom_1 = 8,
		Target_Line_Bottom_2 = 9,
		Target_Line_Bottom_3 = 10,
		Target_Ally_Random_1 = 11,
		Target_Ally_Random_2 = 12,
		Target_Ally_Random_3 = 13,
		Table_All = 14,
		Enemy_Line_1 = 15,
		Enemy_Line_2 = 16,
		Enemy_Line_3 = 17,
		Enemy_All = 18,
		/// <summary>
		/// The Trigger_ block from Trigger_Line to Trigger_Ally_Random_3 sits exactly 15 above the
		/// matching Target_ block: Target_Line 4 pairs with Trigger_Line 19, and
		/// Target_Ally_Random_3 13 pairs with Trigger_Ally_Random_3 28. Changing one block without
		/// the other ends that pairing.
		/// </summary>
		Trigger_Line = 19,
		Trigger_Line_Top_1 = 20,
		Trigger_Line_Top_2 = 21,
		Trigger_Line_Top_3 = 22,
		Trigger_Line_Bottom_1 = 23,
		Trigger_Line_Bottom_2 = 24,
		Trigger_Line_Bottom_3 = 25,
		Trigger_Ally_Random_1 = 26,
		Trigger_Ally_Random_2 = 27,
		Trigger_Ally_Random_3 = 28,
	}
	public enum ECardSkillTriggerType
	{
		Damage = 0,
		Attack = 1,
		Turn_Start = 2,
		Turn_End = 3,
		Heal = 4,
		Recovery = 5,
		Revenge_Attack = 6,
		Revenge_Damage = 7,
		Defense_Skill = 8,
		Passive = 9,
	}
	public enum ECardValueType
	{
		Attack = 0,
		Heal = 1,
	}
	/// <summary>
	/// The values are not contiguous (4 and 14 are missing), so code should not iterate over them
	/// as a range.
	/// </summary>
	public enum ECommonValue
	{
		Card_Deck_Default_Count = 1,
		Card_Deck_Add_Count = 2,
		Card_Deck_Add_CP = 3,
		GiftBox_Expire_Time = 5,
		GiftBox_Page_Count = 6,
		GiftBox_Max_Count = 7,
		AP_Recovery = 8,
		Create_AP = 9,
		Create_CP = 10,
		Card_Deck_Max_Cost = 11,
		TCG_AP = 12,
		Max_AP = 13,
		Facebook_Friend_Max_Count = 15,
		Facebook_Friend_Info_Max_Count = 16,
		Ranking_Total_Count = 17,
		Ranking_Default_View_Count = 18,
		Vigilante_Corps_Stage = 19,
		Match_Stage_ID = 20,
		Match_Point = 21,
		Match_Percent_Point = 22,
		Vigilante_Corps_LP_Count = 23,
		Match_Win_Point = 24,
		Match_Lose_Point = 25,
		Match_Enemy_Win_Point = 26,
		Match_Enemy_Lose_Point = 27,
	}
	/// <summary>
	/// Game-level codes, banded by feature: 0–6 general, 1000s account, 2000s item, 3000s gift box,
	/// 4000 card, 4500 deck, 4600 deck buff, 5000 coupon, 6000 stage, 6100 story, 6200 map, 7000
	/// shop, 8000 Facebook, 8500 Google, 8600 Apple, 9000 TCG. New codes should go into their
	/// feature's band.
	/// </summary>
	public enum EErrorCode
	{
		Ok = 0,
		Fail = 1,
		UnExpected = 2,
		Invalid_Otp = 3,
		Req_Header = 4,
		Invalid_Client_Data = 5,
		Invalid_Design_Data = 6,
		Invalid_Version = 1000,
		Account_Invalid_Serial_No = 1001,
		Account_Not_Allow_Level = 1002,
		Account_Temp = 1003,
		Account_Bug = 1004,
		Account_Slang = 1005,
		Account_Already_Login = 1010,
		Account_Invalid_Server_ID = 1011,
		Account_Empty_Name = 1012,
		Account_Invalid_Name_length = 1013,
		Account_Invalid_Char_Name = 1014,
		Account_Name_Filter = 1015,
		Account_Already_Member = 1016,
		Account_Dulplicated_Name = 1017,
		Account_Already_Session = 1100,
		Account_Create_Failed = 1200,
		Account_Login_Failed = 1201,
		Account_Login_Update_Failed = 1202,
		Account_Invalid_Register_Account = 1203,
		Account_Low_AP = 1204,
		Account_Low_CP = 1205,
		Account_Low_LP = 1206,
		Account_Create_Failed_Scene_Check = 1207,
		Account_Create_Failed_Tcg_Battle = 1208,
		Account_Create_Failed_Vigilante_Corps = 1209,
		Account_Create_Failed_Card_Deck_Buff_Count = 1210,
		Account_Create_Failed_Attendance = 1211,
		Item_Invalid_Item = 2000,
		Item_Equip_Full_Inventory = 2001,
		Item_Max_Count = 2002,
		Item_Low_Count = 2003,
		Item_Material_Full_Inventory = 2004,
		Item_Not_Use_Item = 2005,
		Item_Invalid_Equip_Position = 2006,
		Item_Invalid_Module_Index = 2007,
		Item_Invalid_Option_Key = 2008,
		Item_Low_Use_Enchant_Item = 2009,
		Item_Max_Enchant = 2010,
		Item_Enchant_Not_Equiped_item = 2011,
		Item_Sell_Not_Equiped_item = 2012,
		Item_Invalid_Option_Price_Key = 2013,
		GiftBox_Invalid_GiftBox = 3001,
		GiftBox_Full_Count = 3002,
		Card_Invalid_Card = 4000,
		Card_Max_Card_Level = 4001,
		Card_Max_Card_Level_And_Max_Value = 4002,
		CardDeck_Invalid_CardDeck = 4500,
		CardDeck_Max_Count = 4501,
		CardDeck_Create_Failed_CardDeck = 4502,
		CardDeck_Invalid_CardDeck_Setting = 4503,
		CardDeck_Invalid_Leader_CardDeck = 4504,
		CardDeck_Invalid_Npc_Card_Deck_Count = 4505,
		CardDeck_Invalid_Defense_Card_Count = 4506,
		CardDeck_Invalid_Attack_Card_Count = 4507,
		CardDeck_Invalid_Heal_Card_Count = 4508,
		CardDeckBuff_Invalid_CardDeckBuff_ID = 4600,
		CardDeckBuff_Invalid_CardDeckBuff_Max_Count = 4601,
		Coupon_Not_Find = 5000,
		Coupon_Already_Use_Coupon = 5001,
		Coupon_Invalid_Date = 5002,
		Coupon_Update_Coupon_Pool = 5003,
		Stage_Invalid_Stage = 6000,
		Stage_Not_Match_Stage_ID = 6001,
		Stage_Not_Prev_Stage_Clear = 6002,
		Stage_Already_Completed_Stage = 6003,
		Stage_Not_Enter_Trigger = 6004,
		Story_Invalid_Story = 6100,
		Map_Invalid_Map = 6200,
		Shop_Invalid_Shop_ID = 7000,
		Shop_Invalid_Date = 7001,
		Shop_Invalid_Developer_Payload = 7002,
		Shop_Invalid_Shop_Reward_ID = 7003,
		Shop_Empty_Payment_Data = 7004,
		Shop_Google_Payment_Verify_Fail = 7005,
		Shop_Invalid_Payment_Data = 7006,
		Shop_Already_Order_ID = 7007,
		Shop_Already_Buy_Shop_ID = 7008,
		Facebook_Empty_Facebook_ID = 8000,
		Facebook_Diff_Facebook_ID = 8001,
		Facebook_Invalid_Friend = 8002,
		Facebook_Friend_Max_Count = 8003,
		Facebook_Already_Friend = 8004,
		Google_Empty_Google_ID = 8500,
		Google_Diff_Google_ID = 8501,
		Google_Already_Google_ID = 8502,
		Apple_Empty_Apple_ID = 8600,
		Apple_Diff_Apple_ID = 8601,
		Apple_Already_Apple_ID = 8602,
		Tcg_Diff_Match = 9000,
		Tcg_Use_Hack_Program = 9001,
		Tcg_Invalid_Target = 9002,
		Tcg_Invalid_Target_Leader_Card_Deck_ID = 9003,
		Tcg_Invalid_Match_Target = 9004,
	}
	/// <summary>
	/// Grades start at 1, D, and rise to 7, SSS, so comparing values orders the grades and 0 names
	/// no grade.
	/// </summary>
	public enum EGradeType
	{
		D = 1,
		C = 2,
		B = 3,
		A = 4,
		S = 5,
		SS = 6,
		SSS = 7,
	}
	public enum EHealAreaType
	{
		None = 0,
		One = 1,
		All = 2,
	}
	public enum ELanguage
	{
		English = 0,
		Korean = 1,
		German = 2,
	}
	public enum ELogHowType
	{
		None = 0,
		Consume = 1,
		Acquire = 2,
		Update = 3,
	}
	public enum ELogWhatType
	{
		None = 0,
		Item = 1,
	}
	public enum ELogWhereType
	{
		None = 0,
		Game_Master = 1,
		Stage = 2,
		Enchant_Card = 3,
		Add_Card_Deck = 4,
		GiftBox = 5,
		ItemUse = 6,
		Coupon = 7,
		Shop = 8,
		Tcg_Battle = 9,
		Server_Check_Reward = 10,
		Event_Reward = 11,
		Ranking_Reward = 12,
	}
	public enum EMarketType
	{
		Google = 0,
		Apple = 1,
	}
	public enum EMatchType
	{
		Normal = 0,
		Target = 1,
		Vigilante_Corps = 2,
		/// <summary>
		/// MatchType_Practice is an alias of Normal and equals 0, so the two cannot be told apart
		/// at runtime.
		/// </summary>
		MatchType_Practice = Normal,
	}
	public enum EObjectType
	{
		Card = 0,
		AP = 1,
		CP = 2,
		LP = 3,
	}
	public enum ESexType
	{
		None = 0,
		Male = 1,
		Female = 2,
	}
	public enum EShopConsumeType
	{
		CP = 0,
		Cash = 1,
	}
	public enum EShopType
	{
		Card = 0,
		AP = 1,
		CP = 2,
	}
	public enum EStageType
	{
		Normal = 0,
		Boss = 1,
		Mapp_Boss = 2,
	}
	public enum ETcgResultType
	{
		Win = 0,
		Lose = 1,
	}
	/// <summary>
	/// The non-zero values 1, 2 and 4 are each a distinct single bit.
	/// </summary>
	public enum ETutorialType
	{
		None = 0,
		Default = 1,
		Skill = 2,
		Tower = 4,
	}
}
