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
    }
}
