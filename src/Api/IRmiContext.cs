using System;
using System.Net;

namespace Api
{
    /// <summary>
    /// Base for per-call state; subclasses decide where m_Msg is stored.
    /// </summary>
    public abstract class IRmiContext
    {
        public ECryptoType      m_eCrypto;
        public string           m_szHashKey;

        public int              m_nCode;
        public string           m_szDesc;
        public WebException     m_Exception;

        //Timestamp
        public DateTime         m_SendTime;

        //Caller
        public object           m_Tag;
        public string           m_URL;

        public abstract Message m_Msg { get; set; }

        public Message ࡁ { get { return m_Msg; } set { m_Msg = value; } }
        public Message Message { get { return m_Msg; } }
        public Message AllocSendMessage { get { return m_Msg; } }
        public WebException ࡒ { get { return m_Exception; } set { m_Exception = value; } }
        public string ࡄ { get { return m_URL; } set { m_URL = value; } }
        public DateTime ࢸ { get { return m_SendTime; } set { m_SendTime = value; } }
    }
}
