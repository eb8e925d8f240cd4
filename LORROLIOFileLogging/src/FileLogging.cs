using System;
using System.IO;

namespace LORROLIOFileLogging
{
    /// <summary>
    /// One file log per process. A message is appended, with a time stamp, to LogName when its
    /// level is not above CurrentLevel and logging is not Off. Logging never throws.
    /// </summary>
    public class FileLogging
    {
        /// <summary>Off writes nothing; errors are logged at Low, settings at Basic, traces at High.</summary>
        public enum LogLevel { Off, Low, Basic, High }

        private static readonly FileLogging instance = new FileLogging();
        private static readonly object writeLock = new object();

        private FileLogging()
        {
            CurrentLevel = LogLevel.Off;
        }

        public static FileLogging GetInstance()
        {
            return instance;
        }

        public string LogName { get; set; }

        public LogLevel CurrentLevel { get; set; }

        public void LogMessage(LogLevel level, string message)
        {
            if (level == LogLevel.Off || CurrentLevel == LogLevel.Off || level > CurrentLevel || string.IsNullOrEmpty(LogName))
                return;
            try
            {
                lock (writeLock)
                    File.AppendAllText(LogName, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, level, message, Environment.NewLine));
            }
            catch (Exception)
            {
            }
        }
    }
}
