/*
 * Appends timestamped lines to a text file when logging is enabled, opening and closing the file
 * on every call. The file name, enabled flag and level are plain settable state that the classes
 * using the logger copy in from the shared settings.
 */
using System;

namespace CynoRio.QuaviLin
{
    public class MollieFileLogging
    {
        protected string logFileName;
        protected bool loggingEnabled;
        private LogLevels logLevel;
        public enum LogLevels
        {
            normal = 0,
            verbose = 1,
        }

        public MollieFileLogging()
        {
            loggingEnabled = false;
            logFileName = string.Empty;
            logLevel = LogLevels.normal;
        }

        public MollieFileLogging(string logfn, LogLevels ll, bool enabled)
        {
            logFileName = logfn;
            logLevel = ll;
            LoggingEnabled = enabled;
        }

        public string LogFileName
        {
            get { return logFileName; }
            set { logFileName = value; }
        }

        public bool LoggingEnabled
        {
            get { return loggingEnabled; }
            set { loggingEnabled = value; }
        }

        public LogLevels LogLevel
        {
            get { return logLevel; }
            set { logLevel = value; }
        }

        /// <summary>
        /// Writes a dashed line to mark the start of each request in the log.
        /// </summary>
        public void LogSeperator()
        {
            LogData(LogLevels.normal, "-------------------------------------------------------------------------");
        }

        /// <summary>
        /// Opening in append mode for each line means no file handle is kept between calls and the
        /// file is created on the first write. Any exception, such as one from an empty or invalid
        /// path, is swallowed, so logging never interrupts the caller.
        /// </summary>
        public virtual void LogData(LogLevels level, string data)
        {
            try
            {
                if (loggingEnabled)
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(logFileName, true))
                    {
                        // Each line is the local time, formatted with the current culture, then a
                        // tab, a colon and the text.
                        sw.WriteLine(string.Format("{0}\t:{1}", DateTime.Now.ToString(), data));
                    }
                }
            }
            catch (System.Exception)
            {
                return;
            }
        }
    }
}
