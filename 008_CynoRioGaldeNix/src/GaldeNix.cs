/*
 * Exposes Klarna order-management calls to COM clients: capturing, refunding, fetching, fully
 * cancelling, and releasing the remaining authorization of one order. A caller first sets
 * MerchantId, SharedSecret, Url and OrderId, then calls an operation. The first operation builds a
 * connector through Connect and MakeUrl, and every later call reuses that connector. Each
 * operation clears LastErrorString, builds a client and order for the current orderId and makes
 * one API call; any exception inside that call is stored in LastErrorString and logged, and the
 * method returns false. Fetch also stores the order's remaining authorized amount, and all logging
 * goes through one KlarnaFileLogging instance that writes only while LogFileName is non-empty.
 */
using System;
using System.Net;
using System.IO;
using System.Runtime.InteropServices;
using Klarna.Rest.Transport;
using Klarna.Rest.Models;
using Newtonsoft.Json;
using Klarna.Rest.OrderManagement;

namespace CynoRio.GaldeNix
{
    /// <summary>
    /// Registers the class for COM under the given ProgId; AutoDual generates a dual interface from
    /// the public members, so scripts and early-bound clients can both call it.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("LORROLIO.GaldeNix")]

    public class GaldeNix
    {
        private string merchantId;
        private string sharedSecret;
        private string url;
        /// <summary>
        /// Nullable so that "never fetched or set" can be told apart internally; the public
        /// property reports that state as 0.
        /// </summary>
        private int? remainingAuthorizedAmount;
        private string orderId;

        private string logFileName = string.Empty;
        private KlarnaFileLogging logging;
        private KlarnaFileLogging.LogLevels logLevel;
        /// <summary>
        /// Created lazily by the first operation that finds it null and never rebuilt, so changing
        /// MerchantId, SharedSecret or Url after that first call does not affect later calls.
        /// </summary>
        private Klarna.Rest.Transport.IConnector connector;
        /// <summary>
        /// Cleared at the start of every operation and of Connect, so after a call it holds only
        /// that call's failure message, or is empty on success.
        /// </summary>
        private string lastErrorString = string.Empty;

        /// <summary>
        /// The logger starts disabled; nothing is written until LogFileName is set to a non-empty
        /// value.
        /// </summary>
        public GaldeNix()
        { 
            logging = new KlarnaFileLogging();
            logging.LoggingEnabled = false;
        }



