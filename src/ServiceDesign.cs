/*
 * Wires the design-data RMI service onto a ClientWeb. The constructor attaches a request sender
 * for outgoing calls and this object as the receiver for responses, and both design and Proxy
 * expose that sender. Each table response is forwarded unchanged to SendPacket.ExecuteCallback.
 * The version list goes under the key ResDesignVersion, and every table goes under the shared key
 * ResGetDesignTable, so a handler registered under that key receives lists of many different
 * element types. Errors open a network error popup whose buttons either quit or resend.
 */
using Api;
using design;
using System.Collections.Generic;
using UnityEngine;

public class ServiceDesign : Design_Res.Receiver, Design_Res.RmiInterface
{
	ClientWeb client;
	Design_Req.Sender m_design;

	public Design_Req.RmiInterface design
	{
		get
		{
			return m_design;
		}
	}

	/// <summary>
	/// Returns the same sender as design, so the two properties are interchangeable.
	/// </summary>
	public Design_Req.RmiInterface Proxy { get { return m_design; } }

	public ServiceDesign(ClientWeb c)
	{
		m_design = new Design_Req.Sender();
		client = c;
		client.AttachSend(m_design);
		client.AttachRecv(this);
		SetRmiCall(this);
	}

	/// <summary>
	/// Both alive states are accepted and ignored, and any other value falls through the switch
	/// without effect.
	/// </summary>
	public void OnAliveEvent(ClientWeb.AliveType type)
	{
		switch (type)
		{
		case ClientWeb.AliveType.ENABLE_ALIVE_PACKET:
		{
		}
		break;
		case ClientWeb.AliveType.DISABLE_ALIVE_PACKET:
		{
		}
		break;
		}
	}		

	public bool ResError(IRmiContext rmiContext, Common.EErrorCode errorCode)
	{
		// The RPC name from the context identifies which call failed in the log.
		Util.LogError("ResError:"  + errorCode + "(" + rmiContext.rpcName + ")");
		// The first action quits the application. The second closes the popup and calls ReSend on
		// SendPacket's services.
		DontDestroy<PopupManager>.instance.OpenPopupNetworkError((int)errorCode, "Popup_00007", "Popup_00008",
			() => { Application.Quit(); },
			() => { DontDestroy<PopupManager>.instance.ClosePopup(); DontDestroy<SendPacket>.instance.services.ReSend(); },
			"Popup_00009", "Popup_00010");
		// Only this handler returns false. Every table and version handler below returns true.
		return false;
	}

	public bool ResDesignVersion(IRmiContext i, List<design.tbl_modified_table> list)
	{
		// The version list uses its own callback key, separate from the key shared by all tables.
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResDesignVersion", list);
		return true;
	}

	public bool ResDesign_tbl_character(IRmiContext i, List<design.tbl_character> list)
	{
		// Like every table handler below, this passes the list straight through without inspecting
		// it or checking it for null.
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_common_value(IRmiContext i, List<design.tbl_common_value> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_error_message(IRmiContext i, List<design.tbl_error_message> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_reward_pack_group(IRmiContext i, List<design.tbl_reward_pack_group> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_text(IRmiContext i, List<design.tbl_text> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_text_type(IRmiContext i, List<design.tbl_text_type> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_grade(IRmiContext i, List<design.tbl_grade> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_sound(IRmiContext i, List<design.tbl_sound> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_card(IRmiContext i, List<design.tbl_card> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_card_buff(IRmiContext i, List<design.tbl_card_buff> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_card_level(IRmiContext i, List<design.tbl_card_level> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_card_prefix(IRmiContext i, List<design.tbl_card_prefix> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_card_skill(IRmiContext i, List<design.tbl_card_skill> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_card_skill_area(IRmiContext i, List<design.tbl_card_skill_area> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_card_type(IRmiContext i, List<design.tbl_card_type> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_grade_point(IRmiContext i, List<design.tbl_grade_point> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_tcg_battle(IRmiContext i, List<design.tbl_tcg_battle> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_tcg_battle_deck(IRmiContext i, List<design.tbl_tcg_battle_deck> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_story(IRmiContext i, List<design.tbl_story> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_map(IRmiContext i, List<design.tbl_map> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_stage(IRmiContext i, List<design.tbl_stage> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_dialog(IRmiContext i, List<design.tbl_dialog> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_card_grade_max_value(IRmiContext i, List<design.tbl_card_grade_max_value> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_card_deck_buff(IRmiContext i, List<design.tbl_card_deck_buff> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_card_deck_buff_by_condition(IRmiContext i, List<design.tbl_card_deck_buff_by_condition> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	public bool ResDesign_tbl_attendance(IRmiContext i, List<design.tbl_attendance> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}

	/// <summary>
	/// A new table response follows the same pattern: a ResDesign_ method that forwards its list
	/// under ResGetDesignTable and returns true.
	/// </summary>
	public bool ResDesign_tbl_ranking_reward(IRmiContext i, List<design.tbl_ranking_reward> list)
	{
		DontDestroy<SendPacket>.instance.ExecuteCallback("ResGetDesignTable", list);
		return true;
	}
}
