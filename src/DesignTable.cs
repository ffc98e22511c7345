/*
 * Keeps every design table in one shared LoadedObjects store and mirrors each table to an
 * encrypted cache file on the device. SetTableData routes a table name to that table's setter.
 * With LoadingType.Server, the setter takes the list it is given, adjusts the keys and writes the
 * list through SaveData. With LoadingType.File, the setter ignores the given object and reads the
 * list back through LoadData. Cache files sit under a CacheTable_ folder named for the current
 * server type, one file per table name, and are read back through a binder that admits only lists,
 * arrays, simple values and design-namespace types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using design;
using JsonFx.Json;

/// <summary>
/// Class for managing the table of the designs.
/// </summary>
public class DesignTable : Singleton<DesignTable>
{
    /// <summary>
    /// Class for the table name.
    /// </summary>
    public class TableName
    {
        /// <summary>
        /// the name of the table
        /// </summary>
        public const String ATTENDANCE = "tbl_attendance";
        /// <summary>
        /// Each constant is used twice: as a case label in SetTableData and as the cache file name
        /// in SaveData and LoadData. Renaming one therefore changes the file path, and a file saved
        /// under the old name is no longer read.
        /// </summary>
        public const String CARD = "tbl_card";
        public const String CARD_BUFF = "tbl_card_buff";
        public const String CARD_DECK_BUFF = "tbl_card_deck_buff";
        public const String CARD_DECK_BUFF_BY_CONDITION = "tbl_card_deck_buff_by_condition";
        public const String CARD_LEVEL = "tbl_card_level";
        public const String CARD_PREFIX = "tbl_card_prefix";
        public const String CARD_SKILL = "tbl_card_skill";
        public const String CARD_SKILL_AREA = "tbl_card_skill_area";
        public const String CARD_TYPE = "tbl_card_type";
        public const String CHARACTER = "tbl_character";
        public const String COMMON_VALUE = "tbl_common_value";
        public const String DIALOG = "tbl_dialog";
        public const String ERROR_MESSAGE = "tbl_error_message";
        public const String FILTER_NAME = "tbl_filter_name";
        public const String FILTER_SLANG = "tbl_filter_slang";
        public const String GRADE = "tbl_grade";
        public const String GRADE_POINT = "tbl_grade_point";
        public const String MAP = "tbl_map";
        public const String MODIFIED_TABLE = "tbl_modified_table";
        public const String RANKING_REWARD = "tbl_ranking_reward";
        public const String REWARD_PACK = "tbl_reward_pack";
        public const String REWARD_PACK_GROUP = "tbl_reward_pack_group";
        public const String SOUND = "tbl_sound";
        public const String STAGE = "tbl_stage";
        public const String STORY = "tbl_story";
        public const String TCG_BATTLE = "tbl_tcg_battle";
        public const String TCG_BATTLE_DECK = "tbl_tcg_battle_deck";
        public const String TEXT = "tbl_text";
        public const String TEXT_TYPE = "tbl_text_type";
    }
    
    /// <summary>
    /// Enum for the loading type. [Server|File]
    /// </summary>
    public enum LoadingType
    {
        /// <summary>
        /// Server is 0 and File is 1. Each setter tests only these two values, so any other integer
        /// cast to LoadingType leaves the table unchanged and writes no file.
        /// </summary>
        Server = 0, File,
    }
    
    /// <summary>
    /// The one store behind every accessor below. Setters replace the Table lists inside it but
    /// never replace the store itself, so a reference to it held elsewhere stays current.
    /// </summary>
    private design.LoadedObjects _loadedObjects = new LoadedObjects();
    
    public design.LoadedObjects LoadedObjects
    {
        get { return _loadedObjects; }
    }
    /// <summary>
    /// Tables, Data, data, tbl_bit and File are aliases that return the same instance as
    /// LoadedObjects.
    /// </summary>
    public design.LoadedObjects Tables { get { return _loadedObjects; } }
    public design.LoadedObjects Data { get { return _loadedObjects; } }
    public design.LoadedObjects data { get { return _loadedObjects; } }
    public design.LoadedObjects tbl_bit { get { return _loadedObjects; } }
    /// <summary>
    /// Inside DesignTable, the simple name File binds to this property rather than to
    /// System.IO.File.
    /// </summary>
    public design.LoadedObjects File { get { return _loadedObjects; } }
    /// <summary>
    /// Returns the store's card_skill member. SetCardSkill assigns Tbl_CardSkill, and nothing in
    /// this class assigns card_skill.
    /// </summary>
    public design.Loaded_card_skill tbl_card_skill { get { return _loadedObjects.card_skill; } }

    /// <summary>
    /// Entry point for filling one table. ele is read only when type is Server; with File, the
    /// contents come from the cache file and ele may be anything, including null.
    /// </summary>
    public void SetTableData(Object ele, String tableName, LoadingType type)
    {
        // The match on the string is exact and case-sensitive. An unknown name such as "TBL_CARD"
        // or "tbl_cards" matches no case, so the call returns without error and nothing is loaded
        // or saved.
        switch (tableName)
        {
        case TableName.ATTENDANCE:
            SetAttendance(ele, type);
            break;
        case TableName.CARD:
            SetCard(ele, type);
            break;
        case TableName.CARD_BUFF:
            SetCardBuff(ele, type);
            break;
        case TableName.CARD_DECK_BUFF:
            SetCardDeckBuff(ele, type);
            break;
        case TableName.CARD_DECK_BUFF_BY_CONDITION:
            SetCardDeckBuffByCondition(ele, type);
            break;
        case TableName.CARD_LEVEL:
            SetCardLevel(ele, type);
            break;
        case TableName.CARD_PREFIX:
            SetCardPrefix(ele, type);
            break;
        case TableName.CARD_SKILL:
            SetCardSkill(ele, type);
            break;
        case TableName.CARD_SKILL_AREA:
            SetCardSkillArea(ele, type);
            break;
        case TableName.CARD_TYPE:
            SetCardType(ele, type);
            break;
        case TableName.CHARACTER:
            SetCharacter(ele, type);
            break;
        case TableName.COMMON_VALUE:
            SetCommonValue(ele, type);
            break;
        case TableName.DIALOG:
            SetDialog(ele, type);
            break;
        case TableName.ERROR_MESSAGE:
            SetErrorMessage(ele, type);
            break;
        case TableName.FILTER_NAME:
            SetFilterName(ele, type);
            break;
        case TableName.FILTER_SLANG:
            SetFilterSlang(ele, type);
            break;
        case TableName.GRADE:
            SetGrade(ele, type);
            break;
        case TableName.GRADE_POINT:
            SetGradePoint(ele, type);
            break;
        case TableName.MAP:
            SetMap(ele, type);
            break;
        case TableName.MODIFIED_TABLE:
            SetModifiedTable(ele, type);
            break;
        case TableName.RANKING_REWARD:
            SetRankingReward(ele, type);
            break;
        case TableName.REWARD_PACK:
            SetRewardPack(ele, type);
            break;
        case TableName.REWARD_PACK_GROUP:
            SetRewardPackGroup(ele, type);
            break;
        case TableName.SOUND:
            SetSound(ele, type);
            break;
        case TableName.STAGE:
            SetStage(ele, type);
            break;
        case TableName.STORY:
            SetStory(ele, type);
            break;
        case TableName.TCG_BATTLE:
            SetTcgBattle(ele, type);
            break;
        case TableName.TCG_BATTLE_DECK:
            SetTcgBattleDeck(ele, type);
            break;
        case TableName.TEXT:
            SetText(ele, type);
            break;
        case TableName.TEXT_TYPE:
            SetTextType(ele, type);
            break;
        }
    }
    
    /// <summary>
    /// Reads the cache file for tableName, decrypts it and deserializes the object graph. The
    /// caller casts the result to the expected list type. Exceptions from opening, decrypting or
    /// deserializing propagate to the setter and on to SetTableData's caller.
    /// </summary>
    private Object LoadData(String tableName)
    {
        var tempTable = (Object)null;

        // The folder depends on the current server type, so each server keeps its own cache. For
        // "tbl_card" the path ends in CacheTable_ followed by the server type, a slash and
        // tbl_card, the same path SaveData builds.
        String path = UtilFile.PathForDocumentsFile("CacheTable_" + DontDestroy<SendPacket>.Instance.CurrentServerType + "/");
        path = Util.StringFormat("{0}{1}", path, tableName);

        // FileMode.Open throws FileNotFoundException if no file exists yet. For example, asking
        // for File mode before any Server load of that table for the current server type fails
        // here.
        FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
        MemoryStream stream = new MemoryStream();

        // The buffer is sized to the whole file, and the (int) cast requires the file length to
        // fit in an int.
        byte[] bytes = new byte[file.Length];
        file.Read(bytes, 0, (int)file.Length);

        // Must undo the EncryptBytes call in SaveData on the same DESC object. Otherwise the bytes
        // passed to the formatter are not the serialized list.
        byte[] DecryptBuff = SecurityManager.DESC.DecryptBytes(bytes);
        stream.Write(DecryptBuff, 0, DecryptBuff.Length);
        // Write leaves the position at the end of the stream, and Deserialize reads from the
        // current position. Without this rewind, it would find no data.
        stream.Seek(0, SeekOrigin.Begin);

        BinaryFormatter formatter = new BinaryFormatter();
        // The binder has to be set before Deserialize, because the formatter asks it to resolve
        // every type named in the stream, including the list type itself.
        formatter.Binder = new TableBinder();
        tempTable = formatter.Deserialize(stream);

        stream.Close();
        file.Close();
        return tempTable;
    }

    /// <summary>
    /// Restricts cached table data to design types, lists and simple values.
    /// </summary>
    private sealed class TableBinder : SerializationBinder
    {
        /// <summary>
        /// Called once for each type name in the stream. It resolves the name with its assembly and
        /// throws SerializationException unless the type passes IsAllowed, which aborts the whole
        /// Deserialize call in LoadData.
        /// </summary>
        public override Type BindToType(String assemblyName, String typeName)
        {
            // Type.GetType returns null when the name cannot be resolved, and that case raises the
            // same exception as a disallowed type.
            Type t = Type.GetType(typeName + ", " + assemblyName);
            if (t == null || !IsAllowed(t))
                throw new SerializationException("Type not allowed in table cache: " + typeName);
            return t;
        }

        /// <summary>
        /// Decides recursively whether a type may appear in a cache file. Any row field whose type
        /// is outside this set makes LoadData throw for that table. For example, a Dictionary field
        /// or a Nullable&lt;int&gt; field is rejected because both are generic types other than
        /// List&lt;&gt;.
        /// </summary>
        private static bool IsAllowed(Type t)
        {
            // Arrays are judged by their element type. For example, int[] passes because int is
            // primitive, and tbl_card[] passes because tbl_card is in the design namespace.
            if (t.IsArray)
                return IsAllowed(t.GetElementType());
            if (t.IsGenericType)
            {
                // List<> is the only generic definition admitted. Its arguments are then checked
                // the same way, so List<List<int>> passes after two levels of recursion, while
                // Queue<int> fails here.
                if (t.GetGenericTypeDefinition() != typeof(List<>))
                    return false;
                foreach (Type a in t.GetGenericArguments())
                {
                    if (!IsAllowed(a))
                        return false;
                }
                return true;
            }
            // Leaf types admitted: primitives, enums, string, DateTime, decimal, and any type
            // whose namespace is exactly "design". A type in a sub-namespace such as design.x does
            // not match this comparison.
            return t.IsPrimitive || t.IsEnum || t == typeof(String) || t == typeof(DateTime)
                || t == typeof(decimal) || t.Namespace == "design";
        }
    }
    
    /// <summary>
    /// Writes one table to the same per-server path LoadData reads. Serializing needs no binder;
    /// the type rules apply only when the file is read back.
    /// </summary>
    private void SaveData(String tableName, Object table)
    {
        String path = UtilFile.PathForDocumentsFile("CacheTable_" + DontDestroy<SendPacket>.Instance.CurrentServerType + "/");
        path = Util.StringFormat("{0}{1}", path, tableName);

        // FileMode.Create makes a new file or truncates an existing one, so each save fully
        // replaces the previous cache for that table.
        FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write);
        MemoryStream stream = new MemoryStream();

        BinaryFormatter formatter = new BinaryFormatter();
        // Serializing into memory first lets the whole payload be encrypted in a single
        // EncryptBytes call before anything reaches the file.
        formatter.Serialize(stream, table);

        byte[] buff = stream.ToArray();

        // LoadData must later decrypt with DecryptBytes on the same DESC object. The file on disk
        // holds only the encrypted bytes.
        byte[] encryptBuff = SecurityManager.DESC.EncryptBytes(buff);
        file.Write(encryptBuff, 0, encryptBuff.Length);

        stream.Close();
        file.Close();
    }
    
    /// <summary>
    /// Pattern shared by every setter below. In Server mode it clears the old list, takes ele,
    /// calls AdjustKey, then saves. In File mode it clears the old list, loads from the cache, then
    /// calls AdjustKey.
    /// </summary>
    private void SetAttendance(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            // Empties the previous list object in place before it is replaced, so any other code
            // still holding that old list sees it empty.
            _loadedObjects.Tbl_Attendance.Table.Clear();
            // A direct cast throws InvalidCastException if ele is some other type. A null ele
            // passes the cast and is assigned as null.
            _loadedObjects.Tbl_Attendance.Table = (List<design.tbl_attendance>)ele;
            // AdjustKey runs only after Table has been replaced, so it works on the new rows
            // rather than the old ones.
            _loadedObjects.Tbl_Attendance.AdjustKey();
            // Only the Table list is persisted. Whatever AdjustKey derives is not written and is
            // rebuilt by calling AdjustKey again after a File load.
            SaveData(TableName.ATTENDANCE, _loadedObjects.Tbl_Attendance.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_Attendance.Table.Clear();
            // The as operator yields null instead of throwing when the cached object is not a
            // List<tbl_attendance>. A missing or undecryptable file still throws from LoadData.
            _loadedObjects.Tbl_Attendance.Table = LoadData(TableName.ATTENDANCE) as List<design.tbl_attendance>; ;
            _loadedObjects.Tbl_Attendance.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_card rows, cached under the CARD name.
    /// </summary>
    private void SetCard(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_Card.Table.Clear();
            _loadedObjects.Tbl_Card.Table = (List<design.tbl_card>)ele;
            _loadedObjects.Tbl_Card.AdjustKey();
            SaveData(TableName.CARD, _loadedObjects.Tbl_Card.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_Card.Table.Clear();
            _loadedObjects.Tbl_Card.Table = LoadData(TableName.CARD) as List<design.tbl_card>;
            _loadedObjects.Tbl_Card.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_card_buff rows, cached under the CARD_BUFF name.
    /// </summary>
    private void SetCardBuff(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_CardBuff.Table.Clear();
            _loadedObjects.Tbl_CardBuff.Table = (List<design.tbl_card_buff>)ele;
            _loadedObjects.Tbl_CardBuff.AdjustKey();
            SaveData(TableName.CARD_BUFF, _loadedObjects.Tbl_CardBuff.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_CardBuff.Table.Clear();
            _loadedObjects.Tbl_CardBuff.Table = LoadData(TableName.CARD_BUFF) as List<design.tbl_card_buff>;
            _loadedObjects.Tbl_CardBuff.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_card_deck_buff rows, cached under the CARD_DECK_BUFF name.
    /// </summary>
    private void SetCardDeckBuff(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_CardDeckBuff.Table.Clear();
            _loadedObjects.Tbl_CardDeckBuff.Table = (List<design.tbl_card_deck_buff>)ele;
            _loadedObjects.Tbl_CardDeckBuff.AdjustKey();
            SaveData(TableName.CARD_DECK_BUFF, _loadedObjects.Tbl_CardDeckBuff.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_CardDeckBuff.Table.Clear();
            _loadedObjects.Tbl_CardDeckBuff.Table = LoadData(TableName.CARD_DECK_BUFF) as List<design.tbl_card_deck_buff>;
            _loadedObjects.Tbl_CardDeckBuff.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_card_deck_buff_by_condition rows, cached under the
    /// CARD_DECK_BUFF_BY_CONDITION name.
    /// </summary>
    private void SetCardDeckBuffByCondition(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_CardDeckBuffByCondition.Table.Clear();
            _loadedObjects.Tbl_CardDeckBuffByCondition.Table = (List<design.tbl_card_deck_buff_by_condition>)ele;
            _loadedObjects.Tbl_CardDeckBuffByCondition.AdjustKey();
            SaveData(TableName.CARD_DECK_BUFF_BY_CONDITION, _loadedObjects.Tbl_CardDeckBuffByCondition.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_CardDeckBuffByCondition.Table.Clear();
            _loadedObjects.Tbl_CardDeckBuffByCondition.Table = LoadData(TableName.CARD_DECK_BUFF_BY_CONDITION) as List<design.tbl_card_deck_buff_by_condition>;
            _loadedObjects.Tbl_CardDeckBuffByCondition.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_card_level rows, cached under the CARD_LEVEL name.
    /// </summary>
    private void SetCardLevel(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_CardLevel.Table.Clear();
            _loadedObjects.Tbl_CardLevel.Table = (List<design.tbl_card_level>)ele;
            _loadedObjects.Tbl_CardLevel.AdjustKey();
            SaveData(TableName.CARD_LEVEL, _loadedObjects.Tbl_CardLevel.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_CardLevel.Table.Clear();
            _loadedObjects.Tbl_CardLevel.Table = LoadData(TableName.CARD_LEVEL) as List<design.tbl_card_level>;
            _loadedObjects.Tbl_CardLevel.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_card_prefix rows, cached under the CARD_PREFIX name.
    /// </summary>
    private void SetCardPrefix(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_CardPrefix.Table.Clear();
            _loadedObjects.Tbl_CardPrefix.Table = (List<design.tbl_card_prefix>)ele;
            _loadedObjects.Tbl_CardPrefix.AdjustKey();
            SaveData(TableName.CARD_PREFIX, _loadedObjects.Tbl_CardPrefix.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_CardPrefix.Table.Clear();
            _loadedObjects.Tbl_CardPrefix.Table = LoadData(TableName.CARD_PREFIX) as List<design.tbl_card_prefix>;
            _loadedObjects.Tbl_CardPrefix.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_card_skill rows. It fills Tbl_CardSkill, which is a different member from
    /// the one the tbl_card_skill property returns.
    /// </summary>
    private void SetCardSkill(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_CardSkill.Table.Clear();
            _loadedObjects.Tbl_CardSkill.Table = (List<design.tbl_card_skill>)ele;
            _loadedObjects.Tbl_CardSkill.AdjustKey();
            SaveData(TableName.CARD_SKILL, _loadedObjects.Tbl_CardSkill.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_CardSkill.Table.Clear();
            _loadedObjects.Tbl_CardSkill.Table = LoadData(TableName.CARD_SKILL) as List<design.tbl_card_skill>;
            _loadedObjects.Tbl_CardSkill.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_card_skill_area rows, cached under the CARD_SKILL_AREA name.
    /// </summary>
    private void SetCardSkillArea(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_CardSkillArea.Table.Clear();
            _loadedObjects.Tbl_CardSkillArea.Table = (List<design.tbl_card_skill_area>)ele;
            _loadedObjects.Tbl_CardSkillArea.AdjustKey();
            SaveData(TableName.CARD_SKILL_AREA, _loadedObjects.Tbl_CardSkillArea.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_CardSkillArea.Table.Clear();
            _loadedObjects.Tbl_CardSkillArea.Table = LoadData(TableName.CARD_SKILL_AREA) as List<design.tbl_card_skill_area>;
            _loadedObjects.Tbl_CardSkillArea.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_card_type rows, cached under the CARD_TYPE name.
    /// </summary>
    private void SetCardType(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_CardType.Table.Clear();
            _loadedObjects.Tbl_CardType.Table = (List<design.tbl_card_type>)ele;
            _loadedObjects.Tbl_CardType.AdjustKey();
            SaveData(TableName.CARD_TYPE, _loadedObjects.Tbl_CardType.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_CardType.Table.Clear();
            _loadedObjects.Tbl_CardType.Table = LoadData(TableName.CARD_TYPE) as List<design.tbl_card_type>;
            _loadedObjects.Tbl_CardType.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_character rows, cached under the CHARACTER name.
    /// </summary>
    private void SetCharacter(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_Character.Table.Clear();
            _loadedObjects.Tbl_Character.Table = (List<design.tbl_character>)ele;
            _loadedObjects.Tbl_Character.AdjustKey();
            SaveData(TableName.CHARACTER, _loadedObjects.Tbl_Character.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_Character.Table.Clear();
            _loadedObjects.Tbl_Character.Table = LoadData(TableName.CHARACTER) as List<design.tbl_character>;
            _loadedObjects.Tbl_Character.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_common_value rows, cached under the COMMON_VALUE name.
    /// </summary>
    private void SetCommonValue(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_CommonValue.Table.Clear();
            _loadedObjects.Tbl_CommonValue.Table = (List<design.tbl_common_value>)ele;
            _loadedObjects.Tbl_CommonValue.AdjustKey();
            SaveData(TableName.COMMON_VALUE, _loadedObjects.Tbl_CommonValue.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_CommonValue.Table.Clear();
            _loadedObjects.Tbl_CommonValue.Table = LoadData(TableName.COMMON_VALUE) as List<design.tbl_common_value>;
            _loadedObjects.Tbl_CommonValue.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_dialog rows, cached under the DIALOG name.
    /// </summary>
    private void SetDialog(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_Dialog.Table.Clear();
            _loadedObjects.Tbl_Dialog.Table = (List<design.tbl_dialog>)ele;
            _loadedObjects.Tbl_Dialog.AdjustKey();
            SaveData(TableName.DIALOG, _loadedObjects.Tbl_Dialog.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_Dialog.Table.Clear();
            _loadedObjects.Tbl_Dialog.Table = LoadData(TableName.DIALOG) as List<design.tbl_dialog>;
            _loadedObjects.Tbl_Dialog.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_error_message rows, cached under the ERROR_MESSAGE name.
    /// </summary>
    private void SetErrorMessage(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_ErrorMessage.Table.Clear();
            _loadedObjects.Tbl_ErrorMessage.Table = (List<design.tbl_error_message>)ele;
            _loadedObjects.Tbl_ErrorMessage.AdjustKey();
            SaveData(TableName.ERROR_MESSAGE, _loadedObjects.Tbl_ErrorMessage.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_ErrorMessage.Table.Clear();
            _loadedObjects.Tbl_ErrorMessage.Table = LoadData(TableName.ERROR_MESSAGE) as List<design.tbl_error_message>;
            _loadedObjects.Tbl_ErrorMessage.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_filter_name rows, cached under the FILTER_NAME name.
    /// </summary>
    private void SetFilterName(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_FilterName.Table.Clear();
            _loadedObjects.Tbl_FilterName.Table = (List<design.tbl_filter_name>)ele;
            _loadedObjects.Tbl_FilterName.AdjustKey();
            SaveData(TableName.FILTER_NAME, _loadedObjects.Tbl_FilterName.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_FilterName.Table.Clear();
            _loadedObjects.Tbl_FilterName.Table = LoadData(TableName.FILTER_NAME) as List<design.tbl_filter_name>;
            _loadedObjects.Tbl_FilterName.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_filter_slang rows, cached under the FILTER_SLANG name.
    /// </summary>
    private void SetFilterSlang(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_FilterSlang.Table.Clear();
            _loadedObjects.Tbl_FilterSlang.Table = (List<design.tbl_filter_slang>)ele;
            _loadedObjects.Tbl_FilterSlang.AdjustKey();
            SaveData(TableName.FILTER_SLANG, _loadedObjects.Tbl_FilterSlang.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_FilterSlang.Table.Clear();
            _loadedObjects.Tbl_FilterSlang.Table = LoadData(TableName.FILTER_SLANG) as List<design.tbl_filter_slang>;
            _loadedObjects.Tbl_FilterSlang.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_grade rows, cached under the GRADE name.
    /// </summary>
    private void SetGrade(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_Grade.Table.Clear();
            _loadedObjects.Tbl_Grade.Table = (List<design.tbl_grade>)ele;
            _loadedObjects.Tbl_Grade.AdjustKey();
            SaveData(TableName.GRADE, _loadedObjects.Tbl_Grade.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_Grade.Table.Clear();
            _loadedObjects.Tbl_Grade.Table = LoadData(TableName.GRADE) as List<design.tbl_grade>;
            _loadedObjects.Tbl_Grade.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_grade_point rows, cached under the GRADE_POINT name.
    /// </summary>
    private void SetGradePoint(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_GradePoint.Table.Clear();
            _loadedObjects.Tbl_GradePoint.Table = (List<design.tbl_grade_point>)ele;
            _loadedObjects.Tbl_GradePoint.AdjustKey();
            SaveData(TableName.GRADE_POINT, _loadedObjects.Tbl_GradePoint.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_GradePoint.Table.Clear();
            _loadedObjects.Tbl_GradePoint.Table = LoadData(TableName.GRADE_POINT) as List<design.tbl_grade_point>;
            _loadedObjects.Tbl_GradePoint.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_map rows, cached under the MAP name.
    /// </summary>
    private void SetMap(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_Map.Table.Clear();
            _loadedObjects.Tbl_Map.Table = (List<design.tbl_map>)ele;
            _loadedObjects.Tbl_Map.AdjustKey();
            SaveData(TableName.MAP, _loadedObjects.Tbl_Map.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_Map.Table.Clear();
            _loadedObjects.Tbl_Map.Table = LoadData(TableName.MAP) as List<design.tbl_map>;
            _loadedObjects.Tbl_Map.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_modified_table rows. This table is cached like any other under the
    /// MODIFIED_TABLE name.
    /// </summary>
    private void SetModifiedTable(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_ModifiedTable.Table.Clear();
            _loadedObjects.Tbl_ModifiedTable.Table = (List<design.tbl_modified_table>)ele;
            _loadedObjects.Tbl_ModifiedTable.AdjustKey();
            SaveData(TableName.MODIFIED_TABLE, _loadedObjects.Tbl_ModifiedTable.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_ModifiedTable.Table.Clear();
            _loadedObjects.Tbl_ModifiedTable.Table = LoadData(TableName.MODIFIED_TABLE) as List<design.tbl_modified_table>;
            _loadedObjects.Tbl_ModifiedTable.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_ranking_reward rows, cached under the RANKING_REWARD name.
    /// </summary>
    private void SetRankingReward(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_RankingReward.Table.Clear();
            _loadedObjects.Tbl_RankingReward.Table = (List<design.tbl_ranking_reward>)ele;
            _loadedObjects.Tbl_RankingReward.AdjustKey();
            SaveData(TableName.RANKING_REWARD, _loadedObjects.Tbl_RankingReward.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_RankingReward.Table.Clear();
            _loadedObjects.Tbl_RankingReward.Table = LoadData(TableName.RANKING_REWARD) as List<design.tbl_ranking_reward>;
            _loadedObjects.Tbl_RankingReward.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_reward_pack rows, cached under the REWARD_PACK name.
    /// </summary>
    private void SetRewardPack(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_RewardPack.Table.Clear();
            _loadedObjects.Tbl_RewardPack.Table = (List<design.tbl_reward_pack>)ele;
            _loadedObjects.Tbl_RewardPack.AdjustKey();
            SaveData(TableName.REWARD_PACK, _loadedObjects.Tbl_RewardPack.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_RewardPack.Table.Clear();
            _loadedObjects.Tbl_RewardPack.Table = LoadData(TableName.REWARD_PACK) as List<design.tbl_reward_pack>;
            _loadedObjects.Tbl_RewardPack.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_reward_pack_group rows, cached under the REWARD_PACK_GROUP name.
    /// </summary>
    private void SetRewardPackGroup(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_RewardPackGroup.Table.Clear();
            _loadedObjects.Tbl_RewardPackGroup.Table = (List<design.tbl_reward_pack_group>)ele;
            _loadedObjects.Tbl_RewardPackGroup.AdjustKey();
            SaveData(TableName.REWARD_PACK_GROUP, _loadedObjects.Tbl_RewardPackGroup.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_RewardPackGroup.Table.Clear();
            _loadedObjects.Tbl_RewardPackGroup.Table = LoadData(TableName.REWARD_PACK_GROUP) as List<design.tbl_reward_pack_group>;
            _loadedObjects.Tbl_RewardPackGroup.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_sound rows, cached under the SOUND name.
    /// </summary>
    private void SetSound(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_Sound.Table.Clear();
            _loadedObjects.Tbl_Sound.Table = (List<design.tbl_sound>)ele;
            _loadedObjects.Tbl_Sound.AdjustKey();
            SaveData(TableName.SOUND, _loadedObjects.Tbl_Sound.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_Sound.Table.Clear();
            _loadedObjects.Tbl_Sound.Table = LoadData(TableName.SOUND) as List<design.tbl_sound>;
            _loadedObjects.Tbl_Sound.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_stage rows, cached under the STAGE name.
    /// </summary>
    private void SetStage(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_Stage.Table.Clear();
            _loadedObjects.Tbl_Stage.Table = (List<design.tbl_stage>)ele;
            _loadedObjects.Tbl_Stage.AdjustKey();
            SaveData(TableName.STAGE, _loadedObjects.Tbl_Stage.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_Stage.Table.Clear();
            _loadedObjects.Tbl_Stage.Table = LoadData(TableName.STAGE) as List<design.tbl_stage>;
            _loadedObjects.Tbl_Stage.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_story rows, cached under the STORY name.
    /// </summary>
    private void SetStory(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_Story.Table.Clear();
            _loadedObjects.Tbl_Story.Table = (List<design.tbl_story>)ele;
            _loadedObjects.Tbl_Story.AdjustKey();
            SaveData(TableName.STORY, _loadedObjects.Tbl_Story.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_Story.Table.Clear();
            _loadedObjects.Tbl_Story.Table = LoadData(TableName.STORY) as List<design.tbl_story>;
            _loadedObjects.Tbl_Story.AdjustKey(); ;
        }
    }
    
    /// <summary>
    /// Same flow for tbl_tcg_battle rows, cached under the TCG_BATTLE name.
    /// </summary>
    private void SetTcgBattle(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_TcgBattle.Table.Clear();
            _loadedObjects.Tbl_TcgBattle.Table = (List<design.tbl_tcg_battle>)ele;
            _loadedObjects.Tbl_TcgBattle.AdjustKey();
            SaveData(TableName.TCG_BATTLE, _loadedObjects.Tbl_TcgBattle.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_TcgBattle.Table.Clear();
            _loadedObjects.Tbl_TcgBattle.Table = LoadData(TableName.TCG_BATTLE) as List<design.tbl_tcg_battle>;
            _loadedObjects.Tbl_TcgBattle.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_tcg_battle_deck rows, cached under the TCG_BATTLE_DECK name.
    /// </summary>
    private void SetTcgBattleDeck(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_TcgBattleDeck.Table.Clear();
            _loadedObjects.Tbl_TcgBattleDeck.Table = (List<design.tbl_tcg_battle_deck>)ele;
            _loadedObjects.Tbl_TcgBattleDeck.AdjustKey();
            SaveData(TableName.TCG_BATTLE_DECK, _loadedObjects.Tbl_TcgBattleDeck.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_TcgBattleDeck.Table.Clear();
            _loadedObjects.Tbl_TcgBattleDeck.Table = LoadData(TableName.TCG_BATTLE_DECK) as List<design.tbl_tcg_battle_deck>;
            _loadedObjects.Tbl_TcgBattleDeck.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_text rows, cached under the TEXT name.
    /// </summary>
    private void SetText(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_Text.Table.Clear();
            _loadedObjects.Tbl_Text.Table = (List<design.tbl_text>)ele;
            _loadedObjects.Tbl_Text.AdjustKey();
            SaveData(TableName.TEXT, _loadedObjects.Tbl_Text.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_Text.Table.Clear();
            _loadedObjects.Tbl_Text.Table = LoadData(TableName.TEXT) as List<design.tbl_text>;
            _loadedObjects.Tbl_Text.AdjustKey();
        }
    }
    
    /// <summary>
    /// Same flow for tbl_text_type rows, cached under the TEXT_TYPE name. It is the last case that
    /// SetTableData routes.
    /// </summary>
    private void SetTextType(Object ele, LoadingType type)
    {
        if (type == LoadingType.Server)
        {
            _loadedObjects.Tbl_TextType.Table.Clear();
            _loadedObjects.Tbl_TextType.Table = (List<design.tbl_text_type>)ele;
            _loadedObjects.Tbl_TextType.AdjustKey();
            SaveData(TableName.TEXT_TYPE, _loadedObjects.Tbl_TextType.Table);
        }
        else if (type == LoadingType.File)
        {
            _loadedObjects.Tbl_TextType.Table.Clear();
            _loadedObjects.Tbl_TextType.Table = LoadData(TableName.TEXT_TYPE) as List<design.tbl_text_type>;
            _loadedObjects.Tbl_TextType.AdjustKey();
        }
    }
}