        /// <summary>
        /// DispId values fix the dispatch numbers that late-bound COM clients use to reach each
        /// member, so they are kept stable per member.
        /// </summary>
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
                // The name is passed straight to the logger, and logging is switched on or off
                // from it in the same step.
                logFileName = value;
                logging.LogFileName = logFileName;
                // Only the empty string disables logging; a null value enables it with a null file
                // name, and LogData then writes nothing because opening the StreamWriter throws
                // inside its own catch.
                if (logFileName != string.Empty)
                {
                    logging.LoggingEnabled = true;
                }
                else
                {
                    logging.LoggingEnabled = false;
                }
                
            }
        }

        [ComVisible(true)]
        [DispId(1001)]
        public string MerchantId
        {
            get
            {
                return merchantId;
            }
            set
            {
                merchantId = value;
            }
        }

        [ComVisible(true)]
        [DispId(1002)]
        public string SharedSecret
        {
            get
            {
                return sharedSecret;
            }
            set
            {
                sharedSecret = value;
            }
        }

        [ComVisible(true)]
        [DispId(1003)]
        public string Url
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }

        [ComVisible(true)]
        [DispId(1004)]
        public string OrderId
        {
            get
            {
                return orderId;
            }
            set
            {
                // Every operation builds its order from this field, so it must be set before
                // Capture, Refund, Fetch, CancelFull or ReleaseRemainingAuthorization.
                orderId = value;
                // Logged at verbose level, so it appears only when LogLevel is verbose and logging
                // is enabled.
                logging.LogData(KlarnaFileLogging.LogLevels.verbose, string.Format( "OrderId Set to {0}",orderId));
            }
        }

        [ComVisible(true)]
        [DispId(1005)]
        public int RemainingAuthorizedAmount
        {
            get
            {
                // Before any Fetch or assignment the field is null, and COM callers receive 0
                // rather than an empty nullable.
                if (!remainingAuthorizedAmount.HasValue)
                {
                    return 0;
                }
                return (int)remainingAuthorizedAmount;
                
            }
            set
            {
                // Assigning through the property always stores a value, so the field is non-null
                // afterwards.
                remainingAuthorizedAmount = value;
                logging.LogData(KlarnaFileLogging.LogLevels.verbose, string.Format("remainingAuthorizedAmount is {0}", remainingAuthorizedAmount));
            }
        }

        [ComVisible(true)]
        [DispId(2001)]
        public KlarnaFileLogging.LogLevels LogLevel
        {
            get
            {
                return logLevel;
            }
            set
            {
                logLevel = value;
                // Forwarded at once so that LogData's level filter uses the new setting for every
                // message after this point.
                logging.LogLevel = logLevel;
            }
        }

        [ComVisible(true)]
        [DispId(4002)]
        public string LastErrorString
        {
            get
            {
                return lastErrorString;
            }
            set
            {
                lastErrorString = value;
            }
        }

        /// <summary>
        /// Builds the connector from the current credentials and the resolved base URL. The bool
        /// result reports whether ConnectorFactory returned an instance; the operations call this
        /// method without reading it.
        /// </summary>
        private bool Connect()
        {
            LastErrorString = string.Empty;
            // MakeUrl runs before the factory, so an unknown Url that is not an absolute URI
            // throws from new Uri here. That throw happens outside any try block and reaches the
            // COM caller as an exception instead of a false return.
            connector = ConnectorFactory.Create(MerchantId, SharedSecret, MakeUrl(Url));

            if (connector == null)
            {
                // The message names only the merchant id and never includes the shared secret
                // itself.
                LastErrorString = string.Format("Connection failed for merchantid {0} and Secret supplied.",MerchantId);
                return false;
            }
            return true;
        }

        [ComVisible(true)]
        [DispId(3100)]
        public bool Capture(int captureAmount, string description)
        {
            
            LastErrorString = string.Empty;
            logging.LogData(KlarnaFileLogging.LogLevels.verbose, "**Capture**");

            // A connector is made only on the first operation; later calls skip Connect even if
            // the settings have changed.
            if (connector == null)
            {
                Connect();
            }

            // The amount and description go into the capture request unchanged; no range or sign
            // check is done here.
            var captureData = new CaptureData { CapturedAmount = captureAmount, Description = description };

            // The client, the order and the capture object are built outside the try block, so a
            // failure in these steps is not turned into a false return.
            var client = new Klarna.Rest.Client(connector);
            var order = client.NewOrder(orderId);
            // The capture resource is addressed through the order's Location, so it belongs to the
            // order named by orderId.
            var capture = client.NewCapture(order.Location);

            try
            {
                // The only call that goes to the server; the three catch blocks below turn its
                // failures into a false result.
                capture.Create(captureData);
            }
            catch (ApiException apix)
            {
                LastErrorString = apix.Message;
                logging.LogData(KlarnaFileLogging.LogLevels.normal, "Capture.Create Failed with API exception");
                logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Message: {0}",apix.Message));
                // An inner exception is logged only when present; its message is not copied into
                // LastErrorString.
                if (apix.InnerException != null)
                {
                    logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Inner exception: {0}",apix.InnerException.Message));
                }
                return false;
            }
            catch (System.Net.WebException wex)
            {
                LastErrorString = wex.Message;
                logging.LogData(KlarnaFileLogging.LogLevels.normal, "Capture.Create Failed with webexception");
                logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Message: {0}", wex.Message));
                if (wex.InnerException != null)
                {
                    logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Inner exception: {0}",wex.InnerException.Message));
                }
               
                return false;
            }
            
            catch (Exception ex)
            {
                LastErrorString = ex.Message;
                logging.LogData(KlarnaFileLogging.LogLevels.normal, "Capture.Create Failed with general exception");
                logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Message: {0}",ex.Message));
                if (ex.InnerException != null)
                {
                    logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Inner exception: {0}",ex.InnerException.Message));
                }
                return false;
            }
         // Reached only when Create returned without throwing.
         return true;
        }

        [ComVisible(true)]
        [DispId(3101)]
        public bool Refund(int refundAmount, string Description)
        {
            LastErrorString = string.Empty;
            logging.LogData(KlarnaFileLogging.LogLevels.verbose, "**Refund**");

            if (connector == null)
            {
                Connect();
            }

            var client = new Klarna.Rest.Client(connector);

            // The refund is sent straight through the order object, with no separate sub-resource
            // as Capture uses.
            var order = client.NewOrder(orderId);

            // The caller's amount and description are passed through as given.
            var refundData = new Refund { RefundedAmount = refundAmount,
                Description = Description};

            try
            {
                // The server call; its failures are mapped to LastErrorString, log lines and
                // false, in the same way as in Capture.
                order.Refund(refundData);

            }
            catch (ApiException apix)
            {
                LastErrorString = apix.Message;
                logging.LogData(KlarnaFileLogging.LogLevels.normal, "Capture.Create Failed with API exception");
                logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Message: {0}", apix.Message));
                if (apix.InnerException != null)
                {
                    logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Inner exception: {0}", apix.InnerException.Message));
                }
                return false;
            }
            catch (System.Net.WebException wex)
            {
                LastErrorString = wex.Message;
                logging.LogData(KlarnaFileLogging.LogLevels.normal, "Capture.Create Failed with webexception");
                logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Message: {0}", wex.Message));
                if (wex.InnerException != null)
                {
                    logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Inner exception: {0}", wex.InnerException.Message));
                }

                return false;
            }

            catch (Exception ex)
            {
                LastErrorString = ex.Message;
                logging.LogData(KlarnaFileLogging.LogLevels.normal, "Capture.Create Failed with general exception");
                logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Message: {0}", ex.Message));
                if (ex.InnerException != null)
                {
                    logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Inner exception: {0}", ex.InnerException.Message));
                }
                return false;
            }
            return true;
        }

        [ComVisible(true)]
        [DispId(3102)]
        public bool Fetch()
        {
            LastErrorString = string.Empty;
            logging.LogData(KlarnaFileLogging.LogLevels.verbose, "**Fetch**");
            // Stays null if Fetch throws, which returns false before the result is read.
            OrderData orderData = null;

            if (connector == null)
            {
                Connect();
            }

            var client = new Klarna.Rest.Client(connector);

            var order = client.NewOrder(orderId);
            
            try
            {
                // Reads the order's current state from the server; the remaining authorized amount
                // is taken from the returned data below.
                orderData = order.Fetch();
            }
            catch (ApiException apix)
            {
                LastErrorString = apix.Message;
                logging.LogData(KlarnaFileLogging.LogLevels.normal, "Capture.Create Failed with API exception");
                logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Message: {0}", apix.Message));
                if (apix.InnerException != null)
                {
                    logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Inner exception: {0}", apix.InnerException.Message));
                }
                return false;
            }
            catch (System.Net.WebException wex)
            {
                LastErrorString = wex.Message;
                logging.LogData(KlarnaFileLogging.LogLevels.normal, "Capture.Create Failed with webexception");
                logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Message: {0}", wex.Message));
                if (wex.InnerException != null)
                {
                    logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Inner exception: {0}", wex.InnerException.Message));
                }

                return false;
            }

            catch (Exception ex)
            {
                LastErrorString = ex.Message;
                logging.LogData(KlarnaFileLogging.LogLevels.normal, "Capture.Create Failed with general exception");
                logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Message: {0}", ex.Message));
                if (ex.InnerException != null)
                {
                    logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Inner exception: {0}", ex.InnerException.Message));
                }
                return false;
            }
            // A null result is treated as nothing left authorized.
            if (orderData != null)
            {
                // Assigned to the field directly, so a null amount in the response leaves the
                // field null, and the property getter then reports 0.
                remainingAuthorizedAmount = orderData.RemainingAuthorizedAmount;
                logging.LogData(KlarnaFileLogging.LogLevels.verbose, string.Format("remainingAuthorizedAmount fetched is {0}", remainingAuthorizedAmount));
            }
            else
            {
              // Set through the property rather than the field, so this path also writes a verbose
              // log line.
              RemainingAuthorizedAmount = 0;
            }

            logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Fetched Data for order {0}",orderId));
            // The whole order is serialized to JSON before LogData checks the level, so the
            // serialization cost is paid even when verbose messages are filtered out.
            logging.LogData(KlarnaFileLogging.LogLevels.verbose, JsonConvert.SerializeObject(orderData));

            return true;
        }

        [ComVisible(true)]
        [DispId(3201)]
        public bool CancelFull()
        {
            LastErrorString = string.Empty;
            logging.LogData(KlarnaFileLogging.LogLevels.verbose, "**CancelFull**");

            if (connector == null)
            {
                Connect();
            }

            var client = new Klarna.Rest.Client(connector);

            var order = client.NewOrder(orderId);

            try
            {
                // Cancels the whole order named by orderId; no amount is passed.
                order.Cancel();
               
            }
            catch (ApiException apix)
            {
                LastErrorString = apix.Message;
                logging.LogData(KlarnaFileLogging.LogLevels.normal, "Order.Cancel Failed with API exception");
                logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Message: {0}", apix.Message));
                if (apix.InnerException != null)
                {
                    logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Inner exception: {0}", apix.InnerException.Message));
                }
                return false;
            }
            catch (System.Net.WebException wex)
            {
                LastErrorString = wex.Message;
                logging.LogData(KlarnaFileLogging.LogLevels.normal, "Order.Cancel Failed with webexception");
                logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Message: {0}", wex.Message));
                if (wex.InnerException != null)
                {
                    logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Inner exception: {0}", wex.InnerException.Message));
                }

                return false;
            }

            catch (Exception ex)
            {
                LastErrorString = ex.Message;
                logging.LogData(KlarnaFileLogging.LogLevels.normal, "Order.Cancel Failed with general exception");
                logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Message: {0}", ex.Message));
                if (ex.InnerException != null)
                {
                    logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Inner exception: {0}", ex.InnerException.Message));
                }
                return false;
            }
            // True means only that Cancel returned without throwing.
            return true;
        }

        [ComVisible(true)]
        [DispId(3103)]
        public bool ReleaseRemainingAuthorization()
        {
            LastErrorString = string.Empty;
            logging.LogData(KlarnaFileLogging.LogLevels.verbose, "**ReleaseRemainingAuthorization**");

            if (connector == null)
            {
                Connect();
            }

            var client = new Klarna.Rest.Client(connector);

            var order = client.NewOrder(orderId);
            try
            {
                // Asks the server to drop whatever part of the authorization has not been
                // captured; a later Fetch shows the new remaining amount.
                order.ReleaseRemainingAuthorization();
            }
            catch (ApiException apix)
            {
                LastErrorString = apix.Message;
                // The handling here matches the other operations: the message goes to
                // LastErrorString, is logged at normal level, and the method returns false.
                logging.LogData(KlarnaFileLogging.LogLevels.normal, "Capture.Create Failed with API exception");
                logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Message: {0}", apix.Message));
                if (apix.InnerException != null)
                {
                    logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Inner exception: {0}", apix.InnerException.Message));
                }
                return false;
            }
            catch (System.Net.WebException wex)
            {
                LastErrorString = wex.Message;
                logging.LogData(KlarnaFileLogging.LogLevels.normal, "Capture.Create Failed with webexception");
                logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Message: {0}", wex.Message));
                if (wex.InnerException != null)
                {
                    logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Inner exception: {0}", wex.InnerException.Message));
                }

                return false;
            }

            catch (Exception ex)
            {
                LastErrorString = ex.Message;
                logging.LogData(KlarnaFileLogging.LogLevels.normal, "Capture.Create Failed with general exception");
                logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Message: {0}", ex.Message));
                if (ex.InnerException != null)
                {
                    logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format("Inner exception: {0}", ex.InnerException.Message));
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns the Url setting into a base address. Four exact, case-sensitive names select the
        /// library's predefined endpoints, and any other text is parsed as an absolute URI.
        /// </summary>
        private Uri MakeUrl(string urlbase)
        {
            // Logged at normal level, so the chosen endpoint shows up in the log whenever logging
            // is enabled.
            logging.LogData(KlarnaFileLogging.LogLevels.normal, string.Format( "Url Set to {0}",urlbase));
            Uri theUri = null; ;
            // Matching is by exact string: for example "EUBASEURL" picks EuBaseUrl, while
            // "eubaseurl" falls through to the default branch and is parsed as a URI.
            switch (urlbase)
            {
                case "EUTESTBASEURL":
                    theUri = Klarna.Rest.Client.EuTestBaseUrl;
                    break;
                case "EUBASEURL":
                    theUri = Klarna.Rest.Client.EuBaseUrl;
                    break;
                case "NABASEURL":
                    theUri = Klarna.Rest.Client.NaBaseUrl;
                    break;
                case "NATESTBASEURL":
                    theUri = Klarna.Rest.Client.NaTestBaseUrl;
                    break;
                default:
                    // A relative or malformed string makes the Uri constructor throw, and a null
                    // Url does the same, because a null switch value reaches default.
                    theUri = new Uri(urlbase);
                    break;
            }
            // The result is never null: every branch either assigns a Uri or throws.
            return theUri;
        }
    }     
    
}
