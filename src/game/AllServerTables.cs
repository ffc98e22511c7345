/*
 * Server tables held in memory. For each table a LoadedClient_ class keeps the rows in load order
 * in dataTable and an id index in idTable, and LoadedObjects holds one of each. The index isn't
 * updated as rows are added; AdjustKey rebuilds it from dataTable, so it must run after every
 * change to the list and before any lookup. The row classes take their id from PropertyT, whose
 * argument sets the key type. Many rows carry ref properties that are second names for a field, so
 * a write through any of the names lands in the same storage.
 */
using System.Collections.Generic;
using Api;

namespace game {
    /// <summary>
    /// Rows in load order plus an index by id. Both are public, so callers fill dataTable and read
    /// idTable directly.
    /// </summary>
    public class LoadedClient_coupon
    {
        public List<tbl_coupon> dataTable = new List<tbl_coupon>();
        public Dictionary<uint, tbl_coupon> idTable = new Dictionary<uint, tbl_coupon>();

        /// <summary>
        /// Rebuilds idTable from scratch. Clear runs first so rows removed from the list don't
        /// linger, then each row whose id isn't yet present is added. On duplicates the first row
        /// wins: ids 5, 7, 5 give two entries, and the second row with id 5 is reachable only
        /// through dataTable. An empty list leaves an empty index, and a null row throws
        /// NullReferenceException.
        /// </summary>
        public void AdjustKey()
        {
            idTable.Clear();
            for (int i = 0; i < dataTable.Count; i++) {
                tbl_coupon _data = dataTable[i];
                if (!idTable.ContainsKey(_data.id)) {
                    idTable.Add(_data.id, _data);
                }
            }
        }
    }
    public class LoadedClient_coupon_pool
    {
        public List<tbl_coupon_pool> dataTable = new List<tbl_coupon_pool>();
        /// <summary>
        /// Keyed by a string id, so a row whose id is null makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public Dictionary<string, tbl_coupon_pool> idTable = new Dictionary<string, tbl_coupon_pool>();
        /// <summary>
        /// Groups rows by coupon_id. Each list keeps load order and, unlike idTable, includes rows
        /// whose id repeats.
        /// </summary>
        public Dictionary<uint, List<tbl_coupon_pool>> couponIdKeyTable = new Dictionary<uint, List<tbl_coupon_pool>>();

        /// <summary>
        /// One pass fills both indexes. For rows (a, coupon 1), (b, coupon 1), (a, coupon 2),
        /// idTable gets a and b with the first a, while couponIdKeyTable maps 1 to [a, b] and 2 to
        /// [a].
        /// </summary>
        public void AdjustKey()
        {
            idTable.Clear();
            couponIdKeyTable.Clear();
            for (int i = 0; i < dataTable.Count; i++) {
                tbl_coupon_pool _data = dataTable[i];
                if (!idTable.ContainsKey(_data.id)) {
                    idTable.Add(_data.id, _data);
                }
                List<tbl_coupon_pool> _couponIdKeyTable;
                // An existing group gets the row appended; a new coupon_id gets a fresh one-row
                // list.
                if(couponIdKeyTable.TryGetValue(_data.coupon_id, out _couponIdKeyTable)){
                    _couponIdKeyTable.Add(_data);
                }
                else{
                    _couponIdKeyTable = new List<tbl_coupon_pool>();
                    _couponIdKeyTable.Add(_data);
                    couponIdKeyTable.Add(_data.coupon_id, _couponIdKeyTable);
                }
            }
        }
    }
    public class LoadedClient_give_total_gift_box
    {
        public List<tbl_give_total_gift_box> dataTable = new List<tbl_give_total_gift_box>();
        public Dictionary<uint, tbl_give_total_gift_box> idTable = new Dictionary<uint, tbl_give_total_gift_box>();

