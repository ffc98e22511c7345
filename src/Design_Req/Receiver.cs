/*
 * Dispatches incoming Design_Req messages by RMI ID. For each known ID it decodes any arguments,
 * forwards the call to an optional proxy, then to the stub set by SetRmiCall, and returns the
 * stub's result. Unknown IDs return false.
 */
namespace Design_Req
{
    public class Receiver : Api.IRmiRecv
    {
        RmiInterface cs;
        RmiInterface proxy;

        #region Receive
        public Receiver()
        {
        }

        /// <summary>
        /// Must run before ProcessMessage handles a known ID, because cs is dereferenced there
        /// without a null check. Passing no proxy leaves forwarding off.
        /// </summary>
        public void SetRmiCall(RmiInterface stub, RmiInterface proxy = null)
        {
            this.cs = stub;
            this.proxy = proxy;
        }

        public virtual bool ProcessMessage(Api.IRmiContext __context, ushort __msgID, Api.Message __msg)
        {
            switch ((RmiID)__msgID)
            {
                case RmiID.ReqDesignVersion:
                    {
                        if (proxy != null)
                        {
                            // The proxy's return value is discarded. Only the stub's result
                            // decides what ProcessMessage reports.
                            proxy.ReqDesignVersion(__context);
                        }
                        bool ret = cs.ReqDesignVersion(__context);
                        return ret;
                    }

                case RmiID.ReqGetDesignTable:
                    {
                        int designVersion;
                        // The int must be read before either call so that both receive the same
                        // decoded version.
                        Api.Marshaller.Read(__msg, out designVersion);
                        if (proxy != null)
                        {
                            proxy.ReqGetDesignTable(__context, designVersion);
                        }
                        bool ret = cs.ReqGetDesignTable(__context, designVersion);
                        return ret;
                    }

            }


            return false;
        }
        #endregion

        #region Properties
        public ushort GetFirstRmiID() { return 1000; }
        public ushort GetLastRmiID() { return 1003; }
        #endregion
    }
}
