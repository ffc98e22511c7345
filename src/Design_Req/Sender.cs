/*
 * Encodes two requests into the message carried by the caller's context. Each method writes a
 * ushort selector, then its arguments, passes the message to m_Core.Send and returns true.
 * Selectors 1001 and 1002 fall inside the 1000 to 1003 range this class reports.
 */
using System;
using Common;
using design;

// 이 파일은 프로토콜 컴파일러에 의해 생성된 파일입니다.
// 수정하지 마십시오.

namespace Design_Req
{
    public class Sender : Api.IRmiSend, RmiInterface
    {
        public Sender()
        {
        }

        public bool ReqDesignVersion( Api.IRmiContext stub )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 1001; 
	        Api.Marshaller.Write(msg, tmp_selector);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        public bool ReqGetDesignTable( Api.IRmiContext stub, int design )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 1002; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        // Write order, selector then design, must match the order the reading side uses.
	        Api.Marshaller.Write(msg, design);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        public override ushort GetFirstRmiID()
        {
            return 1000;
        }
        
        public override ushort GetLastRmiID()
        {
            return 1003;
        }
        
    }
}
