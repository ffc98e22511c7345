/*
 * Declares the account-info request protocol. Message ids 101 and 102 sit strictly between the
 * Rmi_First and Rmi_Last bounds, and each one matches the RmiInterface method of the same name.
 */
using System;
using Api;

namespace AccountInfo_Req
{
	public enum RmiID : ushort
	{
		Rmi_First = 100,

		ReqCreateAccount = 101,
		ReqLogin = 102,

		Rmi_Last = 103,
	};

	public interface RmiInterface
	{
		bool ReqCreateAccount( IRmiContext _context, System.Version _version, byte _login_type, string _login_id, byte _login_os_type, string _account_name, string _push_id );
		bool ReqLogin( IRmiContext _context, System.Version _version, byte _login_type, string _login_id, byte _login_os_type, long _account_serial_no, string _push_id );
	}
}
