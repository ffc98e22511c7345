using System.Threading;

namespace Api
{
	/// <summary>
	/// Start runs _OnStart, then _OnRun every waitMs until Join, then _OnEnd, on its own thread.
	/// </summary>
	public abstract class ThreadImpl
	{
		private Thread m_Thread;
		private ManualResetEventSlim m_Stop = new ManualResetEventSlim(false);
		private int m_WaitMs;

		protected abstract void _OnStart();

		protected abstract void _OnRun();

		protected abstract void _OnEnd();

		public void Start(int waitMs)
		{
			m_WaitMs = waitMs;
			m_Stop.Reset();
			m_Thread = new Thread(__Run);
			m_Thread.IsBackground = true;
			m_Thread.Start();
		}

		/// <summary>
		/// Stops the loop and waits for the thread, unless called from the thread itself.
		/// </summary>
		public void Join()
		{
			m_Stop.Set();
			if (m_Thread != null && m_Thread != Thread.CurrentThread)
			{
				m_Thread.Join();
			}
		}

		private void __Run()
		{
			_OnStart();
			while (!m_Stop.IsSet)
			{
				_OnRun();
				m_Stop.Wait(m_WaitMs);
			}
			_OnEnd();
		}
	}
}
