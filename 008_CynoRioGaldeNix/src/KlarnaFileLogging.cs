using System;
using System.Runtime.InteropServices;
using System.IO;

namespace CynoRio.GaldeNix
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("LORROLIO.KlarnaFileLogging")]

    public class KlarnaFileLogging
    {
        /// <summary>
        /// Logging starts disabled with no file name and the normal level, because those are the
        /// field defaults.
        /// </summary>
        public KlarnaFileLogging()
        {

        }

        //-----------------------------------------
        // log level 

        public enum LogLevels
        {
            normal = 0,
            verbose

        }

        protected string logFileName;

        [ComVisible(true)]
        [DispId(1)]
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

        protected bool loggingEnabled;

        [ComVisible(true)]
        [DispId(2)]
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

        private LogLevels logLevel;

        [ComVisible(true)]
        [DispId(3)]
        public LogLevels LogLevel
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
        
        [ComVisible(true)]
        [DispId(1001)]
        public virtual void LogData(LogLevels level, string data)
        {
            try
            {
                // A message is written only when its level is at or below LogLevel, compared by
                // the enum values normal = 0 and verbose = 1. With LogLevel verbose, both normal
                // and verbose messages are written; with LogLevel normal, only normal ones are.
                if ((loggingEnabled) && (level <= logLevel))
                {
                    // The file is opened in append mode and closed after every single line.
                    // Repeated sessions therefore add to one file, and no handle is held between
                    // calls.
                    using (StreamWriter sw = new StreamWriter(logFileName, true))
                    {
                        // Each line is the local time in the current culture's default format,
                        // then a tab and a colon, then the message. For example, a capture start
                        // is written as the timestamp followed by "\t:**Capture**".
                        sw.WriteLine(string.Format("{0}\t:{1}", DateTime.Now.ToString(), data));
                    }
                }
            }
            catch (Exception)
            {
                //don't worry if the logger itself fails!
            }
        }
    }
}
