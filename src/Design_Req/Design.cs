/*
 * Defines request IDs 1001–1002 between the Rmi_First and Rmi_Last bounds, each matching a method
 * of RmiInterface.
 */
using Api;
using design;
using Common;

namespace Design_Req
{
	public enum RmiID : ushort
	{
		Rmi_First = 1000,
		ReqDesignVersion = 1001,
		ReqGetDesignTable = 1002,
		Rmi_Last = 1003,
	}
	public interface RmiInterface
	{
		bool ReqDesignVersion(IRmiContext _context);
		bool ReqGetDesignTable(IRmiContext _context, int _id);
	}
}
