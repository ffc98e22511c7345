/*
 * Reserves RMI IDs 5000 and 5001 as bounds, with no messages between them.
 */
using Api;
using account;
using game;
using design;
using Common;
using Client.Enum;

namespace Game_Req
{
	public enum RmiID : ushort
	{
		Rmi_First = 5000,
		Rmi_Last = 5001,
	}
}
