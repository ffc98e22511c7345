/*
 * The response side of the same protocol: ids 201 to 203 sit between the Rmi_First and Rmi_Last
 * bounds, one for each RmiInterface method of the same name.
 */
using Api;

namespace AccountInfo_Res
{
	public enum RmiID : ushort
	{
		Rmi_First = 200,

		ResLogin = 201,
		ResAccountError = 202,
		ResLoginError = 203,

		Rmi_Last = 204,
	};

	public interface RmiInterface
	{
		bool ResLogin( IRmiContext _context, string _url, accountinfo.tbl_account_info _account_info, string _otp );
		bool ResAccountError( IRmiContext _context, Common.EErrorCode _error_code );
		bool ResLoginError( IRmiContext _context, Common.EErrorCode _error_code );
	}
}
