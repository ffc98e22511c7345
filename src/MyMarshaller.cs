public partial class MyMarshaller : Api.Marshaller
{
    /// <summary>
    /// Calls only the base constructor and adds no state of its own. Every method in this part of
    /// the class is static and works only on the message and record passed to it.
    /// </summary>
    public MyMarshaller() : base() { }

    /// <summary>
    /// 계정
    /// </summary>
    public static void Write(global::Api.Message message, account.tbl_account msg_struct) 
    {
        // Writes the account fields one after another with no names or tags, so a field's position
        // in the message is its only identity. The account Read overload takes the same seventeen
        // fields back in this exact order. Inserting, removing or reordering a line here without
        // the same change there shifts every later field. Each call picks the Write overload that
        // matches the field's declared type when the code is compiled.
        Write(message, msg_struct.m_Index);
        Write(message, msg_struct.m_SerialNo);
        Write(message, msg_struct.m_Name);
        Write(message, msg_struct.m_LP);
        Write(message, msg_struct.m_CP);
        Write(message, msg_struct.m_FreeCP);
        Write(message, msg_struct.m_AP);
        Write(message, msg_struct.m_APMax);
        Write(message, msg_struct.m_APRemainTime);
        Write(message, msg_struct.m_APRecoveryTime);
        Write(message, msg_struct.m_LeaderDeckID);
        Write(message, msg_struct.m_Tutorial);
        Write(message, msg_struct.m_InviteCount);
        Write(message, msg_struct.m_IsDelete);
        Write(message, msg_struct.m_CreateTime);
        Write(message, msg_struct.m_LoginTime);
        Write(message, msg_struct.m_UpdateTime);
    }

    /// <summary>
    /// Mirrors the account Write step for step: it reads the same seventeen fields in the same
    /// order. A field added to only one of the two methods makes this side take the wrong value for
    /// every field after it.
    /// </summary>
    public static void Read(global::Api.Message message, out account.tbl_account msg_struct) 
    {
        // Starts from a freshly constructed record. The reads below then overwrite its fields one
        // at a time.
        msg_struct = new account.tbl_account();
        Read(message, out msg_struct.m_Index);
        Read(message, out msg_struct.m_SerialNo);
        Read(message, out msg_struct.m_Name);
        Read(message, out msg_struct.m_LP);
        Read(message, out msg_struct.m_CP);
        Read(message, out msg_struct.m_FreeCP);
        Read(message, out msg_struct.m_AP);
        Read(message, out msg_struct.m_APMax);
        Read(message, out msg_struct.m_APRemainTime);
        Read(message, out msg_struct.m_APRecoveryTime);
        Read(message, out msg_struct.m_LeaderDeckID);
        Read(message, out msg_struct.m_Tutorial);
        Read(message, out msg_struct.m_InviteCount);
        Read(message, out msg_struct.m_IsDelete);
        Read(message, out msg_struct.m_CreateTime);
        Read(message, out msg_struct.m_LoginTime);
        Read(message, out msg_struct.m_UpdateTime);
    }

    /// <summary>
    /// Builds a readable dump of one account. It starts with a header line naming the record, then
    /// adds one "label = value" line per field, in the same order Write uses. The labels are snake
    /// case and differ from the field names; m_Index, for example, is shown as id. Every line ends
    /// with " \r\n ", so each line after the header begins with a space. Example: an account whose
    /// m_Index is 7 starts "--- tbl_account --- \r\n id = 7 \r\n ".
    /// </summary>
    public static void AppendTextOut(out string textOut, account.tbl_account msg_struct) 
    {
        // Assigned first because textOut is an out parameter and must hold a value before += can
        // read it. The text is then built by repeated concatenation, and each step creates a new
        // string.
        textOut = string.Empty;
        textOut += "--- tbl_account --- \r\n ";
        textOut += "id = " + msg_struct.m_Index + " \r\n ";
        textOut += "serial_no = " + msg_struct.m_SerialNo + " \r\n ";
        // If m_Name holds null, string concatenation renders it as empty text rather than
        // throwing. The line then reads "name =" followed by two spaces.
        textOut += "name = " + msg_struct.m_Name + " \r\n ";
        textOut += "lp = " + msg_struct.m_LP + " \r\n ";
        textOut += "cp = " + msg_struct.m_CP + " \r\n ";
        textOut += "free_cp = " + msg_struct.m_FreeCP + " \r\n ";
        textOut += "ap = " + msg_struct.m_AP + " \r\n ";
        textOut += "ap_max = " + msg_struct.m_APMax + " \r\n ";
        textOut += "ap_remain_time = " + msg_struct.m_APRemainTime + " \r\n ";
        textOut += "ap_recovery_time = " + msg_struct.m_APRecoveryTime + " \r\n ";
        textOut += "leader_deck_id = " + msg_struct.m_LeaderDeckID + " \r\n ";
        textOut += "tutorial = " + msg_struct.m_Tutorial + " \r\n ";
        textOut += "invite_count = " + msg_struct.m_InviteCount + " \r\n ";
        textOut += "is_delete = " + msg_struct.m_IsDelete + " \r\n ";
        textOut += "create_time = " + msg_struct.m_CreateTime + " \r\n ";
        textOut += "login_time = " + msg_struct.m_LoginTime + " \r\n ";
        textOut += "update_time = " + msg_struct.m_UpdateTime + " \r\n ";
    }

    /// <summary>
    /// 계정 배열
    /// </summary>
	public static void Write(global::Api.Message message, System.Collections.Generic.List<account.tbl_account> array_struct) 
    {
        // Writes the element count ahead of the elements. The list Read takes this count first to
        // learn how many records follow, so it must stay the first thing written. A null list
        // throws when Count is read, before anything reaches the message.
        Write(message, array_struct.Count);

        // Each element goes through the single-account Write. A list of three accounts is
        // therefore the count 3 followed by three full seventeen-field records, back to back, with
        // no separator.
        for(int i=0; i<array_struct.Count; ++i)
            Write(message, array_struct[i]);
	}

    /// <summary>
    /// Reads a count, then reads that many account records and appends them in message order. It
    /// returns true on every path shown here.
    /// </summary>
    public static bool Read(global::Api.Message message, out System.Collections.Generic.List<account.tbl_account> array_struct) 
    {
        // A new list is assigned before the count is read, so after a normal return the out
        // parameter always refers to a list, even when the count is zero.
        array_struct = new System.Collections.Generic.List<account.tbl_account>();
        
        int _cnt = 0;
        // A count of zero, or any negative value, means the loop body never runs and the result is
        // empty. For a count of 2, the loop makes exactly two record reads.
        Read(message, out _cnt);

        for(int i=0; i<_cnt; ++i)
        {
            // Declared inside the loop, so each pass holds only the record that pass's Read
            // assigns before it is added.
            account.tbl_account _msg_struct;
            Read(message, out _msg_struct);
            array_struct.Add(_msg_struct);
        }
        
        return true; 
	}

    /// <summary>
    /// Joins the single-record dumps of every account in list order and adds no count, index or
    /// separator of its own. An empty list gives an empty string, and a null list throws on Count.
    /// </summary>
    public static void AppendTextOut(out string textOut, System.Collections.Generic.List<account.tbl_account> array_struct) 
    {
        textOut = string.Empty;

        for(int i=0; i<array_struct.Count; ++i)
        {
            string arrayCountText;
            AppendTextOut(out arrayCountText, array_struct[i]);
            textOut += arrayCountText;
        }
    }

    /// <summary>
    /// 계정 애플 구매
    /// </summary>
    public static void Write(global::Api.Message message, account.tbl_account_apple_payment msg_struct) 
    {
        // Apple payment records go out as eight positional fields. The matching Read must take
        // them in this same order, ending with cash and then the reward flag.
        Write(message, msg_struct.m_Index);
        Write(message, msg_struct.m_SerialNo);
        Write(message, msg_struct.m_OriginalTransactionID);
        Write(message, msg_struct.m_ProductID);
        Write(message, msg_struct.m_OrderTime);
        Write(message, msg_struct.m_VerifyTime);
        Write(message, msg_struct.m_Cash);
        Write(message, msg_struct.m_IsReward);
    }

    /// <summary>
    /// Reads the eight Apple payment fields into a new record in the order the Write above sends
    /// them.
    /// </summary>
    public static void Read(global::Api.Message message, out account.tbl_account_apple_payment msg_struct) 
    {
        msg_struct = new account.tbl_account_apple_payment();
        Read(message, out msg_struct.m_Index);
        Read(message, out msg_struct.m_SerialNo);
        Read(message, out msg_struct.m_OriginalTransactionID);
        Read(message, out msg_struct.m_ProductID);
        Read(message, out msg_struct.m_OrderTime);
        Read(message, out msg_struct.m_VerifyTime);
        Read(message, out msg_struct.m_Cash);
        Read(message, out msg_struct.m_IsReward);
    }

    /// <summary>
    /// Dumps one Apple payment as a header plus eight labelled lines. For example,
    /// m_OriginalTransactionID appears under the label original_transaction_id. The line endings
    /// follow the same " \r\n " pattern as the account dump.
    /// </summary>
    public static void AppendTextOut(out string textOut, account.tbl_account_apple_payment msg_struct) 
    {
        textOut = string.Empty;
        textOut += "--- tbl_account_apple_payment --- \r\n ";
        textOut += "id = " + msg_struct.m_Index + " \r\n ";
        textOut += "serial_no = " + msg_struct.m_SerialNo + " \r\n ";
        textOut += "original_transaction_id = " + msg_struct.m_OriginalTransactionID + " \r\n ";
        textOut += "product_id = " + msg_struct.m_ProductID + " \r\n ";
        textOut += "order_time = " + msg_struct.m_OrderTime + " \r\n ";
        textOut += "verify_time = " + msg_struct.m_VerifyTime + " \r\n ";
        textOut += "cash = " + msg_struct.m_Cash + " \r\n ";
        textOut += "is_reward = " + msg_struct.m_IsReward + " \r\n ";
    }

    /// <summary>
    /// 계정 애플 구매 배열
    /// </summary>
	public static void Write(global::Api.Message message, System.Collections.Generic.List<account.tbl_account_apple_payment> array_struct) 
    {
        // The count comes first so the list Read knows how many eight-field payment records to
        // read after it.
        Write(message, array_struct.Count);

        for(int i=0; i<array_struct.Count; ++i)
            Write(message, array_struct[i]);
	}

    /// <summary>
    /// Reads the count, then that many Apple payment records in order. A zero or negative count
    /// gives an empty list. The method returns true on every path shown.
    /// </summary>
    public static bool Read(global::Api.Message message, out System.Collections.Generic.List<account.tbl_account_apple_payment> array_struct) 
    {
        array_struct = new System.Collections.Generic.List<account.tbl_account_apple_payment>();
        
        int _cnt = 0;
        // Two records after this count are read by exactly two calls to the single-record Read.
        Read(message, out _cnt);

        for(int i=0; i<_cnt; ++i)
        {
            account.tbl_account_apple_payment _msg_struct;
            Read(message, out _msg_struct);
            array_struct.Add(_msg_struct);
        }
        
        return true; 
	}

    /// <summary>
    /// Joins the single-payment dumps in list order. An empty list yields an empty string.
    /// </summary>
    public static void AppendTextOut(out string textOut, System.Collections.Generic.List<account.tbl_account_apple_payment> array_struct) 
    {
        textOut = string.Empty;

        for(int i=0; i<array_struct.Count; ++i)
        {
            string arrayCountText;
            AppendTextOut(out arrayCountText, array_struct[i]);
            textOut += arrayCountText;
        }
    }

    /// <summary>
    /// 계정 구글 구매
    /// </summary>
    public static void Write(global::Api.Message message, account.tbl_account_google_payment msg_struct) 
    {
        // Google payment records carry ten fields. After the product id they have purchase state
        // and purchase token, which come before the two times, cash and the reward flag. So the
        // Google and Apple layouts differ in length and order even though both end with the same
        // four fields. The Read below must keep this order.
        Write(message, msg_struct.m_Index);
        Write(message, msg_struct.m_SerialNo);
        Write(message, msg_struct.m_OrderId);
        Write(message, msg_struct.m_ProductID);
        Write(message, msg_struct.m_PurchaseState);
        Write(message, msg_struct.m_PurchaseToken);
        Write(message, msg_struct.m_OrderTime);
        Write(message, msg_struct.m_VerifyTime);
        Write(message, msg_struct.m_Cash);
        Write(message, msg_struct.m_IsReward);
    }

    /// <summary>
    /// Reads the ten Google payment fields in the order the Write above sends them; a change to one
    /// side needs the same change on the other.
    /// </summary>
    public static void Read(global::Api.Message message, out account.tbl_account_google_payment msg_struct) 
    {
        msg_struct = new account.tbl_account_google_payment();
        Read(message, out msg_struct.m_Index);
        Read(message, out msg_struct.m_SerialNo);
        Read(message, out msg_struct.m_OrderId);
        Read(message, out msg_struct.m_ProductID);
        Read(message, out msg_struct.m_PurchaseState);
        Read(message, out msg_struct.m_PurchaseToken);
        Read(message, out msg_struct.m_OrderTime);
        Read(message, out msg_struct.m_VerifyTime);
        Read(message, out msg_struct.m_Cash);
        Read(message, out msg_struct.m_IsReward);
    }

    /// <summary>
    /// Dumps one Google payment as a header and ten labelled lines in Write order. A null token or
    /// order id prints as empty text after its label.
    /// </summary>
    public static void AppendTextOut(out string textOut, account.tbl_account_google_payment msg_struct) 
    {
        textOut = string.Empty;
        textOut += "--- tbl_account_google_payment --- \r\n ";
        textOut += "id = " + msg_struct.m_Index + " \r\n ";
        textOut += "serial_no = " + msg_struct.m_SerialNo + " \r\n ";
        textOut += "order_id = " + msg_struct.m_OrderId + " \r\n ";
        textOut += "product_id = " + msg_struct.m_ProductID + " \r\n ";
        textOut += "purchase_state = " + msg_struct.m_PurchaseState + " \r\n ";
        textOut += "purchase_token = " + msg_struct.m_PurchaseToken + " \r\n ";
        textOut += "order_time = " + msg_struct.m_OrderTime + " \r\n ";
        textOut += "verify_time = " + msg_struct.m_VerifyTime + " \r\n ";
        textOut += "cash = " + msg_struct.m_Cash + " \r\n ";
        textOut += "is_reward = " + msg_struct.m_IsReward + " \r\n ";
    }

    /// <summary>
    /// 계정 구글 구매 배열
    /// </summary>
	public static void Write(global::Api.Message message, System.Collections.Generic.List<account.tbl_account_google_payment> array_struct) 
    {
        // Writes the count before the ten-field records so the list Read can size its loop.
        Write(message, array_struct.Count);

        for(int i=0; i<array_struct.Count; ++i)
            Write(message, array_struct[i]);
	}

    /// <summary>
    /// Reads a count and then that many Google payment records, appending them in message order. A
    /// zero or negative count leaves the list empty, and the method returns true on every path
    /// shown.
    /// </summary>
    public static bool Read(global::Api.Message message, out System.Collections.Generic.List<account.tbl_account_google_payment> array_struct) 
    {
        array_struct = new System.Collections.Generic.List<account.tbl_account_google_payment>();
        
        int _cnt = 0;
        // The count read here controls the loop below; the loop makes no other check.
        Read(message, out _cnt);

        for(int i=0; i<_cnt; ++i)
        {
            account.tbl_account_google_payment _msg_struct;
            Read(message, out _msg_struct);
            array_struct.Add(_msg_struct);
        }
        
        return true; 
	}

    /// <summary>
    /// Joins each Google payment dump in list order with nothing between them.
    /// </summary>
    public static void AppendTextOut(out string textOut, System.Collections.Generic.List<account.tbl_account_google_payment> array_struct) 
    {
        textOut = string.Empty;

        for(int i=0; i<array_struct.Count; ++i)
        {
            string arrayCountText;
            AppendTextOut(out arrayCountText, array_struct[i]);
            textOut += arrayCountText;
        }
    }

    /// <summary>
    /// 근태
    /// </summary>
    public static void Write(global::Api.Message message, account.tbl_attendance msg_struct) 
    {
        // Attendance records are four positional fields: index, serial number, then the two day
        // flags in that order. Swapping the two flag lines here but not in Read would silently
        // exchange their values.
        Write(message, msg_struct.m_Index);
        Write(message, msg_struct.m_SerialNo);
        Write(message, msg_struct.is_day_1);
        Write(message, msg_struct.is_day_7);
    }

    /// <summary>
    /// Reads the four attendance fields in the same order they are written.
    /// </summary>
    public static void Read(global::Api.Message message, out account.tbl_attendance msg_struct) 
    {
        msg_struct = new account.tbl_attendance();
        Read(message, out msg_struct.m_Index);
        Read(message, out msg_struct.m_SerialNo);
        Read(message, out msg_struct.is_day_1);
        Read(message, out msg_struct.is_day_7);
    }

    /// <summary>
    /// Dumps one attendance record. The day flags are printed under labels that match their field
    /// names exactly.
    /// </summary>
    public static void AppendTextOut(out string textOut, account.tbl_attendance msg_struct) 
    {
        textOut = string.Empty;
        textOut += "--- tbl_attendance --- \r\n ";
        textOut += "id = " + msg_struct.m_Index + " \r\n ";
        textOut += "serial_no = " + msg_struct.m_SerialNo + " \r\n ";
        textOut += "is_day_1 = " + msg_struct.is_day_1 + " \r\n ";
        textOut += "is_day_7 = " + msg_struct.is_day_7 + " \r\n ";
    }

    /// <summary>
    /// 근태 배열
    /// </summary>
	public static void Write(global::Api.Message message, System.Collections.Generic.List<account.tbl_attendance> array_struct) 
    {
        // Writes the count, then each attendance record with the single-record Write.
        Write(message, array_struct.Count);

        for(int i=0; i<array_struct.Count; ++i)
            Write(message, array_struct[i]);
	}

    /// <summary>
    /// Reads a count and then that many four-field attendance records. The method returns true on
    /// every path shown.
    /// </summary>
    public static bool Read(global::Api.Message message, out System.Collections.Generic.List<account.tbl_attendance> array_struct) 
    {
        array_struct = new System.Collections.Generic.List<account.tbl_attendance>();
        
        int _cnt = 0;
        Read(message, out _cnt);

        for(int i=0; i<_cnt; ++i)
        {
            account.tbl_attendance _msg_struct;
            Read(message, out _msg_struct);
            array_struct.Add(_msg_struct);
        }
        
        return true; 
	}

    /// <summary>
    /// Joins each attendance dump in list order. An empty list gives an empty string.
    /// </summary>
    public static void AppendTextOut(out string textOut, System.Collections.Generic.List<account.tbl_attendance> array_struct) 
    {
        textOut = string.Empty;

        for(int i=0; i<array_struct.Count; ++i)
        {
            string arrayCountText;
            AppendTextOut(out arrayCountText, array_struct[i]);
            textOut += arrayCountText;
        }
    }

    /// <summary>
    /// 카드
    /// </summary>
    public static void Write(global::Api.Message message, account.tbl_card msg_struct) 
    {
        // Card records are ten positional fields, from index and serial number through the
        // bookmark flag. The card Read must take them in this order.
        Write(message, msg_struct.m_Index);
        Write(message, msg_struct.m_SerialNo);
        Write(message, msg_struct.card_id);
        Write(message, msg_struct.level);
        Write(message, msg_struct.cost);
        Write(message, msg_struct.hp);
        Write(message, msg_struct.value);
        Write(message, msg_struct.range);
        Write(message, msg_struct.card_deck_id);
        Write(message, msg_struct.is_book_mark);
    }

    /// <summary>
    /// Reads the ten card fields back in Write order into a new record.
    /// </summary>
    public static void Read(global::Api.Message message, out account.tbl_card msg_struct) 
    {
        msg_struct = new account.tbl_card();
        Read(message, out msg_struct.m_Index);
        Read(message, out msg_struct.m_SerialNo);
        Read(message, out msg_struct.card_id);
        Read(message, out msg_struct.level);
        Read(message, out msg_struct.cost);
        Read(message, out msg_struct.hp);
        Read(message, out msg_struct.value);
        Read(message, out msg_struct.range);
        Read(message, out msg_struct.card_deck_id);
        Read(message, out msg_struct.is_book_mark);
    }

    /// <summary>
    /// Dumps one card as a header and ten labelled lines. Its labels reuse the lower-case field
    /// names unchanged, unlike the m_-prefixed records.
    /// </summary>
    public static void AppendTextOut(out string textOut, account.tbl_card msg_struct) 
    {
        textOut = string.Empty;
        textOut += "--- tbl_card --- \r\n ";
        textOut += "id = " + msg_struct.m_Index + " \r\n ";
        textOut += "serial_no = " + msg_struct.m_SerialNo + " \r\n ";
        textOut += "card_id = " + msg_struct.card_id + " \r\n ";
        textOut += "level = " + msg_struct.level + " \r\n ";
        textOut += "cost = " + msg_struct.cost + " \r\n ";
        textOut += "hp = " + msg_struct.hp + " \r\n ";
        textOut += "value = " + msg_struct.value + " \r\n ";
        textOut += "range = " + msg_struct.range + " \r\n ";
        textOut += "card_deck_id = " + msg_struct.card_deck_id + " \r\n ";
        textOut += "is_book_mark = " + msg_struct.is_book_mark + " \r\n ";
    }

    /// <summary>
    /// 카드 배열
    /// </summary>
	public static void Write(global::Api.Message message, System.Collections.Generic.List<account.tbl_card> array_struct) 
    {
        // A list of two cards is written as the count 2 followed by two ten-field card records.
        Write(message, array_struct.Count);

        for(int i=0; i<array_struct.Count; ++i)
            Write(message, array_struct[i]);
	}

    /// <summary>
    /// Reads a count and then that many cards. A zero or negative count gives an empty list, and
    /// the method returns true on every path shown.
    /// </summary>
    public static bool Read(global::Api.Message message, out System.Collections.Generic.List<account.tbl_card> array_struct) 
    {
        array_struct = new System.Collections.Generic.List<account.tbl_card>();
        
        int _cnt = 0;
        Read(message, out _cnt);

        for(int i=0; i<_cnt; ++i)
        {
            account.tbl_card _msg_struct;
            Read(message, out _msg_struct);
            array_struct.Add(_msg_struct);
        }
        
        return true; 
	}

    /// <summary>
    /// Joins each card's dump in list order.
    /// </summary>
    public static void AppendTextOut(out string textOut, System.Collections.Generic.List<account.tbl_card> array_struct) 
    {
        textOut = string.Empty;

        for(int i=0; i<array_struct.Count; ++i)
        {
            string arrayCountText;
            AppendTextOut(out arrayCountText, array_struct[i]);
            textOut += arrayCountText;
        }
    }

    /// <summary>
    /// 카드덱
    /// </summary>
    public static void Write(global::Api.Message message, account.tbl_card_deck msg_struct) 
    {
        // The deck record sends seven fields: both update and delete times, then its card ids and buffs.
        Write(message, msg_struct.m_Index);
        // The last two members are passed to whichever Write overloads match their declared types,
        // so their inner layout is set by those overloads. The deck Read must use the matching
        // Read overloads in the same two final positions.
        Write(message, msg_struct.m_SerialNo);
        Write(message, msg_struct.m_CardDeckID);
        Write(message, msg_struct.m_UpdateTime);
        Write(message, msg_struct.m_DeleteTime);
        Write(message, msg_struct.card_inventory_ids);
        Write(message, msg_struct.buffs);
    }

    /// <summary>
    /// Reads the seven deck fields in the order the deck Write sends them, including the two nested
    /// members last.
    /// </summary>
    public static void Read(global::Api.Message message, out account.tbl_card_deck msg_struct) 
    {
        msg_struct = new account.tbl_card_deck();
        Read(message, out msg_struct.m_Index);
        Read(message, out msg_struct.m_SerialNo);
        Read(message, out msg_struct.m_CardDeckID);
        Read(message, out msg_struct.m_UpdateTime);
        Read(message, out msg_struct.m_DeleteTime);
        // Uses the Read overload chosen by card_inventory_ids' declared type. It must be the
        // counterpart of the overload the deck Write used for that member.
        Read(message, out msg_struct.card_inventory_ids);
        Read(message, out msg_struct.buffs);
    }

    /// <summary>
    /// Example: a deck with m_Index 2, m_SerialNo 10 and m_CardDeckID 4 gives the header, then "id
    /// = 2", "serial_no = 10" and "card_deck_id = 4", each followed by " \r\n ".
    /// </summary>
    public static void AppendTextOut(out string textOut, account.tbl_card_deck msg_struct) 
    {
        textOut = string.Empty;
        textOut += "--- tbl_card_deck --- \r\n ";
        textOut += "id = " + msg_struct.m_Index + " \r\n ";
        textOut += "serial_no = " + msg_struct.m_SerialNo + " \r\n ";
        textOut += "card_deck_id = " + msg_struct.m_CardDeckID + " \r\n ";
    }

    /// <summary>
    /// 카드덱 배열
    /// </summary>
	public static void Write(global::Api.Message message, System.Collections.Generic.List<account.tbl_card_deck> array_struct) 
    {
        // Writes the deck count, then each deck in full, including its nested members.
        Write(message, array_struct.Count);

        for(int i=0; i<array_struct.Count; ++i)
            Write(message, array_struct[i]);
	}

    /// <summary>
    /// Reads a count, then that many decks, each with its nested members. The method returns true
    /// on every path shown.
    /// </summary>
    public static bool Read(global::Api.Message message, out System.Collections.Generic.List<account.tbl_card_deck> array_struct) 
    {
        array_struct = new System.Collections.Generic.List<account.tbl_card_deck>();
        
        int _cnt = 0;
        Read(message, out _cnt);

        for(int i=0; i<_cnt; ++i)
        {
            account.tbl_card_deck _msg_struct;
            Read(message, out _msg_struct);
            array_struct.Add(_msg_struct);
        }
        
        return true; 
	}

    /// <summary>
    /// Joins the deck dumps in list order. An empty list yields an empty string.
    /// </summary>
    public static void AppendTextOut(out string textOut, System.Collections.Generic.List<account.tbl_card_deck> array_struct) 
    {
        textOut = string.Empty;

        for(int i=0; i<array_struct.Count; ++i)
        {
            string arrayCountText;
            AppendTextOut(out arrayCountText, array_struct[i]);
            textOut += arrayCountText;
        }
    }

    /// <summary>
    /// 카드덱버프
    /// </summary>
    public static void Write(global::Api.Message message, account.tbl_card_deck_buff msg_struct) 
    {
        // Buff records have three positional fields: index, serial number and buff id. Read takes
        // them in this order.
        Write(message, msg_struct.m_Index);
        Write(message, msg_struct.m_SerialNo);
        Write(message, msg_struct.card_deck_buff_id);
    }

    /// <summary>
    /// Reads the three buff fields back in Write order.
    /// </summary>
    public static void Read(global::Api.Message message, out account.tbl_card_deck_buff msg_struct) 
    {
        msg_struct = new account.tbl_card_deck_buff();
        Read(message, out msg_struct.m_Index);
        Read(message, out msg_struct.m_SerialNo);
        Read(message, out msg_struct.card_deck_buff_id);
    }

    /// <summary>
    /// Dumps one buff as a header and three labelled lines.
    /// </summary>
    public static void AppendTextOut(out string textOut, account.tbl_card_deck_buff msg_struct) 
    {
        textOut = string.Empty;
        textOut += "--- tbl_card_deck_buff --- \r\n ";
        textOut += "id = " + msg_struct.m_Index + " \r\n ";
        textOut += "serial_no = " + msg_struct.m_SerialNo + " \r\n ";
        textOut += "card_deck_buff_id = " + msg_struct.card_deck_buff_id + " \r\n ";
    }

    /// <summary>
    /// 카드덱버프 배열
    /// </summary>
	public static void Write(global::Api.Message message, System.Collections.Generic.List<account.tbl_card_deck_buff> array_struct) 
    {
        // Writes the count first, then each three-field buff record.
        Write(message, array_struct.Count);

        for(int i=0; i<array_struct.Count; ++i)
            Write(message, array_struct[i]);
	}

    /// <summary>
    /// Reads a count and then that many buff records. A zero or negative count gives an empty list,
    /// and the method returns true on every path shown.
    /// </summary>
    public static bool Read(global::Api.Message message, out System.Collections.Generic.List<account.tbl_card_deck_buff> array_struct) 
    {
        array_struct = new System.Collections.Generic.List<account.tbl_card_deck_buff>();
        
        int _cnt = 0;
        Read(message, out _cnt);

        for(int i=0; i<_cnt; ++i)
        {
            account.tbl_card_deck_buff _msg_struct;
            Read(message, out _msg_struct);
            array_struct.Add(_msg_struct);
        }
        
        return true; 
	}

    /// <summary>
    /// Joins each buff dump in list order.
    /// </summary>
    public static void AppendTextOut(out string textOut, System.Collections.Generic.List<account.tbl_card_deck_buff> array_struct) 
    {
        textOut = string.Empty;

        for(int i=0; i<array_struct.Count; ++i)
        {
            string arrayCountText;
            AppendTextOut(out arrayCountText, array_struct[i]);
            textOut += arrayCountText;
        }
    }

    /// <summary>
    /// 카드덱버프갯수
    /// </summary>
    public static void Write(global::Api.Message message, account.tbl_card_deck_buff_count msg_struct) 
    {
        // Buff count records carry three fields: index, serial number and m_Count, in that order.
        Write(message, msg_struct.m_Index);
        Write(message, msg_struct.m_SerialNo);
        Write(message, msg_struct.m_Count);
    }

    /// <summary>
    /// Reads the three fields in the order the Write above uses.
    /// </summary>
    public static void Read(global::Api.Message message, out account.tbl_card_deck_buff_count msg_struct) 
    {
        msg_struct = new account.tbl_card_deck_buff_count();
        Read(message, out msg_struct.m_Index);
        Read(message, out msg_struct.m_SerialNo);
        Read(message, out msg_struct.m_Count);
    }

    /// <summary>
    /// m_Count is printed under the label count.
    /// </summary>
    public static void AppendTextOut(out string textOut, account.tbl_card_deck_buff_count msg_struct) 
    {
        textOut = string.Empty;
        textOut += "--- tbl_card_deck_buff_count --- \r\n ";
        textOut += "id = " + msg_struct.m_Index + " \r\n ";
        textOut += "serial_no = " + msg_struct.m_SerialNo + " \r\n ";
        textOut += "count = " + msg_struct.m_Count + " \r\n ";
    }

    /// <summary>
    /// 카드덱버프갯수 배열
    /// </summary>
	public static void Write(global::Api.Message message, System.Collections.Generic.List<account.tbl_card_deck_buff_count> array_struct) 
    {
        // Writes the record count, then each three-field record.
        Write(message, array_struct.Count);

        for(int i=0; i<array_struct.Count; ++i)
            Write(message, array_struct[i]);
	}

    /// <summary>
    /// Reads a count and then that many records, appending them in message order. The method
    /// returns true on every path shown.
    /// </summary>
    public static bool Read(global::Api.Message message, out System.Collections.Generic.List<account.tbl_card_deck_buff_count> array_struct) 
    {
        array_struct = new System.Collections.Generic.List<account.tbl_card_deck_buff_count>();
        
        int _cnt = 0;
        Read(message, out _cnt);

        for(int i=0; i<_cnt; ++i)
        {
            account.tbl_card_deck_buff_count _msg_struct;
            Read(message, out _msg_struct);
            array_struct.Add(_msg_struct);
        }
        
        return true; 
	}

    /// <summary>
    /// Joins each record's dump in list order.
    /// </summary>
    public static void AppendTextOut(out string textOut, System.Collections.Generic.List<account.tbl_card_deck_buff_count> array_struct) 
    {
        textOut = string.Empty;

        for(int i=0; i<array_struct.Count; ++i)
        {
            string arrayCountText;
            AppendTextOut(out arrayCountText, array_struct[i]);
            textOut += arrayCountText;
        }
    }

    /// <summary>
    /// Writes a friend record as seven positional fields. The invited-friend record below writes
    /// the same seven in the same order and adds one more at the end, so both layouts share this
    /// prefix.
    /// </summary>
    public static void Write(global::Api.Message message, account.tbl_friend msg_struct) 
    {
        Write(message, msg_struct.m_Index);
        Write(message, msg_struct.m_SerialNo);
        Write(message, msg_struct.m_FriendShardID);
        Write(message, msg_struct.m_FriendAccountSerialNo);
        Write(message, msg_struct.m_FriendAccountName);
        Write(message, msg_struct.m_FriendFacebookID);
        Write(message, msg_struct.m_CreateTime);
    }

    /// <summary>
    /// Reads the seven friend fields in Write order into a new record.
    /// </summary>
    public static void Read(global::Api.Message message, out account.tbl_friend msg_struct) 
    {
        msg_struct = new account.tbl_friend();
        Read(message, out msg_struct.m_Index);
        Read(message, out msg_struct.m_SerialNo);
        Read(message, out msg_struct.m_FriendShardID);
        Read(message, out msg_struct.m_FriendAccountSerialNo);
        Read(message, out msg_struct.m_FriendAccountName);
        Read(message, out msg_struct.m_FriendFacebookID);
        Read(message, out msg_struct.m_CreateTime);
    }

    /// <summary>
    /// Dumps one friend. A null name or social id prints as empty text after its label.
    /// </summary>
    public static void AppendTextOut(out string textOut, account.tbl_friend msg_struct) 
    {
        textOut = string.Empty;
        textOut += "--- tbl_friend --- \r\n ";
        textOut += "id = " + msg_struct.m_Index + " \r\n ";
        textOut += "serial_no = " + msg_struct.m_SerialNo + " \r\n ";
        textOut += "friend_shard_id = " + msg_struct.m_FriendShardID + " \r\n ";
        textOut += "friend_account_serial_no = " + msg_struct.m_FriendAccountSerialNo + " \r\n ";
        textOut += "friend_account_name = " + msg_struct.m_FriendAccountName + " \r\n ";
        textOut += "friend_facebook_id = " + msg_struct.m_FriendFacebookID + " \r\n ";
        textOut += "create_time = " + msg_struct.m_CreateTime + " \r\n ";
    }

    /// <summary>
    /// 배열
    /// </summary>
	public static void Write(global::Api.Message message, System.Collections.Generic.List<account.tbl_friend> array_struct) 
    {
        // Writes the count first, then each seven-field friend record.
        Write(message, array_struct.Count);

        for(int i=0; i<array_struct.Count; ++i)
            Write(message, array_struct[i]);
	}

    /// <summary>
    /// Reads a count and then that many friend records. A zero or negative count leaves the list
    /// empty, and the method returns true on every path shown.
    /// </summary>
    public static bool Read(global::Api.Message message, out System.Collections.Generic.List<account.tbl_friend> array_struct) 
    {
        array_struct = new System.Collections.Generic.List<account.tbl_friend>();
        
        int _cnt = 0;
        Read(message, out _cnt);

        for(int i=0; i<_cnt; ++i)
        {
            account.tbl_friend _msg_struct;
            Read(message, out _msg_struct);
            array_struct.Add(_msg_struct);
        }
        
        return true; 
	}

    /// <summary>
    /// Joins each friend dump in list order with no separator.
    /// </summary>
    public static void AppendTextOut(out string textOut, System.Collections.Generic.List<account.tbl_friend> array_struct) 
    {
        textOut = string.Empty;

        for(int i=0; i<array_struct.Count; ++i)
        {
            string arrayCountText;
            AppendTextOut(out arrayCountText, array_struct[i]);
            textOut += arrayCountText;
        }
    }

    /// <summary>
    /// Writes the seven friend fields in the same order as the plain friend record, then
    /// m_IsRequest as the eighth. Read must take that flag last.
    /// </summary>
    public static void Write(global::Api.Message message, account.tbl_friend_invited msg_struct) 
    {
        Write(message, msg_struct.m_Index);
        Write(message, msg_struct.m_SerialNo);
        Write(message, msg_struct.m_FriendShardID);
        Write(message, msg_struct.m_FriendAccountSerialNo);
        Write(message, msg_struct.m_FriendAccountName);
        Write(message, msg_struct.m_FriendFacebookID);
        Write(message, msg_struct.m_CreateTime);
        Write(message, msg_struct.m_IsRequest);
    }

    /// <summary>
    /// Reads the eight invited-friend fields in Write order, with m_IsRequest last.
    /// </summary>
    public static void Read(global::Api.Message message, out account.tbl_friend_invited msg_struct) 
    {
        msg_struct = new account.tbl_friend_invited();
        Read(message, out msg_struct.m_Index);
        Read(message, out msg_struct.m_SerialNo);
        Read(message, out msg_struct.m_FriendShardID);
        Read(message, out msg_struct.m_FriendAccountSerialNo);
        Read(message, out msg_struct.m_FriendAccountName);
        Read(message, out msg_struct.m_FriendFacebookID);
        Read(message, out msg_struct.m_CreateTime);
        Read(message, out msg_struct.m_IsRequest);
    }

    /// <summary>
    /// Dumps one invited friend. The output matches the friend dump plus a final is_request line,
    /// and the header names tbl_friend_invited.
    /// </summary>
    public static void AppendTextOut(out string textOut, account.tbl_friend_invited msg_struct) 
    {
        textOut = string.Empty;
        textOut += "--- tbl_friend_invited --- \r\n ";
        textOut += "id = " + msg_struct.m_Index + " \r\n ";
        textOut += "serial_no = " + msg_struct.m_SerialNo + " \r\n ";
        textOut += "friend_shard_id = " + msg_struct.m_FriendShardID + " \r\n ";
        textOut += "friend_account_serial_no = " + msg_struct.m_FriendAccountSerialNo + " \r\n ";
        textOut += "friend_account_name = " + msg_struct.m_FriendAccountName + " \r\n ";
        textOut += "friend_facebook_id = " + msg_struct.m_FriendFacebookID + " \r\n ";
        textOut += "create_time = " + msg_struct.m_CreateTime + " \r\n ";
        textOut += "is_request = " + msg_struct.m_IsRequest + " \r\n ";
    }

    /// <summary>
    /// 배열
    /// </summary>
	public static void Write(global::Api.Message message, System.Collections.Generic.List<account.tbl_friend_invited> array_struct) 
    {
        // Writes the count, then each eight-field invited-friend record.
        Write(message, array_struct.Count);

        for(int i=0; i<array_struct.Count; ++i)
            Write(message, array_struct[i]);
	}

    /// <summary>
    /// Reads a count and then that many invited-friend records. The method returns true on every
    /// path shown.
    /// </summary>
    public static bool Read(global::Api.Message message, out System.Collections.Generic.List<account.tbl_friend_invited> array_struct) 
    {
        array_struct = new System.Collections.Generic.List<account.tbl_friend_invited>();
        
        int _cnt = 0;
        Read(message, out _cnt);

        for(int i=0; i<_cnt; ++i)
        {
            account.tbl_friend_invited _msg_struct;
            Read(message, out _msg_struct);
            array_struct.Add(_msg_struct);
        }
        
        return true; 
	}

    /// <summary>
    /// Joins each invited-friend dump in list order. An empty list yields an empty string, and a
    /// null list throws on Count.
    /// </summary>
    public static void AppendTextOut(out string textOut, System.Collections.Generic.List<account.tbl_friend_invited> array_struct) 
    {
        textOut = string.Empty;

        for(int i=0; i<array_struct.Count; ++i)
        {
            string arrayCountText;
            AppendTextOut(out arrayCountText, array_struct[i]);
            textOut += arrayCountText;
        }
    }

}
