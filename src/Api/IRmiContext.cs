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
        // The pending reply's name: SendPacket sets it as TXID, ServiceDesign reads it back as rpcName.
        public string TXID { get { return m_szDesc; } set { m_szDesc = value; } }
        public string rpcName { get { return m_szDesc; } }
        public WebException     m_Exception;

        //Timestamp
        public DateTime         m_SendTime;

        //Caller
        public object           m_Tag;
        public string           m_URL;

        public abstract Message m_Msg { get; set; }

        public Message Message { get { return m_Msg; } }
        public Message AllocSendMessage { get { return m_Msg; } }
    }
}
