/*
 * Reserves RMI IDs 6000 and 6001 as bounds, with no messages between them.
 */
using Api;
using account;
using game;
using design;
using Common;
using Client.Enum;

namespace Game_Res
{
	public enum RmiID : ushort
	{
		Rmi_First = 6000,
		Rmi_Last = 6001,
	}
}
