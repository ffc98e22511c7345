/*
 * Dispatches one decoded response to registered callbacks. ProcessMessage switches on the selector
 * and reads that case's payload from the message with MyMarshaller.Read. It hands the payload
 * first to the optional default callback, then to the main one, and returns the main callback's
 * result. Each case reads exactly one value, of the type the matching Design_Res.Sender method
 * writes, so a payload change in either file must be made in both. Selectors without a case return
 * false without touching the message.
 */
using System.Collections.Generic;
using Common;

namespace Design_Res
{
    /// <summary>
    /// Receiving half of the 2000 to 2030 id range that Design_Res.Sender also reports.
    /// </summary>
    public class Receiver : Api.IRmiRecv
    {
        /// <summary>
        /// Main callback. SetRmiCall must store a non-null value before a known selector is
        /// processed, because every case calls it without a null check.
        /// </summary>
        private RmiInterface m_rmi_ = null;
        /// <summary>
        /// Optional observer. It is called before m_rmi_ in every case, only when non-null, and its
        /// return value is discarded.
        /// </summary>
        private RmiInterface m_rmi_default_callback_ = null;

        public Receiver(){}

        /// <summary>
        /// Replaces both callbacks on each call, so omitting default_cb clears a default set
        /// earlier.
        /// </summary>
        public void SetRmiCall(RmiInterface cb, RmiInterface default_cb = null)
        {
            m_rmi_ = cb;
            m_rmi_default_callback_ = default_cb;
        }

