/*
 * Row types for the design tables. Each class is one serializable record with public fields, an
 * empty constructor and a Clone that builds a new row from its fields. List fields start as empty
 * lists rather than null, and Clone gives the copy its own new list, so adding to or removing from
 * one row's list leaves the other's alone. The elements are uint or string and can't be changed in
 * place. tbl_reward_pack also has ref properties that are second names for its fields, so a write
 * through either name changes the same storage.
 */
using System.Collections.Generic;

namespace design {
    [System.Serializable]
    public class tbl_map_inc_probability
    {
        public uint service_day;
        public uint big_end_inc_probability;
        public uint small_end_inc_probability;
        public uint id, inc_s_grade_prob, inc_a_grade_prob;

        public tbl_map_inc_probability(){
        }

        /// <summary>
        /// The new row holds service_day and both end probabilities taken from this one.
        /// </summary>
        public tbl_map_inc_probability Clone()
        {
            return new tbl_map_inc_probability() {
                service_day = service_day,
                big_end_inc_probability = big_end_inc_probability,
                small_end_inc_probability = small_end_inc_probability,
            };
        }
    }
    [System.Serializable]
    public class tbl_modified_table
    {
        public uint id;
        public uint version;
        public string table_name;
        /// <summary>
        /// DateTime is a value type, so Clone's copy of update_time is independent of this row.
        /// </summary>
        public System.DateTime update_time;

        public tbl_modified_table(){
        }

        public tbl_modified_table Clone()
        {
            return new tbl_modified_table() {
                id = id,
                version = version,
                table_name = table_name,
                update_time = update_time,
            };
        }
    }
    [System.Serializable]
    public class tbl_ranking_reward
    {
        public uint id;
        public uint min_value;
        public uint max_value;
        /// <summary>
        /// Empty by default, so a row with no groups can be enumerated without a null check.
        /// </summary>
        public List<uint> reward_pack_group_id = new List<uint>();

        public tbl_ranking_reward(){
        }

        /// <summary>
        /// The copy gets a new list with the same ids, so later changes to either row's list don't
        /// show in the other.
        /// </summary>
        public tbl_ranking_reward Clone()
        {
            return new tbl_ranking_reward() {
                id = id,
                min_value = min_value,
                max_value = max_value,
                reward_pack_group_id = new List<uint>(reward_pack_group_id),
            };
        }
    }
    [System.Serializable]
    public class tbl_reward_pack
    {
        public uint reward_pack_group_id;
        public uint reward_pack_id;
        public byte min_pack;
        public byte max_pack;
        public uint reward_type_id;
        public byte bonus_pack_flag;
        public uint reward_id;
        public uint reward_value;
        public uint reward_limit_value;
        public uint reward_lottery_probability;
        /// <summary>
        /// id is another name for reward_pack_id: the ref getter hands back the field itself, so
        /// row.id = 5 sets reward_pack_id to 5.
        /// </summary>
        public ref uint id { get { return ref reward_pack_id; } }
        /// <summary>
        /// group_id likewise reads and writes reward_pack_group_id.
        /// </summary>
        public ref uint group_id { get { return ref reward_pack_group_id; } }
        public uint order_no, value_id, count;
        public byte object_type, card_grade;
        /// <summary>
        /// count_min and count_max are the same storage as min_pack and max_pack; both are bytes,
        /// so they hold 0 to 255.
        /// </summary>
        public ref byte count_min { get { return ref min_pack; } }
        public ref byte count_max { get { return ref max_pack; } }
        /// <summary>
        /// probability reads and writes reward_lottery_probability directly.
        /// </summary>
        public ref uint probability { get { return ref reward_lottery_probability; } }

        public tbl_reward_pack(){
        }

        /// <summary>
        /// The ref properties need no copy of their own: on the copy they point at the copy's
        /// fields.
        /// </summary>
        public tbl_reward_pack Clone()
        {
            return new tbl_reward_pack() {
                reward_pack_group_id = reward_pack_group_id,
                reward_pack_id = reward_pack_id,
                min_pack = min_pack,
                max_pack = max_pack,
                reward_type_id = reward_type_id,
                bonus_pack_flag = bonus_pack_flag,
                reward_id = reward_id,
                reward_value = reward_value,
                reward_limit_value = reward_limit_value,
                reward_lottery_probability = reward_lottery_probability,
            };
        }
    }
    [System.Serializable]
    public class tbl_reward_pack_group
    {
        public uint id;
        /// <summary>
        /// name is a uint, not text; tbl_shop.names uses it as the key into the text table's
        /// dictionary to get the words.
        /// </summary>
        public uint name;
        public byte give_type;
        public byte is_icon;
        public string icon;

