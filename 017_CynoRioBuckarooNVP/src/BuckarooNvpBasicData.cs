/*
 * Keeps the name-value fields of a Buckaroo NVP exchange in one string dictionary that requests,
 * responses and the signer share. The base class adds and updates fields and reads them back, with
 * a missing or null value read as an empty string. It also merges another object's fields, writes
 * the fields as text, to a ListBox or to an append-mode log file, and picks out the fields that go
 * into the signature. BuckarooNvpBasicData adds the endpoint. Setting OperatingMode picks a base
 * URL, and GetTransactionUrl appends "?op=" and the name for Operation. Construction stores
 * brq_culture "en-US", selects TransactionRequest and selects test mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using System.Text;

namespace CynoRio.BuckarooNVP
{
    public abstract class BuckarooNvpData
    {
        /// <summary>
        /// Holds every field; GetDataDictionary returns this same instance, so a caller that edits
        /// the returned dictionary edits this object's fields.
        /// </summary>
        protected Dictionary<string, string> dataDict;

        protected string logFileName;

        /// <summary>
        /// LogData and AddLogLine write only while this is true, and logFileName must then name a
        /// writable file or the StreamWriter constructor throws.
        /// </summary>
        protected bool loggingEnabled;

        public BuckarooNvpData()
        {
            dataDict = new Dictionary<string, string>();
        }

        /// <summary>
        /// Returns true when the key was new and has been added, and false when an existing value
        /// was overwritten; a null key makes the dictionary throw.
        /// </summary>
        public bool AddOrUpdate(string sKey, string sValue)
        {
            bool ret;
            if (dataDict.ContainsKey(sKey))
            {
                dataDict[sKey] = sValue;
                ret = false;
            }
            else
            {
                dataDict.Add(sKey, sValue);
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// A missing key and a key stored with a null value both give String.Empty, so callers
        /// cannot tell the two apart.
        /// </summary>
        public string GetValue(string sKey)
        {
            if (dataDict.ContainsKey(sKey))
            {
                if (dataDict[sKey] == null)
                {
                    return String.Empty;
                }
                else
                {
                    return dataDict[sKey];
                }

            }
            return String.Empty;
        }

        public void Clear()
        {
            dataDict.Clear();
        }

        /// <summary>
        /// Returns whether the key was present, so a second Remove of the same key returns false.
        /// </summary>
        public bool Remove(string sKey)
        {
            if (dataDict.ContainsKey(sKey))
            {
                dataDict.Remove(sKey);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies every field of data into this object; on a shared key data's value replaces this
        /// object's value, and fields found only here are kept.
        /// </summary>
        public void Combine(BuckarooNvpData data)
        {
            foreach (string key in data.dataDict.Keys)
            {
                AddOrUpdate(key, data.dataDict[key]);
            }
        }

        /// <summary>
        /// Writes each field as " key : value " followed by a newline, in dictionary order, and
        /// writes a null value as the text NULL.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string key in dataDict.Keys)
            {
                if (dataDict.ContainsKey(key))
                {
                    if (dataDict[key] != null)
                    {
                        sb.AppendFormat(" {0} : {1} \n", key, dataDict[key]);
                    }
                    else
                    {
                        sb.AppendFormat(" {0} : {1} \n", key, "NULL");
                    }
                }
                else
                {
                    sb.AppendFormat(" {0} : NOT VALID \n", key);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Selects keys that begin with "brq_" (except brq_signature), "add_" or "cust"; the prefix
        /// test is case-sensitive. For example brq_amount, brq_signature, add_note and foo give
        /// brq_amount and add_note. The list keeps dictionary order, and BuckarooSigner sorts it
        /// before hashing.
        /// </summary>
        public List<KeyValuePair<string, string>> ToSignatureList()
        {
            var signedFields = new List<KeyValuePair<string, string>>();
            bool wantit;
            foreach (string key in dataDict.Keys)
            {
                wantit = false;
                if (key.StartsWith("brq_") && key != "brq_signature")
                {
                    wantit = true;
                }
                else if (key.StartsWith("add_"))
                {
                    wantit = true;
                }
                else if (key.StartsWith("cust"))
                {
                    wantit = true;
                }
                if (wantit)
                {
                    signedFields.Add(new KeyValuePair<string, string>(key, dataDict[key]));
                }
            }

            return signedFields;
        }

        public void AddDataToListbox(ListBox lb)
        {
            foreach (string key in dataDict.Keys)
            {
                lb.Items.Add(key + " -> " + dataDict[key]);
            }
        }

        public string LogFileName
        {
            get
            { return logFileName; }
            set
            { logFileName = value;}
        }

        public bool LoggingEnabled
        {
            get
            { return loggingEnabled; }
            set
            { loggingEnabled = value; }
        }

        /// <summary>
        /// Opens the file in append mode on every call, so repeated calls stack blocks of a header
        /// with the runtime type name and the current time, one "key -&gt; value" line per field,
        /// and an end marker.
        /// </summary>
        public virtual void LogData()
        {
            if (loggingEnabled)
            {
                using (StreamWriter sw = new StreamWriter(logFileName, true))
                {
                    sw.WriteLine("**************************** Data new for " + this.GetType().ToString());
                    sw.WriteLine(DateTime.Now.ToString());
                    sw.WriteLine("****************************");

                    foreach (string key in dataDict.Keys)
                    {
                        sw.WriteLine(key + " -> " + dataDict[key]);
                    }
                    sw.WriteLine("***********END OF DATA******");
                }
            }
        }

       /// <summary>
       /// Appends a single timestamped line, reopening the file for each call.
       /// </summary>
       public void AddLogLine(string line)
        {
            if (loggingEnabled)
            {
                using (StreamWriter sw = new StreamWriter(logFileName, true))
                {
                    sw.WriteLine(String.Format("{0} : {1}", DateTime.Now.ToString(), line));
                }
            }
        }

        public Dictionary<string, string> GetDataDictionary()
        {
            return dataDict;
        }
    }

    /// <summary>
    /// Adds the endpoint selection and three common fields; brq_websitekey, brq_channel and
    /// brq_culture live in the dictionary, so they are posted and signed with the rest.
    /// </summary>
    public class BuckarooNvpBasicData : BuckarooNvpData
    {
        public enum Mode { Live, Test ,Other};

        public enum TransactionOperation
        {
            TransactionRequest,
            TransactionStatus,
            InvoiceInfo,
            RefundInfo,
            TransactionRequestSpecification,
            CancelTransaction

        }

        /// <summary>
        /// Operation and the base URL are plain fields and not dictionary entries, so they are
        /// never posted or signed; they only shape the URL.
        /// </summary>
        TransactionOperation operation;

        string baseUrl;
        Mode operatingMode;

        public Mode OperatingMode
        {
            get
            {
                return operatingMode;
            }
            // Live selects the live URL, while Test and Other both select the test URL. Every set
            // overwrites baseUrl, so a BaseUrl assigned earlier is lost unless it is assigned
            // again after the mode.
            set
            {
                operatingMode = value;
                if (operatingMode == Mode.Live)
                {
                    baseUrl = @"https://checkout.buckaroo.nl/nvp/"; 
                }
                else
                {
                    baseUrl = @"https://testcheckout.buckaroo.nl/nvp/";
                }
            }
        }



        /// <summary>
        /// Going through the property setters stores brq_culture in the dictionary and ensures that
        /// baseUrl is non-null before GetTransactionUrl can run.
        /// </summary>
        public BuckarooNvpBasicData()
        {
            
            brq_culture = "en-US";
            operation = TransactionOperation.TransactionRequest;
            OperatingMode = Mode.Test;
        }

        /// <summary>
        /// Assigning this after OperatingMode points requests at any other endpoint; a later
        /// OperatingMode set replaces it.
        /// </summary>
        public string BaseUrl
        {
            get { return baseUrl; }
            set { baseUrl = value; }
        }

        /// <summary>
        /// Each of these three properties reads and writes a dictionary entry; reading an unset one
        /// returns String.Empty.
        /// </summary>
        public string brq_websitekey { get { return GetValue("brq_websitekey"); } set { AddOrUpdate("brq_websitekey", value); } }

        public string brq_channel { get { return GetValue("brq_channel"); } set { AddOrUpdate("brq_channel", value); } }

        public string brq_culture { get { return GetValue("brq_culture"); } set { AddOrUpdate("brq_culture", value); } }

        public TransactionOperation Operation { set { operation = value; }  get { return operation; } }

        public string GetTransactionUrl()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(baseUrl);
            if (!baseUrl.EndsWith("/"))
            {
                sb.Append("/");
            }
            string operationName = String.Empty;
            switch (operation)
            {
                case (TransactionOperation.TransactionRequest):
                    operationName = "transactionrequest"; 
                    break;
                case (TransactionOperation.RefundInfo):
                    operationName = "refundinfo";
                    break;
                case (TransactionOperation.CancelTransaction):
                    operationName = "canceltransaction";
                    break;
                case (TransactionOperation.TransactionRequestSpecification):
                    operationName = "transactionrequestspecification";
                    break;
                case (TransactionOperation.TransactionStatus):
                    operationName = "transactionstatus";
                    break;
                case (TransactionOperation.InvoiceInfo):
                    operationName = "invoiceinfo";
                    break;
            }
            sb.Append("?op=");
            sb.Append(operationName);


            return sb.ToString();
        }

        /// <summary>
        /// Writes the same block as the base LogData, with one extra line holding the URL that a
        /// send would use.
        /// </summary>
        public override void LogData()
        {
            if (loggingEnabled)
            {
                using (StreamWriter sw = new StreamWriter(logFileName, true))
                {
                    sw.WriteLine("**************************** Data new for " + this.GetType().ToString());
                    sw.WriteLine(DateTime.Now.ToString());
                    sw.WriteLine(string.Format("Transaction URL {0}", GetTransactionUrl()));
                    sw.WriteLine("****************************");

                    foreach (string key in dataDict.Keys)
                    {
                        sw.WriteLine(key + " -> " + dataDict[key]);
                    }
                    sw.WriteLine("***********END OF DATA******");
                }
            }
        }

    }
}
