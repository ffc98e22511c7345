/*
 * Carries two account requests, create-account and login, as messages between peers. Sender packs
 * a call's id and then its arguments into a message taken from the context, and sends it. Receiver
 * unpacks the same fields in the same order and hands them to the handlers set through SetRmiCall.
 * Nothing in a message names its fields, so the two sides must keep field order and types in step.
 * version goes through MyMarshaller and every other field through Api.Marshaller; both classes
 * claim ids 100 to 103.
 */
namespace AccountInfo_Req
{
    using System;
    using Api;

    public class Receiver : IRmiRecv
    {
        /// <summary>
        /// Handler whose result ProcessMessage returns. SetRmiCall must set it before the first
        /// known message arrives, or that call throws NullReferenceException.
        /// </summary>
        private RmiInterface authserver;
        /// <summary>
        /// Optional second handler that gets the same arguments first; its result is ignored.
        /// </summary>
        private RmiInterface dummy;

        public void SetRmiCall(RmiInterface authserver, RmiInterface dummy = null)
        {
            this.authserver = authserver;
            this.dummy = dummy;
        }

        /// <summary>
        /// Decodes one message by id and forwards it. The fields are read in exactly the order
        /// Sender writes them after the id, so one read out of step with Sender misreads every
        /// later field. Returns the main handler's result, or false for an id with no case, without
        /// reading the message.
        /// </summary>
        public virtual bool ProcessMessage(IRmiContext context, ushort rmiId, Message msg)
        {
            switch ((RmiID)rmiId)
            {
                case RmiID.ReqCreateAccount:
                {
                    var version = default(System.Version);
                    MyMarshaller.Read(msg, out version);
                    var platform_type = default(byte);
                    Api.Marshaller.Read(msg, out platform_type);
                    var platform_id = default(string);
                    Api.Marshaller.Read(msg, out platform_id);
                    var web_platform_type = default(byte);
                    Api.Marshaller.Read(msg, out web_platform_type);
                    var web_platform_id = default(string);
                    Api.Marshaller.Read(msg, out web_platform_id);
                    var install_id = default(string);
                    Api.Marshaller.Read(msg, out install_id);
                    // dummy runs before authserver, so it sees each call first; when it is null it
                    // is skipped.
                    if (dummy != null) {
                        dummy.ReqCreateAccount(context, version, platform_type, platform_id, web_platform_type, web_platform_id, install_id);
                    }
                    bool result = authserver.ReqCreateAccount(context, version, platform_type, platform_id, web_platform_type, web_platform_id, install_id);
                    return result;
                }
                case RmiID.ReqLogin:
                {
                    var version = default(System.Version);
                    MyMarshaller.Read(msg, out version);
                    var platform_type = default(byte);
                    Api.Marshaller.Read(msg, out platform_type);
                    var platform_kind = default(string);
                    Api.Marshaller.Read(msg, out platform_kind);
                    var account_status = default(byte);
                    Api.Marshaller.Read(msg, out account_status);
                    var userid = default(long);
                    Api.Marshaller.Read(msg, out userid);
                    var install_id = default(string);
                    Api.Marshaller.Read(msg, out install_id);
                    if (dummy != null) {
                        dummy.ReqLogin(context, version, platform_type, platform_kind, account_status, userid, install_id);
                    }
                    bool result = authserver.ReqLogin(context, version, platform_type, platform_kind, account_status, userid, install_id);
                    return result;
                }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sender reports the same 100 to 103 range. An id in that range with no case here still
        /// falls to default and returns false.
        /// </summary>
        public ushort GetFirstRmiID() { return 100; }
        public ushort GetLastRmiID() { return 103; }
    }

    public class Sender : IRmiSend, RmiInterface
    {
        /// <summary>
        /// Writes the id, then each argument in the order Receiver reads them, and sends the
        /// message. Returns true once Send returns, so the result says nothing about delivery.
        /// </summary>
        public bool ReqCreateAccount(IRmiContext remote_, System.Version version, byte platform_type, string platform_id, byte web_platform_type, string web_platform_id, string install_id)
        {
            var _msg_ = (remote_).AllocSendMessage;
            ushort _rmiId_ = (ushort)RmiID.ReqCreateAccount;
            Api.Marshaller.Write(_msg_, _rmiId_);
            MyMarshaller.Write(_msg_, version);
            Api.Marshaller.Write(_msg_, platform_type);
            Api.Marshaller.Write(_msg_, platform_id);
            Api.Marshaller.Write(_msg_, web_platform_type);
            Api.Marshaller.Write(_msg_, web_platform_id);
            Api.Marshaller.Write(_msg_, install_id);
            _remoteStub.Send(remote_, _msg_);
            return true;
        }

        /// <summary>
        /// Same layout as ReqCreateAccount with the login fields. userid goes out as a long, so the
        /// reader must read a long at that spot.
        /// </summary>
        public bool ReqLogin(IRmiContext remote_, System.Version version, byte platform_type, string platform_kind, byte account_status, long userid, string install_id)
        {
            var _msg_ = (remote_).AllocSendMessage;
            ushort _rmiId_ = (ushort)RmiID.ReqLogin;
            Api.Marshaller.Write(_msg_, _rmiId_);
            MyMarshaller.Write(_msg_, version);
            Api.Marshaller.Write(_msg_, platform_type);
            Api.Marshaller.Write(_msg_, platform_kind);
            Api.Marshaller.Write(_msg_, account_status);
            Api.Marshaller.Write(_msg_, userid);
            Api.Marshaller.Write(_msg_, install_id);
            _remoteStub.Send(remote_, _msg_);
            return true;
        }

        public override ushort GetFirstRmiID() { return 100; }
        public override ushort GetLastRmiID() { return 103; }
    }
} // namespace
