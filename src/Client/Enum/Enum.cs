/*
 * Client-side enums. eLANGUAGE follows Common.ELanguage's order (EN 0, KR 1, GE 2), and eMatchType
 * extends Common.EMatchType's 0–2 with Story and Tutorial.
 */
using System;
using UnityEngine;

namespace Client.Enum
{
	public enum ServerType
	{
		Dev = 0,
		Release = 1,
		Debug = 2,
	}
	public enum eLANGUAGE
	{
		EN = 0,
		KR = 1,
		GE = 2,

		/// <summary>
		/// Holds the count of languages before it (3), so it must stay last.
		/// </summary>
		LENGTH = 3,
	}
	public enum eFriendState
	{
		NotFriend = -1,
		RealFriend = 0,
		RequestTrue = 1,
		RequestFalse = 2,
		FacebookFriend = 3,
		RequestWait = 4,
	}
	public enum eMatchType
	{
		Normal = 0,
		Target = 1,
		Vigilante_Corps = 2,
		Story = 3,
		Tutorial = 4,
	}
	public enum eBuffStat
	{
		Attack = 0,
		Heal = 1,
		Hp = 2,
		Cost = 3,
		TcgCost = 4,
		Time = 5,

		/// <summary>
		/// Holds the count of stats before it (6), so it must stay last.
		/// </summary>
		Length = 6,
	}
	public enum eDialogType
	{
		Start = 0,
		End = 1,
	}
}
