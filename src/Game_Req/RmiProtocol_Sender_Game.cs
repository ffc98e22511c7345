/*
 * Declares senders that only report id ranges, 5000 to 5001 and 6000 to 6001, matching the
 * receivers in the same namespaces. Neither defines a send method.
 */
using Common;

namespace Game_Req
{
    public class Sender : Api.IRmiSend, RmiInterface
    {
        public Sender()
        {
        }

        public override ushort GetFirstRmiID()
        {
            return 5000;
        }
        
        public override ushort GetLastRmiID()
        {
            return 5001;
        }
    }
}

namespace Game_Res
{
    public class Sender : Api.IRmiSend, RmiInterface
    {
        public Sender()
        {
        }

        public override ushort GetFirstRmiID()
        {
            return 6000;
        }
        
        public override ushort GetLastRmiID()
        {
            return 6001;
        }
    }
}
