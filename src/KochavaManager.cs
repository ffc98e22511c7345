using UnityEngine;

/// <summary>
/// The game's analytics wrapper: each eEvent is sent under its own name with the given text.
/// </summary>
public class KochavaManager : DontDestroy<KochavaManager>
{
	public enum eEvent
	{
		FirstScene_Start,
		FirstScene_Finish,
		Scene_Start,
		Scene_Finish,
		Tutorial_Start,
		Tutorial_Skip_Game,
		Tutorial_End_Game,
		Tutorial_End_CardInfo,
		Tutorial_End_DeckSetting,
		Tutorial_End_Store,
		Tutorial_End_FreeGame,
		Deck_Tutorial_Finish,
		Create_Deck_FirstTime,
		Click_Action,
		Click_Bills,
		Click_Store,
		Buy_AP,
		Buy_Bills,
		Buy_CardPack,
		Invite_Friend,
		Play_Rank_Match,
		Win_Rank_Match,
	}

	public void FireEvent(eEvent type, string value)
	{
		Kochava.Tracker.FireEvent(type.ToString(), value);
	}
}
