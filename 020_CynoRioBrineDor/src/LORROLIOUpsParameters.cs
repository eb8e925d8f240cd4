/*
 * Holds process-wide settings for the UPS helpers, namely label and HTML folders and an
 * append-only text log. The static initializer creates one instance, which callers reach through
 * Instance. LogError opens the log file lazily on the first message that passes the level filter
 * and reuses that writer afterwards.
 */
using Microsoft.Win32;
using System;
using System.IO;

namespace CynoRio.BrineDor
{
    public class LORROLIOUpsParameters
    {
        /// <summary>
        /// Order matters: LogError compares levels with &gt;=, so warning &lt; error &lt; critical.
        /// The shipping facade names the levels LLDebugging (most verbose), LLInfo and LLWarning;
        /// the void facade names them Diagnostic (most verbose), Normal and None, which is above
        /// every message level so nothing is written.
        /// </summary>
        public enum LogLevel
        {
            warning, error, critical, None,
            LLDebugging = warning, LLInfo = error, LLWarning = critical,
            Diagnostic = warning, Normal = error
        };

        private string shippingLabelFolder;
        private string returnLabelFolder;
        private string htmlDocumentFolder;
        private string logFileName;
        private static StreamWriter wr;
        /// <summary>
        /// Starts at error, so the warning-level progress messages from the HTML printer are
        /// dropped until this is lowered to warning.
        /// </summary>
        private LogLevel minimalLogLevel;

        #region PublicProperties
        public string ShippingLabelFolder
        {
            get { return shippingLabelFolder; }
            set { shippingLabelFolder = value; }
        }

        public string ReturnLabelFolder
        {
            get { return returnLabelFolder; }
            set { returnLabelFolder = value; }
        }

        public string HtmlDocumentFolder
        {
            get { return htmlDocumentFolder; }
            set { htmlDocumentFolder = value; }
        }

        public string LogFileName
        {
            get { return logFileName; }
            set { logFileName = value; }
        }

        #endregion
        private LORROLIOUpsParameters()
        {
            this.shippingLabelFolder = null;
            this.returnLabelFolder = null;
            this.htmlDocumentFolder = null;
            this.logFileName = null;
            this.minimalLogLevel = LogLevel.error;
            wr = null;
            return;
        }

        public LogLevel MinimalLogLevel
        {
            get { return minimalLogLevel; }
            set { minimalLogLevel = value; }
        }

        public void LogError(LogLevel level, string sError)
        {
            // Requires a non-empty log file name; a message whose level equals the minimum is
            // written.
            if (level >= minimalLogLevel && (logFileName != null && logFileName != String.Empty))
            {
                // The writer is opened once in append mode and kept in the static field, so
                // changing LogFileName later does not reopen it. If opening fails, wr stays null
                // and the next call tries again.
                if (wr == null)
                {
                    try
                    {
                        wr = new StreamWriter(logFileName, true);
                    }
                    catch (Exception)
                    {
                        wr = null;
                    }

                }
                if (wr != null)
                {
                    wr.WriteLine("{0} - {1}: {2}", DateTime.Now.Date.ToString(), DateTime.Now.TimeOfDay.ToString(), sError);
                    // Flushing after each line puts every entry in the file without the writer
                    // being closed.
                    wr.Flush();
                }
            }
        }

        private static LORROLIOUpsParameters instance = new LORROLIOUpsParameters();

        public static LORROLIOUpsParameters Instance
        {
            get { return instance; }
        }
    }
}