        public void AdjustKey()
        {
            idTable.Clear();
            for (int i = 0; i < dataTable.Count; i++) {
                tbl_give_total_gift_box _data = dataTable[i];
                if (!idTable.ContainsKey(_data.id)) {
                    idTable.Add(_data.id, _data);
                }
            }
        }
    }
    public class LoadedClient_match
    {
        public List<tbl_match> dataTable = new List<tbl_match>();
        /// <summary>
        /// Match rows use long ids, so this index is keyed by long, as is the ranking index.
        /// </summary>
        public Dictionary<long, tbl_match> idTable = new Dictionary<long, tbl_match>();

        public void AdjustKey()
        {
            idTable.Clear();
            for (int i = 0; i < dataTable.Count; i++) {
                tbl_match _data = dataTable[i];
                if (!idTable.ContainsKey(_data.id)) {
                    idTable.Add(_data.id, _data);
                }
            }
        }
    }
    public class LoadedClient_notice
    {
        public List<tbl_notice> dataTable = new List<tbl_notice>();
        public Dictionary<uint, tbl_notice> idTable = new Dictionary<uint, tbl_notice>();

        public void AdjustKey()
        {
            idTable.Clear();
            for (int i = 0; i < dataTable.Count; i++) {
                tbl_notice _data = dataTable[i];
                if (!idTable.ContainsKey(_data.id)) {
                    idTable.Add(_data.id, _data);
                }
            }
        }
    }
    public class LoadedClient_ranking
    {
        public List<tbl_ranking> dataTable = new List<tbl_ranking>();
        public Dictionary<long, tbl_ranking> idTable = new Dictionary<long, tbl_ranking>();

        public void AdjustKey()
        {
            idTable.Clear();
            for (int i = 0; i < dataTable.Count; i++) {
                tbl_ranking _data = dataTable[i];
                if (!idTable.ContainsKey(_data.id)) {
                    idTable.Add(_data.id, _data);
                }
            }
        }
    }
    public class LoadedClient_ranking_record
    {
        public List<tbl_ranking_record> dataTable = new List<tbl_ranking_record>();
        public Dictionary<uint, tbl_ranking_record> idTable = new Dictionary<uint, tbl_ranking_record>();

        public void AdjustKey()
        {
            idTable.Clear();
            for (int i = 0; i < dataTable.Count; i++) {
                tbl_ranking_record _data = dataTable[i];
                if (!idTable.ContainsKey(_data.id)) {
                    idTable.Add(_data.id, _data);
                }
            }
        }
    }
    public class LoadedClient_shop
    {
        public List<tbl_shop> dataTable = new List<tbl_shop>();
        public Dictionary<uint, tbl_shop> idTable = new Dictionary<uint, tbl_shop>();

        public void AdjustKey()
        {
            idTable.Clear();
            for (int i = 0; i < dataTable.Count; i++) {
                tbl_shop _data = dataTable[i];
                if (!idTable.ContainsKey(_data.id)) {
                    idTable.Add(_data.id, _data);
                }
            }
        }
    }
    public class LoadedClient_shop_goods_code
    {
        public List<tbl_shop_goods_code> dataTable = new List<tbl_shop_goods_code>();
        public Dictionary<uint, tbl_shop_goods_code> idTable = new Dictionary<uint, tbl_shop_goods_code>();

        public void AdjustKey()
        {
            idTable.Clear();
            for (int i = 0; i < dataTable.Count; i++) {
                tbl_shop_goods_code _data = dataTable[i];
                if (!idTable.ContainsKey(_data.id)) {
                    idTable.Add(_data.id, _data);
                }
            }
        }
    }
    /// <summary>
    /// Holds one table object per server table, each created empty. idTable has no entries until
    /// dataTable is filled and AdjustKey is called on that table.
    /// </summary>
    public class LoadedObjects
    {
        public LoadedClient_coupon Client_coupon = new LoadedClient_coupon();
        public LoadedClient_coupon_pool Client_coupon_pool = new LoadedClient_coupon_pool();
        public LoadedClient_give_total_gift_box Client_give_total_gift_box = new LoadedClient_give_total_gift_box();
        public LoadedClient_match Client_match = new LoadedClient_match();
        public LoadedClient_notice Client_notice = new LoadedClient_notice();
        public LoadedClient_ranking Client_ranking = new LoadedClient_ranking();
        public LoadedClient_ranking_record Client_ranking_record = new LoadedClient_ranking_record();
        public LoadedClient_shop Client_shop = new LoadedClient_shop();
        public LoadedClient_shop_goods_code Client_shop_goods_code = new LoadedClient_shop_goods_code();
    }
    [System.Serializable]
    public class tbl_coupon : PropertyT<uint>
    {
        public string code;
        public uint offer_time;
        public System.DateTime start_time;
        public System.DateTime end_time;
        public string description;
        public uint reward_pack_group_id;

