/*
 * Holds the given lock's write lock from construction until Dispose, so a using block releases it.
 */
using System;
using System.Threading;

namespace Api
{
	public class WriteLockSlim : IDisposable
	{
		private ReaderWriterLockSlim m_Lock;

		public WriteLockSlim(ReaderWriterLockSlim rwLock)
		{
			m_Lock = rwLock;
			m_Lock.EnterWriteLock();
		}

		public void Dispose()
		{
			m_Lock.ExitWriteLock();
		}
	}
}
