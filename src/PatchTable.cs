/*
 * Brings the locally stored design tables up to date with the server before the game moves on to
 * the TALMERIA_CI state. OnStart makes sure a per-server cache folder exists and reads back the
 * saved list of table versions. It then asks the server which tables have changed. DownLoadPatch
 * handles one entry of the server list per call and advances m_step. Each entry is either
 * downloaded, if the server version is newer, or loaded from file, and the next call continues the
 * walk. Update draws progress as m_step out of m_patchCount until the walk finishes, saves the
 * versions and changes state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using design;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

public class PatchTable : SingletonMonoBehaviour<PatchTable> {
    /// <summary>
    /// Prefix of the per-server cache folder name; the current server type is appended to it.
    /// </summary>
    public const string strCachePath = "CacheTable_";

    private UISprite m_loadingBar;

    private UILabel m_loadingCount;

    /// <summary>
    /// Server list of modified tables from the ReqDesignVersion reply; m_step indexes into it.
    /// </summary>
    private List<tbl_modified_table> m_patchList = new List<tbl_modified_table>();

    /// <summary>
    /// Table versions read back from the TableVersion_ file; it is left empty when the file is
    /// missing or cannot be read.
    /// </summary>
    private List<tbl_modified_table> m_fileList = new List<tbl_modified_table>();

    public int m_patchCount {
        get {
            return this.m_patchList.Count;
        }
    }

    /// <summary>
    /// Index of the next entry of m_patchList to handle; it equals m_patchCount once every entry is
    /// done.
    /// </summary>
    public int m_step { get; private set; }

    protected override void OnStart() {
        // The cache folder is kept separately for each server type, and so is the version file.
        string cachePath = UtilFile.PathForDocumentsFile("CacheTable_" + DontDestroy<SendPacket>.Ins.CurrentServerType + "/");
        if (!Directory.Exists(cachePath)) {
            Directory.CreateDirectory(cachePath);
        }
        GameObject loadingBar = Util.FindChildObject(base.gameObject, "LoadingBar");
        if (loadingBar != null) {
            this.m_loadingBar = loadingBar.GetComponent<UISprite>();
        }
        GameObject countObject = Util.FindChildObject(base.gameObject, "Count");
        if (countObject != null) {
            this.m_loadingCount = countObject.GetComponent<UILabel>();
        }
        // Saved versions must be loaded before the request is sent, so that GetFileVersion has
        // them by the time DownLoadPatch first runs.
        this.LoadTableVersion();
        DontDestroy<SendPacket>.Ins.ReqDesignVersion(delegate(object obj) {
            // The reply replaces the whole list and restarts the walk from step 0.
            this.m_patchList = (List<tbl_modified_table>)obj;
            this.m_step = 0;
            this.DownLoadPatch();
            return true;
        });
    }

    private void Update() {
        // If either the LoadingBar or the Count child was not found, no progress is drawn.
        if (this.m_loadingBar == null || this.m_loadingCount == null) {
            return;
        }
        if (this.m_patchCount == 0) {
            this.m_loadingBar.fillAmount = 0f;
            this.m_loadingCount.text = string.Empty;
        }
        else {
            // For example, step 3 of 12 gives a fill of 0.25 and the text "(3/12)".
            this.m_loadingBar.fillAmount = this.m_step / (float)this.m_patchCount;
            this.m_loadingCount.text = Util.StringFormat("({0}/{1})", new object[] {
                this.m_step,
                this.m_patchCount
            });
        }
    }

    /// <summary>
    /// Called once per entry; it finishes at once when the server list is empty, because 0 equals
    /// m_patchCount.
    /// </summary>
    public void DownLoadPatch() {
        if (this.m_step == this.m_patchCount) {
            // The version file is written only here, after every entry has been handled, so a run
            // cut short leaves the old versions on disk and the next run checks those tables
            // again.
            this.SaveTableVersion();
            Singleton<DesignDic>.Ins.AdjustKey();
            if (DontDestroy<StateManager>.Ins != null) {
                DontDestroy<StateManager>.Ins.SetState(StateManager.eState.TALMERIA_CI, MenuEnableTween.eDir.ENABLE_TO_UP, MenuEnableTween.eDir.DISABLE_TO_DOWN);
            }
            else {
            }
        }
        else {
            uint fileVersion = this.GetFileVersion(this.m_patchList[this.m_step].table_name);
            // Only a strictly newer server version triggers a download. A table missing from the
            // saved list reads as version 0, so any version above 0 is downloaded.
            if (this.m_patchList[this.m_step].version > fileVersion) {
                DontDestroy<SendPacket>.Ins.ReqGetDesignTable((int)this.m_patchList[this.m_step].id, delegate(object obj) {
                    // The entry is read at m_step before the increment, so the stored table name
                    // matches the table that was requested.
                    Singleton<DesignTable>.Ins.SetTableData(obj, this.m_patchList[this.m_step].table_name, DesignTable.LoadingType.Server);
                    this.m_step++;
                    this.DownLoadPatch();
                    return true;
                });
            }
            else {
                Util.Log(this.m_patchList[this.m_step].table_name + " - PatchVer : " + this.m_patchList[this.m_step].version + ", FileVer : " + fileVersion);
                Singleton<DesignTable>.Ins.SetTableData(null, this.m_patchList[this.m_step].table_name, DesignTable.LoadingType.File);
                this.m_step++;
                // The next step is scheduled with Invoke after 0.01 s instead of being called
                // directly, so a long run of up-to-date tables does not nest calls.
                base.Invoke("DownLoadPatch", 0.01f);
            }
        }
    }

    /// <summary>
    /// Layout: an Int32 count, then a string name (empty for null) and a uint version for each
    /// entry. FileMode.Create overwrites any earlier file.
    /// </summary>
    private void SaveTableVersion() {
        string path = UtilFile.PathForDocumentsFile("TableVersion_" + DontDestroy<SendPacket>.Ins.CurrentServerType);
        System.IO.Stream serializationStream = new FileStream(path, FileMode.Create, FileAccess.Write);
        BinaryWriter writer = new BinaryWriter(serializationStream);
        writer.Write(this.m_patchList.Count);
        for (int i = 0; i < this.m_patchList.Count; i++) {
            writer.Write(this.m_patchList[i].table_name ?? string.Empty);
            writer.Write(this.m_patchList[i].version);
        }
        writer.Flush();
        serializationStream.Close();
    }

    /// <summary>
    /// The reads must follow the same layout SaveTableVersion writes. Any failure while reading
    /// clears m_fileList, so every table then counts as version 0 and is downloaded again.
    /// </summary>
    private void LoadTableVersion() {
        string path = UtilFile.PathForDocumentsFile("TableVersion_" + DontDestroy<SendPacket>.Ins.CurrentServerType);
        if (UtilFile.Exists(path)) {
            System.IO.Stream serializationStream = new FileStream(path, FileMode.Open, FileAccess.Read);
            BinaryReader reader = new BinaryReader(serializationStream);
            try {
                int count = reader.ReadInt32();
                List<tbl_modified_table> list = new List<tbl_modified_table>();
                for (int i = 0; i < count; i++) {
                    tbl_modified_table table = new tbl_modified_table();
                    table.table_name = reader.ReadString();
                    table.version = reader.ReadUInt32();
                    list.Add(table);
                }
                // The list is assigned only after every entry has been read, so a failure partway
                // through never leaves a partial list behind.
                this.m_fileList = list;
            }
            catch (Exception) {
                this.m_fileList.Clear();
            }
            serializationStream.Close();
        }
        else {
            this.m_fileList.Clear();
        }
    }

    /// <summary>
    /// Linear search that returns the first matching name, or 0 when the table is not in the saved
    /// list.
    /// </summary>
    private uint GetFileVersion(string table_name) {
        for (int i = 0; i < this.m_fileList.Count; i++) {
            if (this.m_fileList[i].table_name.Equals(table_name)) {
                return this.m_fileList[i].version;
            }
        }
        return 0u;
    }
}