        public tbl_coupon(){
        }

        public tbl_coupon Clone()
        {
            return new tbl_coupon() {
                id = id,
                code = code,
                offer_time = offer_time,
                start_time = start_time,
                end_time = end_time,
            };
        }
    }
    [System.Serializable]
    public class tbl_coupon_pool : PropertyT<string>
    {
        public uint coupon_id;
        public long user_id;
        public System.DateTime regist_time;
        public uint group_id;
        /// <summary>
        /// use_account_serial_no is the same storage as user_id, so setting one sets the other.
        /// </summary>
        public ref long use_account_serial_no { get { return ref user_id; } }
        public System.DateTime use_date_time;

        public tbl_coupon_pool(){
        }

        public tbl_coupon_pool Clone()
        {
            return new tbl_coupon_pool() {
                id = id,
                coupon_id = coupon_id,
                user_id = user_id,
                regist_time = regist_time,
            };
        }
    }
    [System.Serializable]
    public class tbl_give_total_gift_box : PropertyT<uint>
    {
        public uint total_gift_box_count;
        public System.DateTime start_time;
        public System.DateTime end_time;
        public uint reward_pack_group_id;

        public tbl_give_total_gift_box(){
        }

        public tbl_give_total_gift_box Clone()
        {
            return new tbl_give_total_gift_box() {
                id = id,
                total_gift_box_count = total_gift_box_count,
                start_time = start_time,
                end_time = end_time,
            };
        }
    }
    [System.Serializable]
    public class tbl_match : PropertyT<long>
    {
        public int change_shard_id;
        public long player_id;
        public string player_name;
        public string card_list;
        public uint player_ap;
        public uint deck_value;
        public uint power;
        public int shard_id;
        /// <summary>
        /// account_serial_no reads and writes player_id.
        /// </summary>
        public ref long account_serial_no { get { return ref player_id; } }
        /// <summary>
        /// account_name and nickname below both return player_name itself, so setting either
        /// renames the player under all three names.
        /// </summary>
        public ref string account_name { get { return ref player_name; } }
        public string facebook_id;
        public uint win_count, lose_count, point;
        /// <summary>
        /// win and lose return win_count and lose_count; point has no second name.
        /// </summary>
        public ref uint win { get { return ref win_count; } }
        public ref uint lose { get { return ref lose_count; } }
        public ref string nickname { get { return ref player_name; } }
        public string icon_id;

        public tbl_match(){
        }

        public tbl_match Clone()
        {
            return new tbl_match() {
                id = id,
                change_shard_id = change_shard_id,
                player_id = player_id,
                player_name = player_name,
                card_list = card_list,
                player_ap = player_ap,
                deck_value = deck_value,
                power = power,
            };
        }
    }
    [System.Serializable]
    public class tbl_notice : PropertyT<uint>
    {
        /// <summary>
        /// Shard ids are kept here as strings, while tbl_shard.shard_id is an int.
        /// </summary>
        public List<string> disp_shard_id_list = new List<string>();
        public List<string> title = new List<string>();
        public List<string> message = new List<string>();
        public List<string> attached_code = new List<string>();
        public System.DateTime start_time;
        public System.DateTime message_end_time;
        public System.DateTime disp_end_time;
        public byte type;
        public uint repeat_count, repeat_term;
        public System.DateTime end_time, create_time;
        /// <summary>
        /// text is message under another name, so assigning a new list to text replaces message.
        /// </summary>
        public ref List<string> text { get { return ref message; } }
        // The wire carries no image or link for a notice: none in each of its languages.
        public List<string> image_url { get { return message.ConvertAll(m => string.Empty); } }
        /// <summary>
        /// Builds a new list on each read with one empty string per message entry, so three
        /// messages give three empty strings. Changes to the returned list are lost on the next
        /// read.
        /// </summary>
        public List<string> url { get { return message.ConvertAll(m => string.Empty); } }

