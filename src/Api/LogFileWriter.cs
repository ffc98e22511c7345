/*
 * Buffers log lines from any thread in a locked queue and writes them to a daily file named from a
 * base name and the SyncTime date. WriteLine stamps each entry, queues it, and queues a file
 * switch once the day has changed. New opens or appends today's file and starts the ThreadImpl
 * worker, whose _OnRun override drains the queue in batches. Dispose runs _OnEnd, which joins the
 * worker, writes what remains and closes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Api
{
	public class LogFileWriter : ThreadImpl
	{
		private class LogData
		{
			public ELogType eLogType;

			public EWriteType eWriteType;

			public int nCurThreadID;

			public string strLog;

			public DateTime cDateTime;
		}

		private enum EWriteType
		{
			Create_File,
			Default
		}

		private Queue<LogData> _cLogDataQueue;

		private StreamWriter _cStreamWriter;

		private DateTime _cCurDateTime;

		private ReaderWriterLockSlim _cRWLock = new ReaderWriterLockSlim();

		/// <summary>
		/// Set when a rollover file cannot be opened; once true, _Write stops moving entries, so
		/// they stay queued.
		/// </summary>
		public bool _bError;

		public string _strLogName = string.Empty;

		public LogFileWriter(string strName)
		{
			_strLogName = strName;
			_cLogDataQueue = new Queue<LogData>();
			_cCurDateTime = Singleton<SyncTime>.Instance.ESTDateTime;
		}

		~LogFileWriter()
		{
		}

		public void Dispose()
		{
			_OnEnd();
		}

		protected override void _OnStart()
		{
			_cStreamWriter.Flush();
		}

		protected override void _OnRun()
		{
			_Write();
		}

		protected override void _OnEnd()
		{
			// Joining first keeps this final drain from racing with _OnRun.
			Join();
			if (_cStreamWriter != null)
			{
				_Write();
				_cStreamWriter.Flush();
				_cStreamWriter.Close();
				_cStreamWriter = null;
			}
		}

		private void _Write()
		{
			if (_cStreamWriter == null)
			{
				return;
			}
			// Entries are swapped into a local queue under the lock so file I/O runs outside it.
			Queue<LogData> queue = new Queue<LogData>();
			using (new WriteLockSlim(_cRWLock))
			{
				if (!_bError)
				{
					while (0 < _cLogDataQueue.Count)
					{
						queue.Enqueue(_cLogDataQueue.Dequeue());
					}
				}
			}
			_WriteProcess(queue);
		}

		private void _WriteProcess(Queue<LogData> cQueue)
		{
			while (0 < cQueue.Count)
			{
				LogData logData = cQueue.Dequeue();
				switch (logData.eWriteType)
				{
				case EWriteType.Create_File:
				{
					// The current file is closed before the next day's file, named in strLog, is
					// opened.
					_cStreamWriter.Close();
					StreamWriter streamWriter = _CreateFile(logData.strLog);
					if (streamWriter == null)
					{
						_bError = true;
					}
					else
					{
						_cStreamWriter = streamWriter;
					}
					break;
				}
				case EWriteType.Default:
				{
					string threadId = string.Format("{0}", logData.nCurThreadID);
					string logType = $"{logData.eLogType}";
					// Yields sortable timestamp, thread id padded to 5, type padded to 7, then the
					// text, separated by " | ".
					string line = $"{logData.cDateTime.ToString("s")} | {threadId.PadRight(5)} | {logType.PadRight(7)} | {logData.strLog}";
					_cStreamWriter.WriteLine(line);
					break;
				}
				default:
					throw new ArgumentException("[WriteProcess] Invalid EWriteType = " + logData.eWriteType);
				}
			}
			_cStreamWriter.Flush();
		}

		private void _CreateFileNoThreadSafe(string strLogName)
		{
			DateTime eSTDateTime = Singleton<SyncTime>.Instance.ESTDateTime;
			DateTime today = new DateTime(eSTDateTime.Year, eSTDateTime.Month, eSTDateTime.Day);
			// Created at 10:30 today, the stored time beats today's midnight, so there is no
			// switch; tomorrow's midnight exceeds it and triggers one.
			if (_cCurDateTime < today)
			{
				_cCurDateTime = today;
				_SetFileName(strLogName);
			}
		}

		private void _SetFileName(string strName)
		{
			LogData item = new LogData
			{
				eWriteType = EWriteType.Create_File
			};
			_strLogName = strName;
			item.strLog = _NewFileName(strName);
			// Queued after the line that triggered it, so that line still lands in the previous
			// file.
			_cLogDataQueue.Enqueue(item);
		}

		private static StreamWriter _CreateFile(string strFile)
		{
			StreamWriter result = null;
			if (File.Exists(strFile))
			{
				result = File.AppendText(strFile);
			}
			else
			{
				result = File.CreateText(strFile);
			}
			return result;
		}

		private static string _NewFileName(string strName)
		{
			DateTime eSTDateTime = Singleton<SyncTime>.Instance.ESTDateTime;
			string twoDigits = "00";
			string date = $"{eSTDateTime.Year}-{eSTDateTime.Month.ToString(twoDigits)}-{eSTDateTime.Day.ToString(twoDigits)}";
			return strName + "_" + date + ".log";
		}

		public static LogFileWriter New(string strName, int nWaitMS = 100)
		{
			string strFile = _NewFileName(strName);
			StreamWriter streamWriter = _CreateFile(strFile);
			if (streamWriter == null)
			{
				return null;
			}
			LogFileWriter logFileWriter = new LogFileWriter(strName)
			{
				_cStreamWriter = streamWriter
			};
			logFileWriter.Start(nWaitMS);
			return logFileWriter;
		}

		public void WriteLine(ELogType eLogType, string strLog)
		{
			using (new WriteLockSlim(_cRWLock))
			{
				// Newlines are stripped to keep each entry on one file line.
				LogData item = new LogData
				{
					eWriteType = EWriteType.Default,
					nCurThreadID = Thread.CurrentThread.ManagedThreadId,
					strLog = strLog.Replace("\n", string.Empty),
					eLogType = eLogType,
					cDateTime = Singleton<SyncTime>.Instance.ESTDateTime
				};
				_cLogDataQueue.Enqueue(item);
				_CreateFileNoThreadSafe(_strLogName);
			}
		}
	}
}
