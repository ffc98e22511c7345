/*
 * Abstract base whose subclasses report a first and last RMI ID. One host reference is stored and
 * read back under four property names.
 */
namespace Api
{
    public abstract class IRmiSend
    {
        IRmiHost __mHost = null;

        public abstract ushort GetFirstRmiID();
        public abstract ushort GetLastRmiID();

        public IRmiHost Host { get { return __mHost; } set { __mHost = value; } }
        public IRmiHost m_Context { get { return Host; } }
        public IRmiHost _remoteStub { get { return Host; } }
        public IRmiHost m_Core { get { return Host; } }
    }
}