        public tbl_notice(){
        }

        /// <summary>
        /// The four lists get new copies, so the clone's lists change on their own; the times are
        /// DateTime values and copy outright.
        /// </summary>
        public tbl_notice Clone()
        {
            return new tbl_notice() {
                id = id,
                disp_shard_id_list = new List<string>(disp_shard_id_list),
                title = new List<string>(title),
                message = new List<string>(message),
                attached_code = new List<string>(attached_code),
                start_time = start_time,
                message_end_time = message_end_time,
                disp_end_time = disp_end_time,
            };
        }
    }
    [System.Serializable]
    public class tbl_ranking : PropertyT<long>
    {
        public int period_counter;
        public long player_id;
        public string player_name;
        public string card_list;
        public uint player_ap;
        public uint deck_value;
        public uint hiscore;
        public int shard_id;
        /// <summary>
        /// Many names share few fields here. account_serial_no and user_no give player_id;
        /// account_name, nickname and acct give player_name; star gives win_count, ovr_rate gives
        /// lose_count; cid and fid give facebook_id. A write through any name changes the shared
        /// field.
        /// </summary>
        public ref long account_serial_no { get { return ref player_id; } }
        public ref string account_name { get { return ref player_name; } }
        public string facebook_id;
        public uint win_count, lose_count, point;
        public ref string nickname { get { return ref player_name; } }
        public ref string acct { get { return ref player_name; } }
        public ref uint star { get { return ref win_count; } }
        public ref uint ovr_rate { get { return ref lose_count; } }
        public ref string cid { get { return ref facebook_id; } }
        public ref string fid { get { return ref facebook_id; } }
        public ref long user_no { get { return ref player_id; } }
        /// <summary>
        /// Read-only string built from player_id on each read, so 1234 gives "1234"; it has no
        /// storage of its own.
        /// </summary>
        public string UserId { get { return player_id.ToString(); } }

        public tbl_ranking(){
        }

        public tbl_ranking Clone()
        {
            return new tbl_ranking() {
                id = id,
                period_counter = period_counter,
                player_id = player_id,
                player_name = player_name,
                card_list = card_list,
                player_ap = player_ap,
                deck_value = deck_value,
                hiscore = hiscore,
            };
        }
    }
    [System.Serializable]
    public class tbl_ranking_record : PropertyT<uint>
    {
        public long user_id;
        public string regist_date;
        /// <summary>
        /// account_serial_no is user_id under another name, while account_name is storage of its
        /// own.
        /// </summary>
        public ref long account_serial_no { get { return ref user_id; } }
        public string account_name;

        public tbl_ranking_record(){
        }

