/*
 * Holds an upgradeable read lock from construction until Dispose, so a using block scopes it to
 * that block.
 */
using System;
using System.Threading;

namespace Api
{
	public class UpgradeReadLockSlim : IDisposable
	{
		private ReaderWriterLockSlim m_Lock;

		public UpgradeReadLockSlim(ReaderWriterLockSlim rwLock)
		{
			m_Lock = rwLock;
			m_Lock.EnterUpgradeableReadLock();
		}

		public void Dispose()
		{
			m_Lock.ExitUpgradeableReadLock();
		}
	}
}
