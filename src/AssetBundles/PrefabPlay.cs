/*
 * Downloads a patch manifest named "version.html" from Patch.patchURL and parses it into PatchData
 * entries. It then downloads each listed asset bundle in order and serves assets from those
 * bundles by path. LoadAssetBundle rebuilds the static patchTable, keyed by each entry's path.
 * IsExistFile and Load look up that table using the first directory of an asset path. The two
 * download coroutines differ only in transport, one using Unity's WWW cache and the other a
 * FileCache component on the receiving object; both write progress to Data.progress and send
 * OnPatchStart, OnDownStart, OnDownComplete and OnPatchComplete messages to the GameObject passed
 * in.
 */
namespace AssetBundles
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using UnityEngine;

    internal class PrefabPlay
    {
        /// <summary>
        /// Maps a first-directory name to its patch entry. It is replaced wholesale on every
        /// manifest parse, so lookups made after a download starts see only the newest manifest.
        /// </summary>
        internal static System.Collections.Generic.Dictionary<string, PatchData> patchTable = new System.Collections.Generic.Dictionary<string, PatchData>();

        /// <summary>
        /// Parses the manifest text with Data.ReadVersion and returns its entries in read order
        /// while indexing them by path. Dictionary.Add throws ArgumentException on a duplicate
        /// path, which ends the calling coroutine with the table only partly filled.
        /// </summary>
        private static PatchData[] LoadAssetBundle(string version_text)
        {
            PrefabPlay.patchTable = new System.Collections.Generic.Dictionary<string, PatchData>();
            PatchData[] read = Data.ReadVersion(version_text);
            PatchData[] patches = new PatchData[] { };
            foreach (PatchData data in read)
            {
                PrefabPlay.patchTable.Add(data.path, data);
                Util.AddArray<PatchData>(ref patches, data);
            }
            return patches;
        }

        /// <summary>
        /// Reports whether an asset resolves, without logging or refreshing shaders. It returns
        /// false both when no bundle matches the first directory and when the bundle's Load returns
        /// null.
        /// </summary>
        internal static bool IsExistFile(string filepath)
        {
            string firstDirectory = Util.GetFirstDirectory(filepath);
            PatchData data;
            if (!PrefabPlay.patchTable.TryGetValue(firstDirectory, out data))
            {
                return false;
            }
            // The remainder of the path is split into a name without extension and the extension;
            // Path.GetExtension keeps the leading dot, and PatchData.Load receives that as the
            // type.
            string filename = Path.GetFileNameWithoutExtension(filepath);
            string type = Path.GetExtension(filepath);
            UnityEngine.Object asset = data.Load(filename, type);
            return (asset != null);
        }

        /// <summary>
        /// Does the same lookup as IsExistFile but returns the asset. A null result means either no
        /// matching bundle, which is silent, or a failed load, which is logged as a warning.
        /// </summary>
        internal static UnityEngine.Object Load(string filepath)
        {
            string firstDirectory = Util.GetFirstDirectory(filepath);
            PatchData data;
            if (!PrefabPlay.patchTable.TryGetValue(firstDirectory, out data))
            {
                return null;
            }
            string filename = Path.GetFileNameWithoutExtension(filepath);
            string type = Path.GetExtension(filepath);
            UnityEngine.Object asset = data.Load(filename, type);
            if (asset == null)
            {
                Util.LogWarning("Open Error : PrefabPlay.Load(" + filename + ")");
                return asset;
            }
            // The as cast passes null for assets that are not GameObjects.
            Util.RefreshShader(asset as GameObject);
            return asset;
        }

        internal static IEnumerator DownloadPatch(GameObject ret)
        {
            // Data.www is static and both coroutines reset and dispose it, so running them at the
            // same time would let one discard the other's request.
            Data.www = null;
            yield return new WaitForSeconds(0.1f);

            // LoadFromCacheOrDownload needs the cache system ready before it can be used.
            while (!Caching.ready)
            {
                yield return null;
            }

            WWW versionWww = new WWW(Patch.patchURL + "version.html");
            yield return versionWww;

            if (string.IsNullOrEmpty(versionWww.error))
            {
                PatchData[] patches = PrefabPlay.LoadAssetBundle(versionWww.text);
                int retryCount = 0;
                int index = 0;
                ret.SendMessage("OnPatchStart", patches.Length);

                // index advances only on success, so a failed bundle is retried in place.
                // retryCount resets after each success, making the limit per bundle. The check
                // runs before the increment, so failures at retryCount 0 to 10 retry and the 12th
                // consecutive failure (retryCount 11) breaks out.
                while (index < patches.Length)
                {
                    PatchData patch = patches[index];
                    ret.SendMessage("OnDownStart", patch.path);
                    // Disposes the previous request before starting the next one, including a
                    // failed attempt that is about to be retried.
                    if (Data.www != null)
                    {
                        Data.www.Dispose();
                        Data.www = null;
                    }
#pragma warning disable 618
                    Data.www = WWW.LoadFromCacheOrDownload(Patch.patchURL + patch.path + ".asset", patch.version);
#pragma warning restore 618

                    // Data.progress mirrors the request every frame for UI polling, and is written
                    // once more after isDone so the final value is kept.
                    while (!Data.www.isDone)
                    {
                        Data.progress = Data.www.progress;
                        yield return null;
                    }
                    Data.progress = Data.www.progress;

                    if (string.IsNullOrEmpty(Data.www.error))
                    {
                        patch.asset = Data.www.assetBundle;
                        index++;
                        ret.SendMessage("OnDownComplete", index);
                        retryCount = 0;
                    }
                    else
                    {
                        Util.LogError(Patch.patchURL + patch.path + ".asset");
                        if (retryCount > 10)
                        {
                            break;
                        }
                        retryCount++;
                    }
                }

                // The outcome is judged from the last request. After a break it carries the
                // failing error, and after full success it has none. With an empty manifest no
                // request is made, Data.www stays null, and "Unknown Error" is reported.
                if (Data.www == null)
                {
                    ret.SendMessage("OnPatchComplete", "Unknown Error");
                }
                else if (!string.IsNullOrEmpty(Data.www.error))
                {
                    ret.SendMessage("OnPatchComplete", Data.www.error.ToString());
                }
                else
                {
                    ret.SendMessage("OnPatchComplete", string.Empty);
                }
            }
            else
            {
                Util.LogError(Patch.patchURL + "version.html:" + versionWww.error);
                ret.SendMessage("OnPatchComplete", versionWww.error);
            }

            // Both requests are disposed whichever branch ran, leaving Data.www null for the next
            // run.
            if (versionWww != null)
            {
                versionWww.Dispose();
                versionWww = null;
            }
            if (Data.www != null)
            {
                Data.www.Dispose();
                Data.www = null;
            }
        }

        /// <summary>
        /// Variant that hands each download to the FileCache component on ret. It uses a .zip URL
        /// when Data.DOWNLOAD_METHOD is Local_RawZipBundle and the .asset URL otherwise. The retry
        /// rule matches DownloadPatch, but per-bundle failures are not logged here.
        /// </summary>
        internal static IEnumerator DownloadPatchFileCache(GameObject ret)
        {
            Data.www = null;
            yield return new WaitForSeconds(0.1f);

            while (!Caching.ready)
            {
                yield return null;
            }

            Util.Log("Bundle Version:" + Patch.patchURL + "version.html");

            WWW versionWww = new WWW(Patch.patchURL + "version.html");
            yield return versionWww;

            if (string.IsNullOrEmpty(versionWww.error))
            {
                PatchData[] patches = PrefabPlay.LoadAssetBundle(versionWww.text);
                // ret must carry a FileCache component whenever the manifest lists at least one
                // bundle, since the loop uses it without a null check.
                FileCache fileCache = ret.GetComponent<FileCache>();
                int retryCount = 0;
                int index = 0;
                ret.SendMessage("OnPatchStart", patches.Length);

                while (index < patches.Length)
                {
                    PatchData patch = patches[index];
                    ret.SendMessage("OnDownStart", patch.path);
                    if (Data.DOWNLOAD_METHOD == DownloadType.Local_RawZipBundle)
                    {
                        Util.Log("Bundle:" + Patch.patchURL + patch.path + ".zip");

                        fileCache.LoadFromRawZipBundle(Patch.patchURL + patch.path + ".zip", patch.version);
                    }
                    else
                    {
                        fileCache.LoadFromFileCacheOrDownload(Patch.patchURL + patch.path + ".asset", patch.version);
                    }

                    // done is polled as the completion flag and dig as progress.
                    while (!fileCache.done)
                    {
                        Data.progress = fileCache.progress;
                        yield return null;
                    }
                    Data.progress = fileCache.progress;

                    if (string.IsNullOrEmpty(fileCache.error))
                    {
                        patch.asset = fileCache.assetBundle;
                        index++;
                        ret.SendMessage("OnDownComplete", index);
                        retryCount = 0;
                    }
                    else
                    {
                        if (retryCount > 10)
                        {
                            break;
                        }
                        retryCount++;
                    }
                }

                // With an empty list fileCache.error is never set by this loop, so whatever it held
                // before decides the reported result.
                if (string.IsNullOrEmpty(fileCache.error))
                {
                    ret.SendMessage("OnPatchComplete", string.Empty);
                }
                else
                {
                    ret.SendMessage("OnPatchComplete", fileCache.error.ToString());
                }
            }
            else
            {
                Util.LogError(Patch.patchURL + "version.html:" + versionWww.error);
                ret.SendMessage("OnPatchComplete", versionWww.error);
            }

            if (versionWww != null)
            {
                versionWww.Dispose();
                versionWww = null;
            }
        }
    }
}
