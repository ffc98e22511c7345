/*
 * Rows for three settings tables: options, server and shards. Each is a serializable class with
 * public fields, an empty constructor and a Clone that returns a new row with the same values in
 * every field. Clone gives update_notice_time_list its own new list.
 */
using System.Collections.Generic;

namespace sys {
    [System.Serializable]
    public class tbl_option
    {
        public uint key;
        public long counter;
        public long user_id;
        /// <summary>
        /// last_update_time is kept as a long, not as a DateTime like the times in the other two
        /// rows.
        /// </summary>
        public long last_update_time;
        public string platform;
        public string client_version;
        public string serial_key;
        public string install_id;

        public tbl_option(){
        }

        public tbl_option Clone()
        {
            return new tbl_option() {
                key = key,
                counter = counter,
                user_id = user_id,
                last_update_time = last_update_time,
                platform = platform,
                client_version = client_version,
                serial_key = serial_key,
                install_id = install_id,
            };
        }
    }
    [System.Serializable]
    public class tbl_server
    {
        /// <summary>
        /// A signed int, so the adjustment can be negative.
        /// </summary>
        public int server_time_adjust;
        public string server_name;
        public System.DateTime service_start_time;
        public byte read_off_max_count;
        public string servex_url;
        /// <summary>
        /// Starts empty. Clone copies it into a new list, and its DateTime entries are values, so
        /// two rows share nothing through it.
        /// </summary>
        public List<System.DateTime> update_notice_time_list = new List<System.DateTime>();

        public tbl_server(){
        }

        public tbl_server Clone()
        {
            return new tbl_server() {
                server_time_adjust = server_time_adjust,
                server_name = server_name,
                service_start_time = service_start_time,
                read_off_max_count = read_off_max_count,
                update_notice_time_list = new List<System.DateTime>(update_notice_time_list),
                servex_url = servex_url,
            };
        }
    }
    [System.Serializable]
    public class tbl_shard
    {
        public int shard_id;
        public uint language_id;
        public string host;
        /// <summary>
        /// A ushort covers exactly 0 to 65535, the full port range.
        /// </summary>
        public ushort port;
        public string public_host;
        public string public_host_fallback;
        public string common_url;
        public uint asset_version;
        public uint server_version;
        public uint master_version;
        /// <summary>
        /// Signed, -128 to 127.
        /// </summary>
        public sbyte invite_present_send_id;
        public System.DateTime updated_at;

        public tbl_shard(){
        }

        public tbl_shard Clone()
        {
            return new tbl_shard() {
                shard_id = shard_id,
                language_id = language_id,
                host = host,
                port = port,
                public_host = public_host,
                public_host_fallback = public_host_fallback,
                common_url = common_url,
                asset_version = asset_version,
                server_version = server_version,
                master_version = master_version,
                invite_present_send_id = invite_present_send_id,
                updated_at = updated_at,
            };
        }
    }
}
