/*
 * Writes diagnostic messages under one lock to three places: the debugger output, an optional
 * second file that receives only Info-level messages, and a main log file filtered by the static
 * LogLevel threshold. All state is static, so callers set the file paths and level once and every
 * later Log call uses them.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;

namespace ELVELIA
{
	public class Logger
	{
		private static string logFile = null;
        private static string extraLogFile = null;
        static LogLevel logLevel;
        static readonly object myLock = new object();

		private Logger()
        {
		}

		public static void SetLogfile(string file) 
		{
			logFile = file;
		}

        public static void SetExtraLogfile(string file) {
            extraLogFile = file;
        }
        
        public static void DeleteLogFile() {
			try {
				File.Delete(logFile);
			} catch {}
		}

		public static string LogFile
		{
			set{ logFile = value;}
			get{return logFile;}
		}
		public static LogLevel LogLevel
		{
			set{ logLevel = value;}
			get{return logLevel;}
		}

		public static void Log(string module, LogLevel level, string msg )
        {
            // The lock serialises writers across threads. Each write opens its file in append mode
            // and closes it again, so no file handle stays open between calls.
            lock (myLock) {
                Debug.WriteLine(module + ":" + msg);

                if (extraLogFile != null) {
                    if (level == LogLevel.Info) {
                        using (StreamWriter sw = new StreamWriter(extraLogFile, true, Encoding.Default))
                            sw.WriteLine("{0}", msg);
                    }

                }
                if (logFile == null)
                    return;
                if (logLevel == LogLevel.None)
                    return;
                if (level == LogLevel.Debug && logLevel == LogLevel.Info)
                    return;

                string s = DateTime.Now.ToString("yyyyMMdd HHmmss");
                using (StreamWriter sw = new StreamWriter(logFile, true, Encoding.Default))
                    sw.WriteLine("{0} {1}: {2}", s, module, msg);
            }
        }
	}
}
