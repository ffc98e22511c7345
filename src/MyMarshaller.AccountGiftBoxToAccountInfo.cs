/*
 * Serializes twelve record types (eleven from the account namespace and one from accountinfo) into
 * an Api.Message and back, and renders them as readable text. Each type gets the same six static
 * methods: a Write that emits its fields one after another through the base Api.Marshaller
 * primitives, and a Read that creates a fresh record and fills the fields in that same order. An
 * AppendTextOut builds a labeled dump, and list versions of all three complete the set. The list
 * forms put an Int32 count first and pass each element to the single-record overload, so the
 * record format nests inside the list format. No state is kept between calls; the only coupling is
 * the field order that each Write and its Read must share.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MyMarshaller : Api.Marshaller
{
    /// <summary>
    /// Emits the nine gift box fields with no names, tags or length markers between them, so the
    /// message layout depends only on this order and on the static type of each field, which picks
    /// the base Write overload.
    /// </summary>
    public static void Write(Api.Message msg, account.tbl_gift_box value)
    {
        // Every account record here leads with id and then serial_no, and each matching Read takes
        // them in the same two positions.
        Api.Marshaller.Write(msg, value.id);
        Api.Marshaller.Write(msg, value.serial_no);
        Api.Marshaller.Write(msg, value.where);
        Api.Marshaller.Write(msg, value.target_id);
        Api.Marshaller.Write(msg, value.object_type);
        Api.Marshaller.Write(msg, value.object_id);
        Api.Marshaller.Write(msg, value.count);
        Api.Marshaller.Write(msg, value.create_time);
        Api.Marshaller.Write(msg, value.expire_time);
    }

    /// <summary>
    /// Mirrors Write field for field: the nine reads run in exactly the Write order. Adding,
    /// removing or reordering a field in one method but not the other shifts every later value onto
    /// the wrong member.
    /// </summary>
    public static void Read(Api.Message msg, out account.tbl_gift_box value)
    {
        // The record is created before any read, and each field is then passed straight to a base
        // Read as an out argument.
        value = new account.tbl_gift_box();
        Api.Marshaller.Read(msg, out value.id);
        Api.Marshaller.Read(msg, out value.serial_no);
        Api.Marshaller.Read(msg, out value.where);
        Api.Marshaller.Read(msg, out value.target_id);
        Api.Marshaller.Read(msg, out value.object_type);
        Api.Marshaller.Read(msg, out value.object_id);
        Api.Marshaller.Read(msg, out value.count);
        Api.Marshaller.Read(msg, out value.create_time);
        Api.Marshaller.Read(msg, out value.expire_time);
    }

    /// <summary>
    /// Builds a header naming the table, then one "name = value" line per field, in the Write
    /// order. Every piece ends with " \r\n ", so each line after the first starts with a space; for
    /// id 3 the first two lines are "--- tbl_gift_box --- \r\n id = 3 \r\n ".
    /// </summary>
    public static void AppendTextOut(out string res, account.tbl_gift_box value)
    {
        // Starting from an empty string gives the += chain a base. Each += makes a new string, so
        // building the dump costs one allocation per line.
        res = string.Empty;
        res += "--- tbl_gift_box --- \r\n ";
        // Non-string values are turned into text by string concatenation, which calls their
        // ToString. A null value adds nothing rather than throwing, leaving "name =  " on that
        // line.
        res += "id = " + value.id + " \r\n ";
        res += "serial_no = " + value.serial_no + " \r\n ";
        res += "where = " + value.where + " \r\n ";
        res += "target_id = " + value.target_id + " \r\n ";
        res += "object_type = " + value.object_type + " \r\n ";
        res += "object_id = " + value.object_id + " \r\n ";
        res += "count = " + value.count + " \r\n ";
        res += "create_time = " + value.create_time + " \r\n ";
        res += "expire_time = " + value.expire_time + " \r\n ";
    }

    /// <summary>
    /// Writes the element count and then each element through the single-record Write, in list
    /// order. An empty list produces only the count 0. A null list throws NullReferenceException at
    /// list.Count before anything is written.
    /// </summary>
    public static void Write(Api.Message msg, List<account.tbl_gift_box> list)
    {
        // list.Count is an int, the same width as the Int32 that the list Read takes back first.
        Api.Marshaller.Write(msg, list.Count);
        for(int i=0; i<list.Count; i++)
        {
            Write(msg, list[i]);
        }
    }
    
    /// <summary>
    /// Reads the Int32 count, then that many records, each decoded by the single-record Read above.
    /// The list is created before the count is read, so the out parameter always holds a list. That
    /// list is empty when the count is 0 or negative, because the loop body never runs for those
    /// values.
    /// </summary>
    public static bool Read(Api.Message msg, out List<account.tbl_gift_box> list)
    {
        list = new List<account.tbl_gift_box>();
        Int32 _count = 0;
        // The 0 start value does not affect the result, because an out argument must be assigned
        // by the method it is passed to.
        Api.Marshaller.Read(msg, out _count);
        // Each pass consumes one whole record of nine fields, so a count of 2 reads 18 field
        // values after the count.
        for(int i=0; i<_count; i++)
        {
            account.tbl_gift_box item;
            Read(msg, out item);
            list.Add(item);
        }
        // The result is true on every path, including a zero count, so it says nothing about what
        // was read.
        return true;
    }

    /// <summary>
    /// Joins the per-record dumps back to back with no separator; each record's own header line
    /// marks where it begins. An empty list yields an empty string, with no header at all.
    /// </summary>
    public static void AppendTextOut(out string res, List<account.tbl_gift_box> list)
    {
        res = string.Empty;
        for(int i=0; i<list.Count; i++)
        {
            string item;
            AppendTextOut(out item, list[i]);
            res += item;
        }
    }
 
    /// <summary>
    /// Uses the same scheme as the gift box record with only four fields. The Read below takes
    /// exactly these four in this order, so a list of 3 such records occupies the count plus 12
    /// field values.
    /// </summary>
    public static void Write(Api.Message msg, account.tbl_give_total_gift_box value)
    {
        Api.Marshaller.Write(msg, value.id);
        Api.Marshaller.Write(msg, value.serial_no);
        Api.Marshaller.Write(msg, value.give_total_id);
        Api.Marshaller.Write(msg, value.end_time);
    }

    /// <summary>
    /// Allocates a new record and fills its four fields through out arguments, in the Write order.
    /// </summary>
    public static void Read(Api.Message msg, out account.tbl_give_total_gift_box value)
    {
        value = new account.tbl_give_total_gift_box();
        Api.Marshaller.Read(msg, out value.id);
        Api.Marshaller.Read(msg, out value.serial_no);
        Api.Marshaller.Read(msg, out value.give_total_id);
        Api.Marshaller.Read(msg, out value.end_time);
    }

    /// <summary>
    /// The header carries the table name, so dumps concatenated by the list overload can still be
    /// told apart by type.
    /// </summary>
    public static void AppendTextOut(out string res, account.tbl_give_total_gift_box value)
    {
        res = string.Empty;
        res += "--- tbl_give_total_gift_box --- \r\n ";
        res += "id = " + value.id + " \r\n ";
        res += "serial_no = " + value.serial_no + " \r\n ";
        res += "give_total_id = " + value.give_total_id + " \r\n ";
        res += "end_time = " + value.end_time + " \r\n ";
    }

    /// <summary>
    /// Writes the count prefix and then each record. An empty list still writes the count, so the
    /// reader always finds it.
    /// </summary>
    public static void Write(Api.Message msg, List<account.tbl_give_total_gift_box> list)
    {
        Api.Marshaller.Write(msg, list.Count);
        for(int i=0; i<list.Count; i++)
        {
            Write(msg, list[i]);
        }
    }
    
    /// <summary>
    /// Uses the same count-then-records decoding as the other lists. With a count of 0 the list
    /// comes back empty, and nothing after the count is consumed.
    /// </summary>
    public static bool Read(Api.Message msg, out List<account.tbl_give_total_gift_box> list)
    {
        list = new List<account.tbl_give_total_gift_box>();
        Int32 _count = 0;
        Api.Marshaller.Read(msg, out _count);
        for(int i=0; i<_count; i++)
        {
            account.tbl_give_total_gift_box item;
            Read(msg, out item);
            list.Add(item);
        }
        return true;
    }

    /// <summary>
    /// Concatenates each record's dump in list order; the result is empty when the list has no
    /// elements.
    /// </summary>
    public static void AppendTextOut(out string res, List<account.tbl_give_total_gift_box> list)
    {
        res = string.Empty;
        for(int i=0; i<list.Count; i++)
        {
            string item;
            AppendTextOut(out item, list[i]);
            res += item;
        }
    }
 
    /// <summary>
    /// Writes four fields: map_id and clear_count follow the two leading fields, and the Read below
    /// must take them in the same positions.
    /// </summary>
    public static void Write(Api.Message msg, account.tbl_map value)
    {
        Api.Marshaller.Write(msg, value.id);
        Api.Marshaller.Write(msg, value.serial_no);
        Api.Marshaller.Write(msg, value.map_id);
        Api.Marshaller.Write(msg, value.clear_count);
    }

    /// <summary>
    /// Reads back the four map fields in the Write order into a freshly created record.
    /// </summary>
    public static void Read(Api.Message msg, out account.tbl_map value)
    {
        value = new account.tbl_map();
        Api.Marshaller.Read(msg, out value.id);
        Api.Marshaller.Read(msg, out value.serial_no);
        Api.Marshaller.Read(msg, out value.map_id);
        Api.Marshaller.Read(msg, out value.clear_count);
    }

    /// <summary>
    /// For a record with map_id 7 and clear_count 2 (as integers), the dump ends with "map_id = 7
    /// \r\n clear_count = 2 \r\n ".
    /// </summary>
    public static void AppendTextOut(out string res, account.tbl_map value)
    {
        res = string.Empty;
        res += "--- tbl_map --- \r\n ";
        res += "id = " + value.id + " \r\n ";
        res += "serial_no = " + value.serial_no + " \r\n ";
        res += "map_id = " + value.map_id + " \r\n ";
        res += "clear_count = " + value.clear_count + " \r\n ";
    }

    /// <summary>
    /// Writes the count and then each record, four fields apiece; 5 maps therefore put 20 field
    /// values after the count.
    /// </summary>
    public static void Write(Api.Message msg, List<account.tbl_map> list)
    {
        Api.Marshaller.Write(msg, list.Count);
        for(int i=0; i<list.Count; i++)
        {
            Write(msg, list[i]);
        }
    }
    
    /// <summary>
    /// Decodes the count and then that many four-field map records. The method returns true
    /// whatever count was read.
    /// </summary>
    public static bool Read(Api.Message msg, out List<account.tbl_map> list)
    {
        list = new List<account.tbl_map>();
        Int32 _count = 0;
        Api.Marshaller.Read(msg, out _count);
        for(int i=0; i<_count; i++)
        {
            account.tbl_map item;
            Read(msg, out item);
            list.Add(item);
        }
        return true;
    }

    /// <summary>
    /// Returns an empty string for an empty list; otherwise it returns the single-record dumps
    /// joined in list order.
    /// </summary>
    public static void AppendTextOut(out string res, List<account.tbl_map> list)
    {
        res = string.Empty;
        for(int i=0; i<list.Count; i++)
        {
            string item;
            AppendTextOut(out item, list[i]);
            res += item;
        }
    }
 
    /// <summary>
    /// One of four three-field layouts in this class, along with tbl_stage_check, tbl_story and
    /// tbl_vigilante_corps_check. Only the third field, shop_id, differs from the shared leading
    /// pair.
    /// </summary>
    public static void Write(Api.Message msg, account.tbl_shop_only_one value)
    {
        Api.Marshaller.Write(msg, value.id);
        Api.Marshaller.Write(msg, value.serial_no);
        Api.Marshaller.Write(msg, value.shop_id);
    }

    /// <summary>
    /// Consumes exactly three values, so its order must match the three writes above.
    /// </summary>
    public static void Read(Api.Message msg, out account.tbl_shop_only_one value)
    {
        value = new account.tbl_shop_only_one();
        Api.Marshaller.Read(msg, out value.id);
        Api.Marshaller.Read(msg, out value.serial_no);
        Api.Marshaller.Read(msg, out value.shop_id);
    }

    /// <summary>
    /// The dump has a header line plus three field lines, each ending in " \r\n ".
    /// </summary>
    public static void AppendTextOut(out string res, account.tbl_shop_only_one value)
    {
        res = string.Empty;
        res += "--- tbl_shop_only_one --- \r\n ";
        res += "id = " + value.id + " \r\n ";
        res += "serial_no = " + value.serial_no + " \r\n ";
        res += "shop_id = " + value.shop_id + " \r\n ";
    }

    /// <summary>
    /// Writes the count and then each three-field record.
    /// </summary>
    public static void Write(Api.Message msg, List<account.tbl_shop_only_one> list)
    {
        Api.Marshaller.Write(msg, list.Count);
        for(int i=0; i<list.Count; i++)
        {
            Write(msg, list[i]);
        }
    }
    
    /// <summary>
    /// With a count of 4 this reads 12 field values after the count and returns a four-element
    /// list.
    /// </summary>
    public static bool Read(Api.Message msg, out List<account.tbl_shop_only_one> list)
    {
        list = new List<account.tbl_shop_only_one>();
        Int32 _count = 0;
        Api.Marshaller.Read(msg, out _count);
        for(int i=0; i<_count; i++)
        {
            account.tbl_shop_only_one item;
            Read(msg, out item);
            list.Add(item);
        }
        return true;
    }

    /// <summary>
    /// Joins the record dumps in list order, with nothing between them.
    /// </summary>
    public static void AppendTextOut(out string res, List<account.tbl_shop_only_one> list)
    {
        res = string.Empty;
        for(int i=0; i<list.Count; i++)
        {
            string item;
            AppendTextOut(out item, list[i]);
            res += item;
        }
    }
 
    /// <summary>
    /// Writes six fields: shop_id, remain_count, expire_time and is_reward follow the leading pair
    /// in this fixed sequence.
    /// </summary>
    public static void Write(Api.Message msg, account.tbl_shop_period value)
    {
        Api.Marshaller.Write(msg, value.id);
        Api.Marshaller.Write(msg, value.serial_no);
        Api.Marshaller.Write(msg, value.shop_id);
        Api.Marshaller.Write(msg, value.remain_count);
        Api.Marshaller.Write(msg, value.expire_time);
        Api.Marshaller.Write(msg, value.is_reward);
    }

    /// <summary>
    /// Reads the six fields back in exactly the order Write used. Swapping remain_count and
    /// expire_time on one side only would mix up their values, or their types, from there on.
    /// </summary>
    public static void Read(Api.Message msg, out account.tbl_shop_period value)
    {
        value = new account.tbl_shop_period();
        Api.Marshaller.Read(msg, out value.id);
        Api.Marshaller.Read(msg, out value.serial_no);
        Api.Marshaller.Read(msg, out value.shop_id);
        Api.Marshaller.Read(msg, out value.remain_count);
        Api.Marshaller.Read(msg, out value.expire_time);
        Api.Marshaller.Read(msg, out value.is_reward);
    }

    /// <summary>
    /// A bool field prints through bool.ToString as "True" or "False", so the text form differs
    /// from how the value is written to the message.
    /// </summary>
    public static void AppendTextOut(out string res, account.tbl_shop_period value)
    {
        res = string.Empty;
        res += "--- tbl_shop_period --- \r\n ";
        res += "id = " + value.id + " \r\n ";
        res += "serial_no = " + value.serial_no + " \r\n ";
        res += "shop_id = " + value.shop_id + " \r\n ";
        res += "remain_count = " + value.remain_count + " \r\n ";
        res += "expire_time = " + value.expire_time + " \r\n ";
        res += "is_reward = " + value.is_reward + " \r\n ";
    }

    /// <summary>
    /// Writes the count and then each record; an empty list writes only the count.
    /// </summary>
    public static void Write(Api.Message msg, List<account.tbl_shop_period> list)
    {
        Api.Marshaller.Write(msg, list.Count);
        for(int i=0; i<list.Count; i++)
        {
            Write(msg, list[i]);
        }
    }
    
    /// <summary>
    /// Each loop pass consumes six values, so a count of 3 reads 18 values after the count.
    /// </summary>
    public static bool Read(Api.Message msg, out List<account.tbl_shop_period> list)
    {
        list = new List<account.tbl_shop_period>();
        Int32 _count = 0;
        Api.Marshaller.Read(msg, out _count);
        for(int i=0; i<_count; i++)
        {
            account.tbl_shop_period item;
            Read(msg, out item);
            list.Add(item);
        }
        return true;
    }

    /// <summary>
    /// Each record contributes seven lines to the result, a header plus six fields.
    /// </summary>
    public static void AppendTextOut(out string res, List<account.tbl_shop_period> list)
    {
        res = string.Empty;
        for(int i=0; i<list.Count; i++)
        {
            string item;
            AppendTextOut(out item, list[i]);
            res += item;
        }
    }
 
    /// <summary>
    /// Writes five fields: stage_id, is_clear and is_only_clear come after the leading pair, and
    /// their order here sets the layout.
    /// </summary>
    public static void Write(Api.Message msg, account.tbl_stage value)
    {
        Api.Marshaller.Write(msg, value.id);
        Api.Marshaller.Write(msg, value.serial_no);
        Api.Marshaller.Write(msg, value.stage_id);
        Api.Marshaller.Write(msg, value.is_clear);
        Api.Marshaller.Write(msg, value.is_only_clear);
    }

    /// <summary>
    /// Reads the five stage fields back in the same order into a new record.
    /// </summary>
    public static void Read(Api.Message msg, out account.tbl_stage value)
    {
        value = new account.tbl_stage();
        Api.Marshaller.Read(msg, out value.id);
        Api.Marshaller.Read(msg, out value.serial_no);
        Api.Marshaller.Read(msg, out value.stage_id);
        Api.Marshaller.Read(msg, out value.is_clear);
        Api.Marshaller.Read(msg, out value.is_only_clear);
    }

    /// <summary>
    /// The dump prints is_clear and is_only_clear on separate lines, in the same order as the
    /// message layout.
    /// </summary>
    public static void AppendTextOut(out string res, account.tbl_stage value)
    {
        res = string.Empty;
        res += "--- tbl_stage --- \r\n ";
        res += "id = " + value.id + " \r\n ";
        res += "serial_no = " + value.serial_no + " \r\n ";
        res += "stage_id = " + value.stage_id + " \r\n ";
        res += "is_clear = " + value.is_clear + " \r\n ";
        res += "is_only_clear = " + value.is_only_clear + " \r\n ";
    }

    /// <summary>
    /// Writes the count and then each five-field record in list order.
    /// </summary>
    public static void Write(Api.Message msg, List<account.tbl_stage> list)
    {
        Api.Marshaller.Write(msg, list.Count);
        for(int i=0; i<list.Count; i++)
        {
            Write(msg, list[i]);
        }
    }
    
    /// <summary>
    /// With a count of 2, this reads 10 field values and adds two records in the order they were
    /// written.
    /// </summary>
    public static bool Read(Api.Message msg, out List<account.tbl_stage> list)
    {
        list = new List<account.tbl_stage>();
        Int32 _count = 0;
        Api.Marshaller.Read(msg, out _count);
        for(int i=0; i<_count; i++)
        {
            account.tbl_stage item;
            Read(msg, out item);
            list.Add(item);
        }
        return true;
    }

    /// <summary>
    /// Returns an empty string for an empty list.
    /// </summary>
    public static void AppendTextOut(out string res, List<account.tbl_stage> list)
    {
        res = string.Empty;
        for(int i=0; i<list.Count; i++)
        {
            string item;
            AppendTextOut(out item, list[i]);
            res += item;
        }
    }
 
    /// <summary>
    /// Three-field layout whose last field is now_stage_id.
    /// </summary>
    public static void Write(Api.Message msg, account.tbl_stage_check value)
    {
        Api.Marshaller.Write(msg, value.id);
        Api.Marshaller.Write(msg, value.serial_no);
        Api.Marshaller.Write(msg, value.now_stage_id);
    }

    /// <summary>
    /// Reads the three values back in the Write order.
    /// </summary>
    public static void Read(Api.Message msg, out account.tbl_stage_check value)
    {
        value = new account.tbl_stage_check();
        Api.Marshaller.Read(msg, out value.id);
        Api.Marshaller.Read(msg, out value.serial_no);
        Api.Marshaller.Read(msg, out value.now_stage_id);
    }

    /// <summary>
    /// The dump is a header line and three field lines.
    /// </summary>
    public static void AppendTextOut(out string res, account.tbl_stage_check value)
    {
        res = string.Empty;
        res += "--- tbl_stage_check --- \r\n ";
        res += "id = " + value.id + " \r\n ";
        res += "serial_no = " + value.serial_no + " \r\n ";
        res += "now_stage_id = " + value.now_stage_id + " \r\n ";
    }

    /// <summary>
    /// Writes the count prefix and then each record.
    /// </summary>
    public static void Write(Api.Message msg, List<account.tbl_stage_check> list)
    {
        Api.Marshaller.Write(msg, list.Count);
        for(int i=0; i<list.Count; i++)
        {
            Write(msg, list[i]);
        }
    }
    
    /// <summary>
    /// A count of 0 gives an empty list and consumes only the count.
    /// </summary>
    public static bool Read(Api.Message msg, out List<account.tbl_stage_check> list)
    {
        list = new List<account.tbl_stage_check>();
        Int32 _count = 0;
        Api.Marshaller.Read(msg, out _count);
        for(int i=0; i<_count; i++)
        {
            account.tbl_stage_check item;
            Read(msg, out item);
            list.Add(item);
        }
        return true;
    }

    /// <summary>
    /// Concatenates the record dumps in list order.
    /// </summary>
    public static void AppendTextOut(out string res, List<account.tbl_stage_check> list)
    {
        res = string.Empty;
        for(int i=0; i<list.Count; i++)
        {
            string item;
            AppendTextOut(out item, list[i]);
            res += item;
        }
    }
 
    /// <summary>
    /// Three-field layout ending in story_id; the same shape as tbl_shop_only_one, but a different
    /// type, so the overload is chosen by type, not by layout.
    /// </summary>
    public static void Write(Api.Message msg, account.tbl_story value)
    {
        Api.Marshaller.Write(msg, value.id);
        Api.Marshaller.Write(msg, value.serial_no);
        Api.Marshaller.Write(msg, value.story_id);
    }

    /// <summary>
    /// Reads id, serial_no and story_id in the Write order.
    /// </summary>
    public static void Read(Api.Message msg, out account.tbl_story value)
    {
        value = new account.tbl_story();
        Api.Marshaller.Read(msg, out value.id);
        Api.Marshaller.Read(msg, out value.serial_no);
        Api.Marshaller.Read(msg, out value.story_id);
    }

    /// <summary>
    /// Produces a header and three lines per record.
    /// </summary>
    public static void AppendTextOut(out string res, account.tbl_story value)
    {
        res = string.Empty;
        res += "--- tbl_story --- \r\n ";
        res += "id = " + value.id + " \r\n ";
        res += "serial_no = " + value.serial_no + " \r\n ";
        res += "story_id = " + value.story_id + " \r\n ";
    }

    /// <summary>
    /// Writes the count and then each three-field record.
    /// </summary>
    public static void Write(Api.Message msg, List<account.tbl_story> list)
    {
        Api.Marshaller.Write(msg, list.Count);
        for(int i=0; i<list.Count; i++)
        {
            Write(msg, list[i]);
        }
    }
    
    /// <summary>
    /// Reads the count and then that many story records; 6 records mean 18 values after the count.
    /// </summary>
    public static bool Read(Api.Message msg, out List<account.tbl_story> list)
    {
        list = new List<account.tbl_story>();
        Int32 _count = 0;
        Api.Marshaller.Read(msg, out _count);
        for(int i=0; i<_count; i++)
        {
            account.tbl_story item;
            Read(msg, out item);
            list.Add(item);
        }
        return true;
    }

    /// <summary>
    /// Joins the story dumps with no separator beyond each header.
    /// </summary>
    public static void AppendTextOut(out string res, List<account.tbl_story> list)
    {
        res = string.Empty;
        for(int i=0; i<list.Count; i++)
        {
            string item;
            AppendTextOut(out item, list[i]);
            res += item;
        }
    }
 
    /// <summary>
    /// Writes five fields. The three now_enemy_ fields follow the leading pair and must keep this
    /// order for the Read below.
    /// </summary>
    public static void Write(Api.Message msg, account.tbl_tcg_battle value)
    {
        Api.Marshaller.Write(msg, value.id);
        Api.Marshaller.Write(msg, value.serial_no);
        Api.Marshaller.Write(msg, value.now_enemy_shard_id);
        Api.Marshaller.Write(msg, value.now_enemy_account_serial_no);
        Api.Marshaller.Write(msg, value.now_enemy_match_type);
    }

    /// <summary>
    /// Reads the five fields in the Write order. Because now_enemy_shard_id and
    /// now_enemy_account_serial_no sit next to each other, swapping them on one side could go
    /// unnoticed if they share a type.
    /// </summary>
    public static void Read(Api.Message msg, out account.tbl_tcg_battle value)
    {
        value = new account.tbl_tcg_battle();
        Api.Marshaller.Read(msg, out value.id);
        Api.Marshaller.Read(msg, out value.serial_no);
        Api.Marshaller.Read(msg, out value.now_enemy_shard_id);
        Api.Marshaller.Read(msg, out value.now_enemy_account_serial_no);
        Api.Marshaller.Read(msg, out value.now_enemy_match_type);
    }

    /// <summary>
    /// Lists the three now_enemy_ values under the table header, one per line.
    /// </summary>
    public static void AppendTextOut(out string res, account.tbl_tcg_battle value)
    {
        res = string.Empty;
        res += "--- tbl_tcg_battle --- \r\n ";
        res += "id = " + value.id + " \r\n ";
        res += "serial_no = " + value.serial_no + " \r\n ";
        res += "now_enemy_shard_id = " + value.now_enemy_shard_id + " \r\n ";
        res += "now_enemy_account_serial_no = " + value.now_enemy_account_serial_no + " \r\n ";
        res += "now_enemy_match_type = " + value.now_enemy_match_type + " \r\n ";
    }

    /// <summary>
    /// Writes the count and then each record in list order.
    /// </summary>
    public static void Write(Api.Message msg, List<account.tbl_tcg_battle> list)
    {
        Api.Marshaller.Write(msg, list.Count);
        for(int i=0; i<list.Count; i++)
        {
            Write(msg, list[i]);
        }
    }
    
    /// <summary>
    /// Reads the count and then that many five-field records.
    /// </summary>
    public static bool Read(Api.Message msg, out List<account.tbl_tcg_battle> list)
    {
        list = new List<account.tbl_tcg_battle>();
        Int32 _count = 0;
        Api.Marshaller.Read(msg, out _count);
        for(int i=0; i<_count; i++)
        {
            account.tbl_tcg_battle item;
            Read(msg, out item);
            list.Add(item);
        }
        return true;
    }

    /// <summary>
    /// Returns an empty string for an empty list, otherwise the dumps in order.
    /// </summary>
    public static void AppendTextOut(out string res, List<account.tbl_tcg_battle> list)
    {
        res = string.Empty;
        for(int i=0; i<list.Count; i++)
        {
            string item;
            AppendTextOut(out item, list[i]);
            res += item;
        }
    }
 
    /// <summary>
    /// Writes five fields; map_id and stage_id come before target_account_serial_no.
    /// </summary>
    public static void Write(Api.Message msg, account.tbl_vigilante_corps value)
    {
        Api.Marshaller.Write(msg, value.id);
        Api.Marshaller.Write(msg, value.serial_no);
        Api.Marshaller.Write(msg, value.map_id);
        Api.Marshaller.Write(msg, value.stage_id);
        Api.Marshaller.Write(msg, value.target_account_serial_no);
    }

    /// <summary>
    /// Reads the five fields in the same order as Write, into a new record.
    /// </summary>
    public static void Read(Api.Message msg, out account.tbl_vigilante_corps value)
    {
        value = new account.tbl_vigilante_corps();
        Api.Marshaller.Read(msg, out value.id);
        Api.Marshaller.Read(msg, out value.serial_no);
        Api.Marshaller.Read(msg, out value.map_id);
        Api.Marshaller.Read(msg, out value.stage_id);
        Api.Marshaller.Read(msg, out value.target_account_serial_no);
    }

    /// <summary>
    /// A header line plus five field lines per record.
    /// </summary>
    public static void AppendTextOut(out string res, account.tbl_vigilante_corps value)
    {
        res = string.Empty;
        res += "--- tbl_vigilante_corps --- \r\n ";
        res += "id = " + value.id + " \r\n ";
        res += "serial_no = " + value.serial_no + " \r\n ";
        res += "map_id = " + value.map_id + " \r\n ";
        res += "stage_id = " + value.stage_id + " \r\n ";
        res += "target_account_serial_no = " + value.target_account_serial_no + " \r\n ";
    }

    /// <summary>
    /// Writes the count prefix and then each record.
    /// </summary>
    public static void Write(Api.Message msg, List<account.tbl_vigilante_corps> list)
    {
        Api.Marshaller.Write(msg, list.Count);
        for(int i=0; i<list.Count; i++)
        {
            Write(msg, list[i]);
        }
    }
    
    /// <summary>
    /// With a count of 1 this reads five values and returns a single-element list.
    /// </summary>
    public static bool Read(Api.Message msg, out List<account.tbl_vigilante_corps> list)
    {
        list = new List<account.tbl_vigilante_corps>();
        Int32 _count = 0;
        Api.Marshaller.Read(msg, out _count);
        for(int i=0; i<_count; i++)
        {
            account.tbl_vigilante_corps item;
            Read(msg, out item);
            list.Add(item);
        }
        return true;
    }

    /// <summary>
    /// Concatenates each record's dump in list order.
    /// </summary>
    public static void AppendTextOut(out string res, List<account.tbl_vigilante_corps> list)
    {
        res = string.Empty;
        for(int i=0; i<list.Count; i++)
        {
            string item;
            AppendTextOut(out item, list[i]);
            res += item;
        }
    }
 
    /// <summary>
    /// Three-field layout whose last field is update_time.
    /// </summary>
    public static void Write(Api.Message msg, account.tbl_vigilante_corps_check value)
    {
        Api.Marshaller.Write(msg, value.id);
        Api.Marshaller.Write(msg, value.serial_no);
        Api.Marshaller.Write(msg, value.update_time);
    }

    /// <summary>
    /// Reads the three values in the Write order.
    /// </summary>
    public static void Read(Api.Message msg, out account.tbl_vigilante_corps_check value)
    {
        value = new account.tbl_vigilante_corps_check();
        Api.Marshaller.Read(msg, out value.id);
        Api.Marshaller.Read(msg, out value.serial_no);
        Api.Marshaller.Read(msg, out value.update_time);
    }

    /// <summary>
    /// Header plus three lines, each ending with " \r\n ".
    /// </summary>
    public static void AppendTextOut(out string res, account.tbl_vigilante_corps_check value)
    {
        res = string.Empty;
        res += "--- tbl_vigilante_corps_check --- \r\n ";
        res += "id = " + value.id + " \r\n ";
        res += "serial_no = " + value.serial_no + " \r\n ";
        res += "update_time = " + value.update_time + " \r\n ";
    }

    /// <summary>
    /// Writes the count and then each record.
    /// </summary>
    public static void Write(Api.Message msg, List<account.tbl_vigilante_corps_check> list)
    {
        Api.Marshaller.Write(msg, list.Count);
        for(int i=0; i<list.Count; i++)
        {
            Write(msg, list[i]);
        }
    }
    
    /// <summary>
    /// Reads the count and then that many three-field records.
    /// </summary>
    public static bool Read(Api.Message msg, out List<account.tbl_vigilante_corps_check> list)
    {
        list = new List<account.tbl_vigilante_corps_check>();
        Int32 _count = 0;
        Api.Marshaller.Read(msg, out _count);
        for(int i=0; i<_count; i++)
        {
            account.tbl_vigilante_corps_check item;
            Read(msg, out item);
            list.Add(item);
        }
        return true;
    }

    /// <summary>
    /// Joins the record dumps in list order; an empty list gives an empty string.
    /// </summary>
    public static void AppendTextOut(out string res, List<account.tbl_vigilante_corps_check> list)
    {
        res = string.Empty;
        for(int i=0; i<list.Count; i++)
        {
            string item;
            AppendTextOut(out item, list[i]);
            res += item;
        }
    }
 
    /// <summary>
    /// The only record here from the accountinfo namespace, and the largest, with thirteen fields.
    /// Unlike the account records it begins with serial_no and has no id, so its layout does not
    /// share a leading pair with the others.
    /// </summary>
    public static void Write(Api.Message msg, accountinfo.tbl_account_info value)
    {
        Api.Marshaller.Write(msg, value.serial_no);
        Api.Marshaller.Write(msg, value.login_type);
        Api.Marshaller.Write(msg, value.login_id);
        Api.Marshaller.Write(msg, value.login_os_type);
        Api.Marshaller.Write(msg, value.facebook_id);
        Api.Marshaller.Write(msg, value.account_name);
        Api.Marshaller.Write(msg, value.shard_id);
        Api.Marshaller.Write(msg, value.ban_until);
        Api.Marshaller.Write(msg, value.ban_type);
        Api.Marshaller.Write(msg, value.auth_level);
        Api.Marshaller.Write(msg, value.push_id);
        Api.Marshaller.Write(msg, value.photo_url);
        Api.Marshaller.Write(msg, value.create_time);
    }

    /// <summary>
    /// Reads all thirteen fields in the Write order. With this many fields, one insertion on one
    /// side only displaces every value after it, down to create_time.
    /// </summary>
    public static void Read(Api.Message msg, out accountinfo.tbl_account_info value)
    {
        value = new accountinfo.tbl_account_info();
        Api.Marshaller.Read(msg, out value.serial_no);
        Api.Marshaller.Read(msg, out value.login_type);
        Api.Marshaller.Read(msg, out value.login_id);
        Api.Marshaller.Read(msg, out value.login_os_type);
        Api.Marshaller.Read(msg, out value.facebook_id);
        Api.Marshaller.Read(msg, out value.account_name);
        Api.Marshaller.Read(msg, out value.shard_id);
        Api.Marshaller.Read(msg, out value.ban_until);
        Api.Marshaller.Read(msg, out value.ban_type);
        Api.Marshaller.Read(msg, out value.auth_level);
        Api.Marshaller.Read(msg, out value.push_id);
        Api.Marshaller.Read(msg, out value.photo_url);
        Api.Marshaller.Read(msg, out value.create_time);
    }

    /// <summary>
    /// Every field, including login_id, push_id and photo_url, is copied into the text as it
    /// stands, so the dump holds the full contents of the record.
    /// </summary>
    public static void AppendTextOut(out string res, accountinfo.tbl_account_info value)
    {
        res = string.Empty;
        res += "--- tbl_account_info --- \r\n ";
        res += "serial_no = " + value.serial_no + " \r\n ";
        res += "login_type = " + value.login_type + " \r\n ";
        res += "login_id = " + value.login_id + " \r\n ";
        res += "login_os_type = " + value.login_os_type + " \r\n ";
        res += "facebook_id = " + value.facebook_id + " \r\n ";
        res += "account_name = " + value.account_name + " \r\n ";
        res += "shard_id = " + value.shard_id + " \r\n ";
        res += "ban_until = " + value.ban_until + " \r\n ";
        res += "ban_type = " + value.ban_type + " \r\n ";
        res += "auth_level = " + value.auth_level + " \r\n ";
        res += "push_id = " + value.push_id + " \r\n ";
        res += "photo_url = " + value.photo_url + " \r\n ";
        res += "create_time = " + value.create_time + " \r\n ";
    }

    /// <summary>
    /// Writes the count and then each thirteen-field record, so 2 records put 26 values after the
    /// count.
    /// </summary>
    public static void Write(Api.Message msg, List<accountinfo.tbl_account_info> list)
    {
        Api.Marshaller.Write(msg, list.Count);
        for(int i=0; i<list.Count; i++)
        {
            Write(msg, list[i]);
        }
    }
    
    /// <summary>
    /// Reads the count and then that many account info records, each decoded by the single-record
    /// Read. The method returns true on every path.
    /// </summary>
    public static bool Read(Api.Message msg, out List<accountinfo.tbl_account_info> list)
    {
        list = new List<accountinfo.tbl_account_info>();
        Int32 _count = 0;
        Api.Marshaller.Read(msg, out _count);
        for(int i=0; i<_count; i++)
        {
            accountinfo.tbl_account_info item;
            Read(msg, out item);
            list.Add(item);
        }
        return true;
    }

    /// <summary>
    /// Concatenates the per-record dumps in list order; an empty list yields an empty string.
    /// </summary>
    public static void AppendTextOut(out string res, List<accountinfo.tbl_account_info> list)
    {
        res = string.Empty;
        for(int i=0; i<list.Count; i++)
        {
            string item;
            AppendTextOut(out item, list[i]);
            res += item;
        }
    }
}
