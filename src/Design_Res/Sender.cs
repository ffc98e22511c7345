/*
 * Encodes each response into the message held by the caller's context. A method writes its ushort
 * selector with Api.Marshaller, writes its single argument with MyMarshaller, passes the message
 * to m_Core.Send and returns true. Each method has a case in Design_Res.Receiver that reads back
 * the same argument type, so a payload change here needs the same change there. Each selector from
 * 2001 to 2029 is used exactly once, inside the reported 2000 to 2030 range. They are not in
 * declaration order, because the two deck-buff methods take 2026 and 2027.
 */
using System;
using System.Collections.Generic;
using Common;
using design;

// 이 파일은 프로토콜 컴파일러에 의해 생성된 파일입니다.
// 수정하지 마십시오.

namespace Design_Res
{
    public class Sender : Api.IRmiSend, RmiInterface
    {
        public Sender()
        {
        }

        /// <summary>
        /// Selector 2001. This is the only method whose payload is a single EErrorCode rather than
        /// a list.
        /// </summary>
        public bool ResError( Api.IRmiContext stub, EErrorCode code )
        {
	        // Writes into the context's own message object, so the selector and payload are in
	        // stub.m_Msg when Send is called.
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2001; 
	        // The selector precedes the payload because the receiving side picks its case from the
	        // selector before reading the argument.
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, code);
	
            // Returns true once Send returns; nothing here inspects the send's outcome.
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2002; sends the List&lt;design.tbl_modified_table&gt; read by the receiver's
        /// ResDesignVersion case.
        /// </summary>
        public bool ResDesignVersion( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_modified_table> tbl_modified_table_list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2002; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, tbl_modified_table_list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2003, with a List&lt;design.tbl_character&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_character( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_character> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2003; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2004, with a List&lt;design.tbl_common_value&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_common_value( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_common_value> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2004; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2005, with a List&lt;design.tbl_error_message&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_error_message( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_error_message> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2005; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2006, with a List&lt;design.tbl_reward_pack_group&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_reward_pack_group( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_reward_pack_group> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2006; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2007, with a List&lt;design.tbl_text&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_text( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_text> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2007; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2008, with a List&lt;design.tbl_text_type&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_text_type( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_text_type> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2008; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2009, with a List&lt;design.tbl_grade&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_grade( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_grade> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2009; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2010, with a List&lt;design.tbl_sound&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_sound( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_sound> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2010; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2011, with a List&lt;design.tbl_card&gt; payload; the parameter name differs
        /// but the encoding steps are the same.
        /// </summary>
        public bool ResDesign_tbl_card( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_card> tbl_card_list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2011; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, tbl_card_list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2012, with a List&lt;design.tbl_card_buff&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_card_buff( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_card_buff> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2012; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2013, with a List&lt;design.tbl_card_level&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_card_level( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_card_level> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2013; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2014, with a List&lt;design.tbl_card_prefix&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_card_prefix( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_card_prefix> card_prefix_list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2014; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, card_prefix_list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2015, with a List&lt;design.tbl_card_skill&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_card_skill( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_card_skill> tbl_card_skill_list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2015; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, tbl_card_skill_list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2016, with a List&lt;design.tbl_card_skill_area&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_card_skill_area( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_card_skill_area> tbl_card_skill_area_list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2016; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, tbl_card_skill_area_list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2017, with a List&lt;design.tbl_card_type&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_card_type( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_card_type> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2017; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2018, the end of the consecutive run that starts at 2001.
        /// </summary>
        public bool ResDesign_tbl_grade_point( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_grade_point> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2018; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }
		
        /// <summary>
        /// Selector 2026, not 2019, even though this method follows the 2018 one. The receiver
        /// matches by value, so declaration order has no effect.
        /// </summary>
        public bool ResDesign_tbl_card_deck_buff( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_card_deck_buff> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2026; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2027, paired with the method above, with a
        /// List&lt;design.tbl_card_deck_buff_by_condition&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_card_deck_buff_by_condition( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_card_deck_buff_by_condition> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2027; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2019; numbering resumes here after the deck-buff pair.
        /// </summary>
        public bool ResDesign_tbl_tcg_battle( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_tcg_battle> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2019; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2020, with a List&lt;design.tbl_tcg_battle_deck&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_tcg_battle_deck( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_tcg_battle_deck> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2020; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2021, with a List&lt;design.tbl_story&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_story( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_story> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2021; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2022, with a List&lt;design.tbl_map&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_map( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_map> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2022; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2023, with a List&lt;design.tbl_stage&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_stage( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_stage> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2023; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2024, with a List&lt;design.tbl_dialog&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_dialog( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_dialog> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2024; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2025, with a List&lt;design.tbl_card_grade_max_value&gt; payload.
        /// </summary>
        public bool ResDesign_tbl_card_grade_max_value( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_card_grade_max_value> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2025; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2028, the first number after the 2026 and 2027 deck-buff pair.
        /// </summary>
        public bool ResDesign_tbl_attendance( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_attendance> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2028; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Selector 2029, the highest this class writes.
        /// </summary>
        public bool ResDesign_tbl_ranking_reward( Api.IRmiContext stub, System.Collections.Generic.List<design.tbl_ranking_reward> list )
        {
	        Api.Message msg = stub.m_Msg;
	
//---------------------------
	
	        System.UInt16 tmp_selector = 2029; 
	        Api.Marshaller.Write(msg, tmp_selector);
	        MyMarshaller.Write(msg, list);
	
            m_Core.Send( stub, msg );
	        return true;
        }

        /// <summary>
        /// Range shared with Design_Res.Receiver; every selector written above lies strictly
        /// between 2000 and 2030.
        /// </summary>
        public override ushort GetFirstRmiID()
        {
            return 2000;
        }
        
        public override ushort GetLastRmiID()
        {
            return 2030;
        }
        
    }
}
