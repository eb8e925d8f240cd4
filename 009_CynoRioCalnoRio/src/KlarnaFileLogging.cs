/*
 * Appends timestamped text lines to a log file when logging is switched on. The file name, on/off
 * switch and level are settable properties that LogData reads on each call.
 */
using System;
using System.IO;

namespace CynoRio.CalnoRio
{
    public class KlarnaFileLogging
    {
        public enum LogLevels { normal, verbose};

        /// <summary>
        /// Path handed to StreamWriter. If it is null or invalid, the write throws and the
        /// exception is swallowed in LogData.
        /// </summary>
        protected string logFileName;
        protected bool loggingEnabled;
        private LogLevels logLevel;

        public string LogFileName
        {
            get
            {
                return logFileName;
            }
            set
            {
                logFileName = value;
            }
        }

        public bool LoggingEnabled
        {
            get
            {
                return loggingEnabled;
            }
            set
            {
                loggingEnabled = value;
            }
        }

        public KlarnaFileLogging.LogLevels LogLevel
        {
            get
            {
                return logLevel;
            }
            set
            {
                logLevel = value;
            }
        }

        public virtual void LogData(KlarnaFileLogging.LogLevels level, String data)
        {
            // Any exception from opening or writing the file is caught and dropped, so callers
            // never see logging failures.
            try
            {
                if (loggingEnabled)
                {
                    // Opens the file in append mode and disposes it after each line, so earlier
                    // entries are kept and the file is released between calls.
                    using (StreamWriter logger = new StreamWriter(logFileName, true))
                    {
                        // Each line is the local time in current-culture format, then a tab, a
                        // colon, and the data.
                        logger.WriteLine(String.Format("{0}\t:{1}", DateTime.Now.ToString(), data));
                    }
                }
            }
            catch(Exception)
            {

            }
        }
    }
}