        /// <summary>
        /// Virtual so a subclass can intercept selectors. The selector arrives as a parameter and
        /// is not read here; only the payload is read from msg.
        /// </summary>
        public virtual bool ProcessMessage(Api.IRmiContext stub, ushort selector, Api.Message msg)
        {
            // Matching is by value. Case order follows Sender's method order rather than its
            // selector numbers and has no effect on dispatch.
            switch (selector)
            {
                #region RMI ResError
                // Pairs with Sender.ResError, which writes an EErrorCode with MyMarshaller after
                // selector 2001. This is the only case whose payload is a single value rather than
                // a list.
                case (ushort)RmiID.ResError:
                    {
	                    Common.EErrorCode result;
	                    // If Read throws, neither callback is reached.
	                    MyMarshaller.Read(msg, out result);	
	
	                    // The default callback sees the value first, and a throw from it stops
	                    // m_rmi_ from being called.
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResError(stub, result);

	                    // Only this callback's bool reaches the caller of ProcessMessage.
	                    bool res = m_rmi_.ResError(stub, result);
                        return res;
                    }
                #endregion //RMI ResError
    
                #region RMI ResDesignVersion
                // Pairs with Sender.ResDesignVersion, selector 2002, whose payload is one list of
                // design.tbl_modified_table rows.
                case (ushort)RmiID.ResDesignVersion:
                    {
	                    System.Collections.Generic.List<design.tbl_modified_table> tbl_modified_table_list;
	                    MyMarshaller.Read(msg, out tbl_modified_table_list);	
	
	                    // Both callbacks receive the same List instance, so changes the default
	                    // callback makes to it are visible to m_rmi_.
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesignVersion(stub, tbl_modified_table_list);

	                    bool res = m_rmi_.ResDesignVersion(stub, tbl_modified_table_list);
                        return res;
                    }
                #endregion //RMI ResDesignVersion
    
                #region RMI ResDesign_tbl_character
                // Pairs with Sender.ResDesign_tbl_character, which writes one
                // List<design.tbl_character> after selector 2003. The element type here must stay
                // identical for the read to line up with what was written.
                case (ushort)RmiID.ResDesign_tbl_character:
                    {
	                    System.Collections.Generic.List<design.tbl_character> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_character(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_character(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_character
    
                #region RMI ResDesign_tbl_common_value
                // Counterpart of selector 2004 on the sending side, with one
                // List<design.tbl_common_value> as payload.
                case (ushort)RmiID.ResDesign_tbl_common_value:
                    {
	                    System.Collections.Generic.List<design.tbl_common_value> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_common_value(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_common_value(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_common_value
    
                #region RMI ResDesign_tbl_error_message
                // Counterpart of selector 2005. The List<design.tbl_error_message> is read first,
                // then handed to the default callback and to m_rmi_ in that order.
                case (ushort)RmiID.ResDesign_tbl_error_message:
                    {
	                    System.Collections.Generic.List<design.tbl_error_message> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_error_message(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_error_message(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_error_message
    
                #region RMI ResDesign_tbl_reward_pack_group
                // Counterpart of selector 2006, with a List<design.tbl_reward_pack_group> payload.
                case (ushort)RmiID.ResDesign_tbl_reward_pack_group:
                    {
	                    System.Collections.Generic.List<design.tbl_reward_pack_group> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_reward_pack_group(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_reward_pack_group(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_reward_pack_group
    
                #region RMI ResDesign_tbl_text
                // Counterpart of selector 2007, with one List<design.tbl_text>.
                case (ushort)RmiID.ResDesign_tbl_text:
                    {
	                    System.Collections.Generic.List<design.tbl_text> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_text(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_text(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_text
    
                #region RMI ResDesign_tbl_text_type
                // Counterpart of selector 2008, with one List<design.tbl_text_type>.
                case (ushort)RmiID.ResDesign_tbl_text_type:
                    {
	                    System.Collections.Generic.List<design.tbl_text_type> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_text_type(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_text_type(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_text_type
    
                #region RMI ResDesign_tbl_grade
                // Counterpart of selector 2009, with one List<design.tbl_grade>. It is distinct
                // from the grade_point case further down, which reads a different element type.
                case (ushort)RmiID.ResDesign_tbl_grade:
                    {
	                    System.Collections.Generic.List<design.tbl_grade> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_grade(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_grade(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_grade
    
                #region RMI ResDesign_tbl_sound
                // Counterpart of selector 2010, with one List<design.tbl_sound>.
                case (ushort)RmiID.ResDesign_tbl_sound:
                    {
	                    System.Collections.Generic.List<design.tbl_sound> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_sound(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_sound(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_sound
    
                #region RMI ResDesign_tbl_card
                // Counterpart of selector 2011, with one List<design.tbl_card>. Only the local
                // name differs from neighbouring cases; the read and dispatch are the same.
                case (ushort)RmiID.ResDesign_tbl_card:
                    {
	                    System.Collections.Generic.List<design.tbl_card> tbl_card_list;
	                    MyMarshaller.Read(msg, out tbl_card_list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_card(stub, tbl_card_list);

	                    bool res = m_rmi_.ResDesign_tbl_card(stub, tbl_card_list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_card

                #region RMI ResDesign_tbl_card_buff
                // Counterpart of selector 2012, with a List<design.tbl_card_buff> payload.
                case (ushort)RmiID.ResDesign_tbl_card_buff:
                    {
	                    System.Collections.Generic.List<design.tbl_card_buff> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_card_buff(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_card_buff(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_card_buff

                #region RMI ResDesign_tbl_card_level
                // Counterpart of selector 2013, with a List<design.tbl_card_level> payload.
                case (ushort)RmiID.ResDesign_tbl_card_level:
                    {
	                    System.Collections.Generic.List<design.tbl_card_level> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_card_level(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_card_level(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_card_level

                #region RMI ResDesign_tbl_card_prefix
                // Counterpart of selector 2014, with a List<design.tbl_card_prefix> payload.
                case (ushort)RmiID.ResDesign_tbl_card_prefix:
                    {
	                    System.Collections.Generic.List<design.tbl_card_prefix> card_prefix_list;
	                    MyMarshaller.Read(msg, out card_prefix_list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_card_prefix(stub, card_prefix_list);

	                    bool res = m_rmi_.ResDesign_tbl_card_prefix(stub, card_prefix_list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_card_prefix
    
                #region RMI ResDesign_tbl_card_skill
                // Counterpart of selector 2015, with a List<design.tbl_card_skill> payload.
                case (ushort)RmiID.ResDesign_tbl_card_skill:
                    {
	                    System.Collections.Generic.List<design.tbl_card_skill> tbl_card_skill_list;
	                    MyMarshaller.Read(msg, out tbl_card_skill_list);
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_card_skill(stub, tbl_card_skill_list);
	
	                    bool res = m_rmi_.ResDesign_tbl_card_skill(stub, tbl_card_skill_list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_card_skill
    
                #region RMI ResDesign_tbl_card_skill_area
                // Counterpart of selector 2016, with a List<design.tbl_card_skill_area> payload.
                case (ushort)RmiID.ResDesign_tbl_card_skill_area:
                    {
	                    System.Collections.Generic.List<design.tbl_card_skill_area> tbl_card_skill_area_list;
	                    MyMarshaller.Read(msg, out tbl_card_skill_area_list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_card_skill_area(stub, tbl_card_skill_area_list);

	                    bool res = m_rmi_.ResDesign_tbl_card_skill_area(stub, tbl_card_skill_area_list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_card_skill_area
    
                #region RMI ResDesign_tbl_card_type
                // Counterpart of selector 2017, with a List<design.tbl_card_type> payload.
                case (ushort)RmiID.ResDesign_tbl_card_type:
                    {
	                    System.Collections.Generic.List<design.tbl_card_type> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_card_type(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_card_type(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_card_type

                #region RMI ResDesign_tbl_grade_point
                // Counterpart of selector 2018, the last of the sender's consecutive run starting
                // at 2001.
                case (ushort)RmiID.ResDesign_tbl_grade_point:
                    {
	                    System.Collections.Generic.List<design.tbl_grade_point> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_grade_point(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_grade_point(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_grade_point
                        
                #region RMI ResDesign_tbl_card_deck_buff
                // The sender uses selector 2026 for this payload, although the case sits between
                // the 2018 and 2019 cases here. Its position in the switch does not matter.
                case (ushort)RmiID.ResDesign_tbl_card_deck_buff:
                    {
	                    System.Collections.Generic.List<design.tbl_card_deck_buff> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_card_deck_buff(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_card_deck_buff(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_card_deck_buff
    
                #region RMI ResDesign_tbl_card_deck_buff_by_condition
                // Counterpart of selector 2027, with a
                // List<design.tbl_card_deck_buff_by_condition> payload.
                case (ushort)RmiID.ResDesign_tbl_card_deck_buff_by_condition:
                    {
	                    System.Collections.Generic.List<design.tbl_card_deck_buff_by_condition> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_card_deck_buff_by_condition(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_card_deck_buff_by_condition(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_card_deck_buff_by_condition

                #region RMI ResDesign_tbl_tcg_battle
                // Counterpart of selector 2019, with a List<design.tbl_tcg_battle> payload. Sender
                // numbering resumes here after the two deck-buff cases above.
                case (ushort)RmiID.ResDesign_tbl_tcg_battle:
                    {
	                    System.Collections.Generic.List<design.tbl_tcg_battle> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_tcg_battle(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_tcg_battle(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_tcg_battle
    
                #region RMI ResDesign_tbl_tcg_battle_deck
                // Counterpart of selector 2020, with a List<design.tbl_tcg_battle_deck> payload.
                case (ushort)RmiID.ResDesign_tbl_tcg_battle_deck:
                    {
	                    System.Collections.Generic.List<design.tbl_tcg_battle_deck> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_tcg_battle_deck(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_tcg_battle_deck(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_tcg_battle_deck
    
                #region RMI ResDesign_tbl_story
                // Counterpart of selector 2021, with a List<design.tbl_story> payload.
                case (ushort)RmiID.ResDesign_tbl_story:
                    {
	                    System.Collections.Generic.List<design.tbl_story> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_story(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_story(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_story
    
                #region RMI ResDesign_tbl_map
                // Counterpart of selector 2022, with a List<design.tbl_map> payload.
                case (ushort)RmiID.ResDesign_tbl_map:
                    {
	                    System.Collections.Generic.List<design.tbl_map> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_map(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_map(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_map
    
                #region RMI ResDesign_tbl_stage
                // Counterpart of selector 2023, with a List<design.tbl_stage> payload.
                case (ushort)RmiID.ResDesign_tbl_stage:
                    {
	                    System.Collections.Generic.List<design.tbl_stage> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_stage(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_stage(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_stage
    
                #region RMI ResDesign_tbl_dialog
                // Counterpart of selector 2024, with a List<design.tbl_dialog> payload.
                case (ushort)RmiID.ResDesign_tbl_dialog:
                    {
	                    System.Collections.Generic.List<design.tbl_dialog> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_dialog(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_dialog(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_dialog
    
                #region RMI ResDesign_tbl_card_grade_max_value
                // Counterpart of selector 2025, with a List<design.tbl_card_grade_max_value>
                // payload.
                case (ushort)RmiID.ResDesign_tbl_card_grade_max_value:
                    {
	                    System.Collections.Generic.List<design.tbl_card_grade_max_value> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_card_grade_max_value(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_card_grade_max_value(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_card_grade_max_value
    
				#region RMI ResDesign_tbl_attendance
                // Counterpart of selector 2028, the first sender number after the 2026 and 2027
                // deck-buff pair.
                case (ushort)RmiID.ResDesign_tbl_attendance:
                    {
	                    System.Collections.Generic.List<design.tbl_attendance> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_attendance(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_attendance(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_attendance
    
				#region RMI ResDesign_tbl_ranking_reward
                // Counterpart of selector 2029, the highest number the sender writes, one below
                // the 2030 upper bound.
                case (ushort)RmiID.ResDesign_tbl_ranking_reward:
                    {
	                    System.Collections.Generic.List<design.tbl_ranking_reward> list;
	                    MyMarshaller.Read(msg, out list);	
	
	                    if (m_rmi_default_callback_ != null)
		                    m_rmi_default_callback_.ResDesign_tbl_ranking_reward(stub, list);

	                    bool res = m_rmi_.ResDesign_tbl_ranking_reward(stub, list);
                        return res;
                    }
                #endregion //RMI ResDesign_tbl_ranking_reward

                // Any selector without a case returns false, leaving msg unread and neither
                // callback called.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Lower bound of the same 2000 to 2030 range Design_Res.Sender reports; that sender's
        /// selectors 2001 to 2029 lie inside it.
        /// </summary>
        public ushort GetFirstRmiID()
        {
            return 2000;
        }

        /// <summary>
        /// Upper bound; the sender's largest selector, 2029 from ResDesign_tbl_ranking_reward,
        /// stays below it.
        /// </summary>
        public ushort GetLastRmiID()
        {
            return 2030;
        }


    }
}
