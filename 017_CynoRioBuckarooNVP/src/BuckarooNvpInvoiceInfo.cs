/*
 * Looks up an invoice by invoice number and customer code, and keeps the id of the first
 * transaction found in the reply. Callers set the keys, invoice data, mode and logging options
 * through properties, then call RetrieveInvoiceInfo. That method runs PreprareInvoiceInfo to fill
 * and sign a request, then passes it to a BuckarooNvpCommunicator. The prepared request and the
 * received response stay in fields, so GetRequestString, GetResponseString, Request and Response
 * can show them afterwards. A failed send is reported through LastErrorCode and LastErrorMessage.
 */
using System;
using System.Web;

namespace CynoRio.BuckarooNVP
{
    /// <summary>
    /// Hash algorithms handed to BuckarooSigner; each client class maps them to and from names
    /// through its BuckarooHashAlgorithmString property.
    /// </summary>
    public enum BuckarooHashAlgorithmType
    {
        SHA1,
        SHA256,
        SHA512
    };

    public class BuckarooNvpInvoiceInfo
    {

        /// <summary>
        /// Passed to BuckarooSigner.DoSign when a request is signed.
        /// </summary>
        string presharedkey;
        string websitekey;
        string invoicenumber;
        string customercode;
        string lastErrorMessage;
        int lastErrorCode;
        /// <summary>
        /// Set only by RetrieveInvoiceInfo when the reply holds a first transaction id. A call that
        /// finds none leaves the earlier value in place.
        /// </summary>
        string transactionid;
        /// <summary>
        /// Copied into the request only when OperatingMode is Mode.Other; every other mode ignores
        /// it.
        /// </summary>
        string baseURL;

        BuckarooNvpRequest req;
        BuckarooNvpResponse response;
        bool enableLogging;
        string logFile;
        BuckarooNvpBasicData.Mode mode;


        public string BaseURL
        {
            get { return baseURL; }
            set { baseURL = value; }
        }

        public string Presharedkey
        {
            get
            {
                return presharedkey;
            }
            set
            {
                this.presharedkey = value;
            }
        }
        public string Websitekey
        {
            get
            {
                return websitekey;
            }
            set
            {
                this.websitekey = value;
            }
        }
        public string Invoicenumber
        {
            get
            {
                return invoicenumber;
            }
            set
            {
                invoicenumber = value;
            }
        }


        public string Customercode
        {
            get
            {
                return customercode;
            }
            set
            {
                customercode = value;
            }
        }

        public string Transactionid
        {
            get
            {
                return transactionid;
            }
        }

        /// <summary>
        /// Returns the text "null" rather than a null reference until a request exists, because req
        /// is only created by PreprareInvoiceInfo.
        /// </summary>
        public string GetRequestString()
        {
            if (req == null)
            {
                return "null";
            }
            return req.ToString();
        }


        public string LastErrorMessage
        {
            get
            {
                return lastErrorMessage;
            }
        }
        public int LastErrorCode
        {
            get
            {
                return lastErrorCode;
            }
        }

        public BuckarooNvpRequest Request
        {
            get { return req; }
        }

        public bool EnableLogging
        {
            get
            {
                return this.enableLogging;
            }
            set
            {
                this.enableLogging = value;
            }
        }

        public string LogFile
        {
            get
            {
                return this.logFile;
            }
            set
            {
                this.logFile = value;
            }
        }


        public BuckarooNvpBasicData.Mode OperatingMode
        {
            get
            {
                return this.mode;
            }
            set
            {
                mode = value;
            }
        }



        public BuckarooNvpResponse Response
        {
            get { return response; }
        }

        /// <summary>
        /// Until it is set, this holds the enum's zero value, SHA1.
        /// </summary>
        public BuckarooHashAlgorithmType BuckarooHashAlgorithm { get; set; }

