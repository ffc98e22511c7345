/*
 * Carries the account replies back: a successful login with its cookie, account row and
 * registration time, and two error replies that each hold only an error code. Sender writes the id
 * and then the fields. Receiver reads the fields in that order and passes them to the handler set
 * through SetRmiCall, after an optional dummy handler. The account row and the error codes go
 * through MyMarshaller, strings through Api.Marshaller, and both sides claim ids 200 to 204.
 */
namespace AccountInfo_Res
{
    using Api;

    public class Receiver : IRmiRecv
    {
        /// <summary>
        /// Main handler; it stays unset until SetRmiCall, and a known message arriving before then
        /// throws NullReferenceException.
        /// </summary>
        private RmiInterface accountinfoCall;
        private RmiInterface dummy;

        public void SetRmiCall(RmiInterface accountinfo, RmiInterface dummy = null)
        {
            this.accountinfoCall = accountinfo;
            this.dummy = dummy;
        }

        /// <summary>
        /// Each field read must match one of Sender's writes. Returns the main handler's result, or
        /// false for an id without a case, without touching the message.
        /// </summary>
        public virtual bool ProcessMessage(IRmiContext context, ushort rmiId, Message msg)
        {
            switch ((RmiID)rmiId)
            {
                case RmiID.ResLogin:
                {
                    var user_cookie = default(string);
                    Api.Marshaller.Read(msg, out user_cookie);
                    var account_info = default(accountinfo.tbl_account_info);
                    MyMarshaller.Read(msg, out account_info);
                    var regist_time = default(string);
                    Api.Marshaller.Read(msg, out regist_time);
                    // The dummy is called first and its result is dropped; only accountinfoCall
                    // decides the return value.
                    if (dummy != null) {
                        dummy.ResLogin(context, user_cookie, account_info, regist_time);
                    }
                    bool result = accountinfoCall.ResLogin(context, user_cookie, account_info, regist_time);
                    return result;
                }
                // Both error cases read a single code and call handlers of the same shape. They
                // stay distinct ids so a handler can tell an account error from a login error.
                case RmiID.ResAccountError:
                {
                    var err = default(Common.EErrorCode);
                    MyMarshaller.Read(msg, out err);
                    if (dummy != null) {
                        dummy.ResAccountError(context, err);
                    }
                    bool result = accountinfoCall.ResAccountError(context, err);
                    return result;
                }
                case RmiID.ResLoginError:
                {
                    var ec = default(Common.EErrorCode);
                    MyMarshaller.Read(msg, out ec);
                    if (dummy != null) {
                        dummy.ResLoginError(context, ec);
                    }
                    bool result = accountinfoCall.ResLoginError(context, ec);
                    return result;
                }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sender reports the same 200 to 204 range.
        /// </summary>
        public ushort GetFirstRmiID() { return 200; }
        public ushort GetLastRmiID() { return 204; }
    }

    public class Sender : IRmiSend, RmiInterface
    {
        /// <summary>
        /// account_info sits between the two strings, so Receiver reads string, row, string in that
        /// order. Returns true once Send returns.
        /// </summary>
        public bool ResLogin(IRmiContext remote_, string user_cookie, accountinfo.tbl_account_info account_info, string regist_time)
        {
            var _msg_ = (remote_).AllocSendMessage;
            ushort _rmiId_ = (ushort)RmiID.ResLogin;
            Api.Marshaller.Write(_msg_, _rmiId_);
            Api.Marshaller.Write(_msg_, user_cookie);
            MyMarshaller.Write(_msg_, account_info);
            Api.Marshaller.Write(_msg_, regist_time);
            _remoteStub.Send(remote_, _msg_);
            return true;
        }

        /// <summary>
        /// The whole message is the id plus one error code written by MyMarshaller.
        /// </summary>
        public bool ResAccountError(IRmiContext remote_, Common.EErrorCode err)
        {
            var _msg_ = (remote_).AllocSendMessage;
            ushort _rmiId_ = (ushort)RmiID.ResAccountError;
            Api.Marshaller.Write(_msg_, _rmiId_);
            MyMarshaller.Write(_msg_, err);
            _remoteStub.Send(remote_, _msg_);
            return true;
        }

        public bool ResLoginError(IRmiContext remote_, Common.EErrorCode ec)
        {
            var _msg_ = (remote_).AllocSendMessage;
            ushort _rmiId_ = (ushort)RmiID.ResLoginError;
            Api.Marshaller.Write(_msg_, _rmiId_);
            MyMarshaller.Write(_msg_, ec);
            _remoteStub.Send(remote_, _msg_);
            return true;
        }

        public override ushort GetFirstRmiID() { return 200; }
        public override ushort GetLastRmiID() { return 204; }
    }
} // namespace
