// The game server stand-in: account creation and login (AccountInfo_Req), answered with ResLogin or ResLoginError.
using Api;
using Common;
using EErrorCode = Common.EErrorCode;

namespace StandInServer
{
	/// <summary>
	/// Create refuses an empty name (Account_Empty_Name) and a taken one (Account_Dulplicated_Name); login finds
	/// a guest by serial number and a Google/Apple user by login id, else Account_Invalid_Register_Account (the
	/// game then asks for a name and creates the account). ResLogin hands over GameUrl and a new token.
	/// </summary>
	public class AuthService : AccountInfo_Req.RmiInterface
	{
		private readonly GameServer m_server;
		private readonly ServerHost m_host;
		private readonly ServerState m_state;

		public AuthService(GameServer server, ServerHost host, ServerState state)
		{
			m_server = server;
			m_host = host;
			m_state = state;
		}

		public bool ReqCreateAccount(IRmiContext context, System.Version version, byte loginType, string loginId, byte osType, string name, string pushId)
		{
			if (string.IsNullOrWhiteSpace(name))
			{
				return m_host.Auth.ResLoginError(context, EErrorCode.Account_Empty_Name);
			}
			if (m_state.FindByName(name) != null)
			{
				return m_host.Auth.ResLoginError(context, EErrorCode.Account_Dulplicated_Name);
			}
			if (loginType != (byte)EAccountLoginType.Guest && m_state.FindByLogin(loginType, loginId) != null)
			{
				return m_host.Auth.ResLoginError(context, EErrorCode.Account_Already_Member);
			}
			return Login(context, m_state.Create(loginType, loginId, osType, name, pushId));
		}

		public bool ReqLogin(IRmiContext context, System.Version version, byte loginType, string loginId, byte osType, long serial, string pushId)
		{
			Player p = loginType == (byte)EAccountLoginType.Guest ? m_state.Find(serial) : m_state.FindByLogin(loginType, loginId);
			if (p == null || (loginType == (byte)EAccountLoginType.Guest && p.info.login_type != loginType))
			{
				return m_host.Auth.ResLoginError(context, EErrorCode.Account_Invalid_Register_Account);
			}
			p.info.push_id = pushId;
			return Login(context, p);
		}

		private bool Login(IRmiContext context, Player p)
		{
			string token = m_state.Login(p);
			return m_host.Auth.ResLogin(context, m_server.GameUrl, p.info, token);
		}
	}
}