        /// <summary>
        /// The getter returns "unknown" only for a value outside the three members, such as a cast
        /// integer.
        /// </summary>
        public string BuckarooHashAlgorithmString
        {
            get
            {
                switch (BuckarooHashAlgorithm)
                {
                    case BuckarooHashAlgorithmType.SHA1:
                        return "SHA1";
                    case BuckarooHashAlgorithmType.SHA256:
                        return "SHA256";
                    case BuckarooHashAlgorithmType.SHA512:
                        return "SHA512";
                    default:
                        return "unknown";
                }
            }
            // Matching ignores case, and any name other than SHA256 or SHA512 falls back to SHA1.
            // For example, "sha512" gives SHA512 and "MD5" gives SHA1. A null value throws on
            // ToUpper.
            set
            {
                string value_up = value.ToUpper();
                BuckarooHashAlgorithm = BuckarooHashAlgorithmType.SHA1;
                if (value_up == "SHA256")
                {
                    BuckarooHashAlgorithm = BuckarooHashAlgorithmType.SHA256;
                }
                else if (value_up == "SHA512")
                {
                    BuckarooHashAlgorithm = BuckarooHashAlgorithmType.SHA512;
                }
            }
        }

        /// <summary>
        /// Replaces any earlier request with a new one, so property values must be set before this
        /// runs; they are copied in at this point.
        /// </summary>
        public void PreprareInvoiceInfo()
        {
            req = new BuckarooNvpRequest();
            req.brq_websitekey = websitekey;
            req.brq_channel = "BACKOFFICE";
            req.Operation = CynoRio.BuckarooNVP.BuckarooNvpBasicData.TransactionOperation.InvoiceInfo;
            req.AddOrUpdate("brq_invoicenumber", invoicenumber);
            req.AddOrUpdate("brq_customercode", customercode);
            // The mode is copied so the request picks its target. BaseUrl is only filled for
            // Mode.Other, so it must be set before calling when that mode is used.
            req.OperatingMode = OperatingMode;
            if (OperatingMode == BuckarooNvpBasicData.Mode.Other)
            {
                req.BaseUrl = BaseURL;
            }
            req.LogFileName = LogFile;
            req.LoggingEnabled = EnableLogging;

            // Signing happens after every field has been added. req is then replaced by what
            // DoSign returns, so the request that is logged and sent is the signed one.
            BuckarooSigner signer = new BuckarooSigner(req);
            signer.BuckarooHashAlgorithm = BuckarooHashAlgorithm;
            req = (BuckarooNvpRequest)signer.DoSign(presharedkey);

            if (EnableLogging)
            {
                req.AddLogLine(string.Format("Using encryption: {0}", this.BuckarooHashAlgorithmString));
                req.AddLogLine("InvoiceInfo Request prepared");
                req.LogData();
            }
        }

        public string GetResponseString()
        {
            if (response == null)
            {
                return "null";
            }
            return response.ToString();
        }

        /// <summary>
        /// Retrieves the transactions related to an invoice. Only the id of the first transaction is stored in this object.
        /// Returns 0 when a transaction is found, 1 when no transaction is found and 2 when the request could not be sent.
        /// </summary>
        /// <returns></returns>
        public int RetrieveInvoiceInfo()
        {
            // Preparing on every call means each send uses a freshly signed request built from the
            // current property values.
            PreprareInvoiceInfo();

            if (EnableLogging)
            {
                req.AddLogLine("New InvoiceInfo Request .");
            }

            // The communicator is created per call and is given only the prepared request.
            BuckarooNvpCommunicator comm = new BuckarooNvpCommunicator();
            comm.Request = req;
            bool commResult = comm.Send();
            if (commResult)
            {
                response = comm.Response;
                if (EnableLogging)
                {
                    response.LogFileName = LogFile;
                    response.LoggingEnabled = EnableLogging;
                    response.AddLogLine("Refund Information retrieved:");
                    response.LogData();
                }
            }
            else
            {
                // Code 150 marks a failed send, and the communicator's HTML error text becomes the
                // message. In that case response keeps whatever it held before.
                lastErrorCode = 150;
                lastErrorMessage = comm.HtmlError;
                req.AddLogLine("Html error: " + lastErrorMessage);
                return 2;
            }

            // Only the first transaction of the first invoice is read. Any further transactions in
            // the reply are still available through Response.
            if (response.GetDataDictionary().ContainsKey("BRQ_INVOICE_1_TRANSACTIONS_1_ID"))
            {
                transactionid = response.GetDataDictionary()["BRQ_INVOICE_1_TRANSACTIONS_1_ID"];
                return 0;
            }
            else
            {
                return 1;
            }

        }
    }
}