        public tbl_reward_pack_group(){
        }

        public tbl_reward_pack_group Clone()
        {
            return new tbl_reward_pack_group() {
                id = id,
                name = name,
                give_type = give_type,
                is_icon = is_icon,
                icon = icon,
            };
        }
    }
    [System.Serializable]
    public class tbl_sound
    {
        public uint id;
        public string file;
        public byte is_loop;
        public byte is_bgm;
        public uint volume;

        public tbl_sound(){
        }

        public tbl_sound Clone()
        {
            return new tbl_sound() {
                id = id,
                file = file,
                is_loop = is_loop,
                is_bgm = is_bgm,
                volume = volume,
            };
        }
    }
    [System.Serializable]
    public class tbl_stage
    {
        public uint id;
        public uint name;
        public uint group_id;
        public uint stage_date;
        public uint description;
        /// <summary>
        /// ap is a ushort, so it holds 0 to 65535, a smaller range than the uint fields around it.
        /// </summary>
        public ushort ap;
        public uint start_dialog_id;
        public uint end_dialog_id;
        public byte stage_type;
        public uint leader_card_id;
        public uint start_card_level;
        public string background_image;
        public uint sound_id;

        public tbl_stage(){
        }

        /// <summary>
        /// Copies all thirteen fields. background_image refers to the same string, and strings
        /// can't be changed in place, so the rows can't affect each other through it.
        /// </summary>
        public tbl_stage Clone()
        {
            return new tbl_stage() {
                id = id,
                name = name,
                group_id = group_id,
                stage_date = stage_date,
                description = description,
                ap = ap,
                start_dialog_id = start_dialog_id,
                end_dialog_id = end_dialog_id,
                stage_type = stage_type,
                leader_card_id = leader_card_id,
                start_card_level = start_card_level,
                background_image = background_image,
                sound_id = sound_id,
            };
        }
    }
    [System.Serializable]
    public class tbl_story
    {
        public uint id;
        public uint name;

        public tbl_story(){
        }

        public tbl_story Clone()
        {
            return new tbl_story() {
                id = id,
                name = name,
            };
        }
    }
    [System.Serializable]
    public class tbl_tcg_battle
    {
        public uint id;
        public uint win_ring_command_id;
        public uint lose_ring_command_id;
        public uint npc_character_id;
        public uint player_card_deck_id;
        public uint ai_card_deck_id;

        public tbl_tcg_battle(){
        }

        public tbl_tcg_battle Clone()
        {
            return new tbl_tcg_battle() {
                id = id,
                win_ring_command_id = win_ring_command_id,
                lose_ring_command_id = lose_ring_command_id,
                npc_character_id = npc_character_id,
                player_card_deck_id = player_card_deck_id,
                ai_card_deck_id = ai_card_deck_id,
            };
        }
    }
    [System.Serializable]
    public class tbl_tcg_battle_deck
    {
        public uint id;
        public uint name;
        public uint sound_id;
        public byte card_obtain_probability_type;
        /// <summary>
        /// card_id and sub_card_id are separate lists, and Clone copies each into its own new list.
        /// </summary>
        public List<uint> card_id = new List<uint>();
        public List<uint> sub_card_id = new List<uint>();

        public tbl_tcg_battle_deck(){
        }

        public tbl_tcg_battle_deck Clone()
        {
            return new tbl_tcg_battle_deck() {
                id = id,
                name = name,
                sound_id = sound_id,
                card_obtain_probability_type = card_obtain_probability_type,
                card_id = new List<uint>(card_id),
                sub_card_id = new List<uint>(sub_card_id),
            };
        }
    }
    [System.Serializable]
    public class tbl_text
    {
        public uint id;
        /// <summary>
        /// Several strings per id. tbl_shop.names returns this list itself, so changes made through
        /// that property land here.
        /// </summary>
        public List<string> text = new List<string>();

        public tbl_text(){
        }

        public tbl_text Clone()
        {
            return new tbl_text() {
                id = id,
                text = new List<string>(text),
            };
        }
    }
    [System.Serializable]
    public class tbl_text_type
    {
        public uint id;
        public string group_id;
        /// <summary>
        /// value_id is signed, -128 to 127, unlike the unsigned ids elsewhere in these tables.
        /// </summary>
        public sbyte value_id;
        public List<string> text = new List<string>();

        public tbl_text_type(){
        }

        public tbl_text_type Clone()
        {
            return new tbl_text_type() {
                id = id,
                group_id = group_id,
                value_id = value_id,
                text = new List<string>(text),
            };
        }
    }
}
