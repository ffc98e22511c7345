/*
 * A static logger. Init creates the folder and a file writer, and Write formats each entry for an
 * optional event handler and then routes it to the file by log type. Init must run before Dispose.
 */
using System.IO;
using System.Threading;

namespace Api
{    
    public static class Log
    {
        private static LogFileWriter __mFileWriter       = null;
        private static bool          __mIsTraceDebug     = false;        
        
        //delegate
        public delegate void LogEventHandler(ELogType logType, string p1);
        static event LogEventHandler __mFnLogEvent;

        public static void Init(string path, string filename, bool enbaleDebugTrace = false)
        {
            if (Directory.Exists(path) == false) Directory.CreateDirectory(path);

            // The path and file name are joined by plain concatenation, so path needs its own
            // trailing separator.
            __mFileWriter = LogFileWriter.New(path + filename, 100/*0x64*/);

            __mIsTraceDebug = enbaleDebugTrace;
        }

        public static void Dispose()
        {
            __mFileWriter.Dispose();
        }

        private static void __SetLogEvent(LogEventHandler fnLogEvent)
        {
            __mFnLogEvent = fnLogEvent;
        }

        /// <summary>
        /// Builds "time | thread | type | message", with the thread ID padded to 5 characters and
        /// the type to 7, and passes that line to the event handler. The file receives only
        /// log.ToString().
        /// </summary>
        public static void Write(ELogType logType, object log)
        {
            var threadID = string.Format("{0}", Thread.CurrentThread.ManagedThreadId);
            var typeName = string.Format("{0}", logType);
            var logMsg = string.Format("{0} | {1} | {2} | {3}", 
                SyncTime.Instance.Time, 
                threadID.PadRight(5, ' '), 
                typeName.PadRight(7, ' '), 
                log);

            if (__mFnLogEvent != null) __mFnLogEvent(logType, logMsg);
            
            // Trace entries never reach the file, and Debug entries reach it only when Init
            // enabled debug tracing; every other type falls through to the file.
            switch (logType)          
            {
                case ELogType.Trace:
                    return;
                case ELogType.Debug:
                    if (__mIsTraceDebug == false)
                        return;
                    break;                    
            }       

            if (__mFileWriter != null)
                __mFileWriter.WriteLine(logType, log.ToString());
        }

        /// <summary>
        /// Builds one line per stack frame; file names and line numbers can be null or 0 when no
        /// debug symbols are available. It logs as Debug, so the trace reaches the file only when
        /// debug tracing is enabled.
        /// </summary>
        public static void DebugCallStack()
        {
            var backtrace = string.Empty;

            var stackTrace = new System.Diagnostics.StackTrace();
            var stackFrames = stackTrace.GetFrames();
            foreach(var stackFrame in stackFrames)
            {
                backtrace += 
                    string.Format("File : {0}, Line : {1}, Method : {2}", 
                        stackFrame.GetFileName(), 
                        stackFrame.GetFileLineNumber(), 
                        stackFrame.GetMethod().Name) + "\r\n";
            }

            Write(ELogType.Debug, backtrace);
        }
    }
}