        public tbl_ranking_record Clone()
        {
            return new tbl_ranking_record() {
                id = id,
                user_id = user_id,
                regist_date = regist_date,
            };
        }
    }
    [System.Serializable]
    public class tbl_shop : PropertyT<uint>
    {
        public List<string> apple_shop_consumable_id = new List<string>();
        public byte purchase_location_id;
        public uint sales_start_offset_date;
        public uint sales_end_offset_date;
        public byte sales_form_id;
        public uint sales_time;
        public uint gift_time;
        public uint display_order;
        public System.DateTime push_start_time;
        public System.DateTime push_end_time;
        public string guide_text;
        public byte sys_message_send_type;
        public byte pop_type;
        public uint price;
        public byte value_type, shop_type, shop_consume_type, is_only_one, is_period;
        /// <summary>
        /// order_no is display_order under another name.
        /// </summary>
        public ref uint order_no { get { return ref display_order; } }
        public uint repeat_count, consume_count, bonus_count, reward_pack_group_id, period_count;
        public System.DateTime start_time, end_time;
        public string icon;
        /// <summary>
        /// index, category and tclass all return shop_type itself, so setting one byte sets all
        /// three names at once.
        /// </summary>
        public ref byte index { get { return ref shop_type; } }
        public ref byte category { get { return ref shop_type; } }
        public ref byte tclass { get { return ref shop_type; } }
        /// <summary>
        /// payType and SaleType are both shop_consume_type.
        /// </summary>
        public ref byte payType { get { return ref shop_consume_type; } }
        public ref byte SaleType { get { return ref shop_consume_type; } }
        /// <summary>
        /// Icon and iconName both reach the icon field.
        /// </summary>
        public ref string Icon { get { return ref icon; } }
        public ref string iconName { get { return ref icon; } }
        /// <summary>
        /// Price reads and writes consume_count, not the price field declared above; the two hold
        /// separate values.
        /// </summary>
        public ref uint Price { get { return ref consume_count; } }
        public List<string> title = new List<string>();
        // The goods' name in each language: the design text named by its reward pack group.
        public List<string> names { get { design.tbl_reward_pack_group g; design.tbl_text t; return Singleton<DesignTable>.Instance.LoadedObjects.Tbl_RewardPackGroup.byKey.TryGetValue(reward_pack_group_id, out g) && Singleton<DesignTable>.Instance.LoadedObjects.Tbl_Text.DicTable.TryGetValue(g.name, out t) ? t.text : new List<string>(); } }
        /// <summary>
        /// Runs the names lookup again on each read. When both the reward pack group and its text
        /// exist, it returns that text row's own list, so edits to it change the shared design
        /// data. When either is missing, it returns a new empty list.
        /// </summary>
        public List<string> Name { get { return names; } }
        public uint count, value1, value2;
        /// <summary>
        /// Count, desc, wstart and wend reach count, guide_text, start_time and end_time in that
        /// order.
        /// </summary>
        public ref uint Count { get { return ref count; } }
        public ref string desc { get { return ref guide_text; } }
        public ref System.DateTime wstart { get { return ref start_time; } }
        public ref System.DateTime wend { get { return ref end_time; } }
        public byte is_new, freetype, recommend;

        public tbl_shop(){
        }

        /// <summary>
        /// apple_shop_consumable_id gets a new list; the other copied fields are values or strings
        /// taken as they are.
        /// </summary>
        public tbl_shop Clone()
        {
            return new tbl_shop() {
                id = id,
                apple_shop_consumable_id = new List<string>(apple_shop_consumable_id),
                purchase_location_id = purchase_location_id,
                sales_start_offset_date = sales_start_offset_date,
                sales_end_offset_date = sales_end_offset_date,
                sales_form_id = sales_form_id,
                sales_time = sales_time,
                gift_time = gift_time,
                display_order = display_order,
                push_start_time = push_start_time,
                push_end_time = push_end_time,
                guide_text = guide_text,
                sys_message_send_type = sys_message_send_type,
                pop_type = pop_type,
                price = price,
            };
        }
    }
    [System.Serializable]
    public class tbl_shop_goods_code : PropertyT<uint>
    {
        public string code;
        public string event_text;
        public string google, apple;
        /// <summary>
        /// productId and PriceID both return google, so either name reads or writes that one
        /// string; apple has no second name.
        /// </summary>
        public ref string productId { get { return ref google; } }
        public ref string PriceID { get { return ref google; } }

        public tbl_shop_goods_code(){
        }

        public tbl_shop_goods_code Clone()
        {
            return new tbl_shop_goods_code() {
                id = id,
                code = code,
                event_text = event_text,
            };
        }
    }
}
