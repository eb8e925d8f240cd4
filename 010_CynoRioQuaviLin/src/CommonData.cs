/*
 * Holds process-wide settings and the most recent error text in one lazily created shared
 * instance. Payment, Refund and MollieHelpers read the log file name, log level and API key from
 * it. Payment and Refund write LastErrorString when an operation fails, so callers read it after a
 * method returns an empty string. Setting LogFileName or LogLevel also updates this object's own
 * logger, but objects that copied these values earlier keep the old ones.
 */
namespace CynoRio.QuaviLin
{
    public sealed class CommonData
    {
        private static CommonData instance = null;
        private static readonly object lockingObject = new object();
        private MollieFileLogging logging;
        private MollieFileLogging.LogLevels logLevel;
        private string lastErrorString;
        private string logFileName;

        /// <summary>
        /// With no access modifier this constructor is private, so Instance is the only way to
        /// obtain an object, and logging stays off until a file name is set.
        /// </summary>
        CommonData()
        {
            this.logFileName = string.Empty;
            this.ApiKey = string.Empty;
            this.lastErrorString = string.Empty;
            this.logging = new MollieFileLogging();
            this.logging.LoggingEnabled = false;
        }

        public static CommonData Instance
        {
            get
            {
                // Every read takes the lock, so two threads reading first at the same moment still
                // get one shared instance.
                lock (lockingObject)
                {
                    if (instance == null)
                    {
                        instance = new CommonData();
                    }

                    return instance;
                }
            }
        }

        public string LogFileName
        {
            get
            {
                return this.logFileName;
            }

            set
            {
                this.logFileName = value;
                this.logging.LogFileName = this.logFileName;
                if (this.logFileName != string.Empty)
                {
                    this.logging.LoggingEnabled = true;
                }
                else
                {
                    this.logging.LoggingEnabled = false;
                }
            }
        }

        public MollieFileLogging.LogLevels LogLevel
        {
            get
            {
                return this.logLevel;
            }

            set
            {
                this.logLevel = value;
                this.logging.LogLevel = this.logLevel;
            }
        }

        public string LastErrorString
        {
            get
            {
                // A null assigned through the setter reads back as an empty string, so callers can
                // compare with empty without a null check.
                if (this.lastErrorString == null)
                {
                    return string.Empty;
                }

                return this.lastErrorString;
            }

            set
            {
                this.lastErrorString = value;
            }
        }

        public string ApiKey
        {
            get;
            set;
        }
    }
}
