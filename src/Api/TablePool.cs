/*
 * A keyed cache guarded by a ReaderWriterLockSlim. Each value is wrapped with its key and a
 * last-touched time. Register adds an entry only when the key is absent, and Find returns the
 * entry and refreshes its time. HeartBeat evicts entries not touched within the timeout, 10
 * seconds by default. The NoSafe methods take no lock, so callers use them only while holding
 * Lock.
 */
using System;
using System.Collections.Generic;

namespace Api
{
    /// <summary>
    /// Wraps one cached value with its key and the time it was last registered or found; its
    /// finalizer hands the value to MemoryPoolSafe.Free.
    /// </summary>
    class Article<K, T> : IDisposable where T : IDisposable, new()
    {
        //Thread 안전하지 않음
        public K           mID;
        public T           mT;
        public DateTime    mUpdateTime;

        ~Article()
        {
            MemoryPoolSafe.Free(mT, true);
        }        
        public void Dispose()
        {
        }
    }

    public class DataCache<K, T> where T : IDisposable, new()
    {
        private System.Threading.ReaderWriterLockSlim __mLock = new System.Threading.ReaderWriterLockSlim();
        public System.Threading.ReaderWriterLockSlim Lock { get { return __mLock; } }

        private Dictionary<K, Article<K, T>> __mLoaded = 
            new Dictionary<K, Article<K, T>>();

        // 10sec
        private int __mTimeOutMilliSeconds = 10000;

        public DataCache()
        {
        }

        public int LoadedCount { get { return __mLoaded.Count; } }

        public void Dispose()
        {
            __mLoaded.Clear();
        }

        public void SetTimeOut(int pMilliseconds)
        {
            __mTimeOutMilliSeconds = pMilliseconds;
        }

        /// <summary>
        /// For reference types default(T) is null, so a new T is built; for value types the default
        /// value is used. If the key already exists, the call returns false and outResult is set to
        /// the stored value, so the caller always receives the cached object.
        /// </summary>
        public bool Resister(K pID, out T outResult)
        {
            var temp = default(T);
            outResult = temp == null ? new T() : temp;

            using(new WriteLockSlim(__mLock))
            {
                var result = ResisterNoSafe(pID, outResult);
                outResult = __mLoaded[pID].mT;
                return result;
            }
        }

        public bool Resister(K pID, T pData)
        {            
            using(new WriteLockSlim(__mLock))            
            {   
                return ResisterNoSafe(pID, pData);
            }
        }

        /// <summary>
        /// Adds a new entry and stamps its time, returning true. An existing key is left untouched
        /// and returns false.
        /// </summary>
        public bool ResisterNoSafe(K pID, T pData)
        {
            Article<K, T> article;
            if (__mLoaded.TryGetValue(pID, out article) == false)
            {
                article = new Article<K, T>();
                article.mID = pID;
                article.mT = pData;

                __mLoaded.Add(pID, article);

                pData = article.mT;
                article.mUpdateTime = SyncTime.Instance.Time;

                return true;
            }

            pData = article.mT;
            return false;
        }

        public bool Find(K pID, out T outResult)
        {
            using(new UpgradeReadLockSlim(__mLock))
            {                
                return FindNoSafe(pID, out outResult);
            }
        }

        /// <summary>
        /// Each successful lookup restarts the entry's timeout, so entries that are read regularly
        /// are not evicted.
        /// </summary>
        public bool FindNoSafe(K pID, out T outResult)
        {            
            Article<K, T> article;
            if (__mLoaded.TryGetValue(pID, out article))
            {
                outResult = article.mT;
                article.mUpdateTime = SyncTime.Instance.Time;

                return true;
            }

            outResult = default(T);
            return false;
        }

        public bool UnRegister(K pID, out T outResult)
        {            
            using(new WriteLockSlim(__mLock))
            {
                return __UnRegisterNoSafe(pID, out outResult);
            }
        }

        public bool UnRegister(K pID)
        {
            var dummy = default(T);
            return UnRegister(pID, out dummy);
        }

        /// <summary>
        /// An entry is evicted when its last touch plus the timeout is earlier than currentTime:
        /// with a 10000 ms timeout, an entry touched at t=0 is removed by a heartbeat at t=10.5 s.
        /// Expired entries are collected first, because removing from a dictionary while
        /// enumerating it throws.
        /// </summary>
        public void HeartBeat(DateTime currentTime)
        {
            using (new UpgradeReadLockSlim(__mLock))
            {                
                var needUnRegister = new List<Article<K, T>>();

                foreach(var pair in __mLoaded.Values)
                {   
                    if (pair.mUpdateTime.AddMilliseconds(__mTimeOutMilliSeconds) < currentTime)
                    {   
                        needUnRegister.Add(pair);
                    }
                }

                if (needUnRegister.Count < 1)                
                {
                    return;
                }
                
                // The write lock is taken only when something is expired, from inside the
                // upgradeable read scope.
                using (new WriteLockSlim(__mLock))
                {
                    foreach(var pair in needUnRegister)
                    {   
                        var dummy = default(T);
                        __UnRegisterNoSafe(pair.mID, out dummy);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the entry and returns its value, or returns default(T) and false if the key is
        /// absent.
        /// </summary>
        private bool __UnRegisterNoSafe(K pID, out T outResult)
        {
            Article<K, T> article;
            if (__mLoaded.TryGetValue(pID, out article))
            {
                outResult = article.mT;
                __mLoaded.Remove(pID);

                return true;
            }

            outResult = default(T);
            return false;
        }
    }
}
