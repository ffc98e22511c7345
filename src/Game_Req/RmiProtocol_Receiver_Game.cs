/*
 * Declares receivers for the 5000 to 5001 and 6000 to 6001 id ranges whose ProcessMessage returns
 * false for every selector, so no message in either range reaches a callback. SetRmiCall still
 * stores both callbacks, as in Design_Res.Receiver.
 */
using Common;

namespace Game_Req
{
    public class Receiver : Api.IRmiRecv
    {
        private RmiInterface m_rmi_ = null;
        private RmiInterface m_rmi_default_callback_ = null;

        public Receiver(){}

        public void SetRmiCall(RmiInterface cb, RmiInterface default_cb = null)
        {
            m_rmi_ = cb;
            m_rmi_default_callback_ = default_cb;
        }

        public virtual bool ProcessMessage(Api.IRmiContext stub, ushort selector, Api.Message msg)
        {
            // Rejects every selector without reading msg.
            return false;
        }

        public ushort GetFirstRmiID()
        {
            return 5000;
        }

        public ushort GetLastRmiID()
        {
            return 5001;
        }
    }
}

namespace Game_Res
{
    public class Receiver : Api.IRmiRecv
    {
        private RmiInterface m_rmi_ = null;
        private RmiInterface m_rmi_default_callback_ = null;

        public Receiver(){}

        public void SetRmiCall(RmiInterface cb, RmiInterface default_cb = null)
        {
            m_rmi_ = cb;
            m_rmi_default_callback_ = default_cb;
        }

        public virtual bool ProcessMessage(Api.IRmiContext stub, ushort selector, Api.Message msg)
        {
            // Same as Game_Req.Receiver: every selector returns false.
            return false;
        }

        public ushort GetFirstRmiID()
        {
            // Range 6000 to 6001, matching Game_Res.Sender.
            return 6000;
        }

        public ushort GetLastRmiID()
        {
            return 6001;
        }
    }
}
