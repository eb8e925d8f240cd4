/*
 * Exposes a BuckarooNvpInvoiceInfo to COM callers in the same way as the refund wrapper. Setters
 * forward the account, key, invoice number and logging settings, and GetInvoiceInfo runs the
 * lookup and returns its integer result. The caller can then walk the request or response fields
 * pair by pair through one shared enumerator. Only two dictionaries can be walked, and
 * TransactionId is read-only here because it comes from the invoice-info object.
 */
using System;
using System.Collections.Generic;
using CynoRio.BuckarooNVP;
using System.Runtime.InteropServices;

namespace CynoRio.BuckarooNVP
{
    /// <summary>
    /// No class interface is generated, so COM clients use only the members declared in
    /// IACABuckarooInvInfoCOM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class LORROLIOBuckarooInvInfoCOM : IACABuckarooInvInfoCOM
    {
        BuckarooNvpInvoiceInfo invoiceInfo;

        string logFileName;
        /// <summary>
        /// Set by MoveFirstInto and advanced by MoveNext; it becomes invalid if the chosen
        /// dictionary changes during the walk.
        /// </summary>
        Dictionary<string, string>.Enumerator dictEnum;
        Dictionary<string, string> datadict;

        public LORROLIOBuckarooInvInfoCOM()
        {
            invoiceInfo = new BuckarooNvpInvoiceInfo();
        }

        /// <summary>
        /// Only the response fields are emptied; the request, the keys and the logging settings are
        /// left as they were.
        /// </summary>
        public void Initialize()
        {
            if (invoiceInfo.Response != null)
            {
                invoiceInfo.Response.Clear();
            }
        }

        /// <summary>
        /// Setting this selects the live or test endpoint; a non-empty BaseURL set after it selects
        /// Mode.Other with that URL.
        /// </summary>
        public bool TestAccount
        {
            set
            {
                if (value)
                {
                    invoiceInfo.OperatingMode = BuckarooNvpBasicData.Mode.Test;
                }
                else
                {
                    invoiceInfo.OperatingMode = BuckarooNvpBasicData.Mode.Live;
                }
            }
            // Returns true only in Test mode; after a non-empty BaseURL has selected Mode.Other it
            // reads false.
            get
            {
                if (invoiceInfo.OperatingMode == BuckarooNvpBasicData.Mode.Test)
                {
                    return true;
                }
                return false;
            }
        }

        public string BaseURL
        {
            get
            {
                return invoiceInfo.BaseURL;
            }
            set
            {
                invoiceInfo.BaseURL = value;
                // A non-empty URL switches to Mode.Other, the only mode that uses it.
                if (!String.IsNullOrEmpty(value))
                {
                    invoiceInfo.OperatingMode = BuckarooNvpBasicData.Mode.Other;
                }
            }
        }

        /// <summary>
        /// A null key from the invoice-info object is returned as String.Empty.
        /// </summary>
        public string WebsiteKey
        {
            get
            {
                if (invoiceInfo.Websitekey == null)
                {
                    return String.Empty;
                }
                return invoiceInfo.Websitekey;
            }
            set
            {
                invoiceInfo.Websitekey = value;
            }
        }

        /// <summary>
        /// Read-only: the value comes from the invoice-info object and cannot be set through COM.
        /// </summary>
        public string TransactionId
        {
            get
            {
                return invoiceInfo.Transactionid;
            }
        }

        public string PreSharedKey
        {
            set
            {
                invoiceInfo.Presharedkey = value;
            }
        }

        public string LastErrorMessage
        {
            get
            {
                return invoiceInfo.LastErrorMessage;
            }
        }

        public int LastErrorCode
        {
            get
            {
                return Convert.ToInt32(invoiceInfo.LastErrorCode);
            }
        }

        public string InvoiceNumber
        {
            get
            {
                return invoiceInfo.Invoicenumber;
            }
            set
            {
                invoiceInfo.Invoicenumber = value;
            }
        }

        /// <summary>
        /// Each read calls PreprareInvoiceInfo first, and an exception is returned as message and
        /// stack-trace text rather than thrown.
        /// </summary>
        public string RequestString
        {
            get
            {
                try
                {
                    invoiceInfo.PreprareInvoiceInfo();
                }
                catch (Exception ex)
                {
                    return ex.Message + "\n" + ex.StackTrace;
                }

                return invoiceInfo.GetRequestString();
            }
        }
    

        public string ResponseString
        {
            get
            {
                return invoiceInfo.GetResponseString();
            }
        }

        /// <summary>
        /// Returns RetrieveInvoiceInfo's integer result unchanged.
        /// </summary>
        public int GetInvoiceInfo()
        {
            return invoiceInfo.RetrieveInvoiceInfo();
        }

        /// <summary>
        /// Gives fixed text when no response exists; otherwise it looks up BRQ_APIERRORMESSAGE by
        /// exact key and returns String.Empty when that key is absent.
        /// </summary>
        public string ApiErrorMessage()
        {
            if (invoiceInfo.Response == null)
            {
                return "Response is null";
            }

            return invoiceInfo.Response.GetValue("BRQ_APIERRORMESSAGE");
        }

        /// <summary>
        /// String.Empty disables logging and clears the file name; any other value sets the file
        /// and enables logging. The getter reads the invoice-info object's LogFile.
        /// </summary>
        public string LogFileName
        {
            get
            {
                return invoiceInfo.LogFile;
            }
            set
            {
                logFileName = value;
                if (logFileName == String.Empty)
                {
                    invoiceInfo.EnableLogging = false;
                    invoiceInfo.LogFile = String.Empty;
                }
                else
                {
                    invoiceInfo.LogFile = logFileName;
                    invoiceInfo.EnableLogging = true;
                }
            }
        }

        /// <summary>
        /// wat 0 walks the request and 1 the response; any other value, a null object or an empty
        /// dictionary returns false. When the result is true the enumerator is already on the first
        /// pair.
        /// </summary>
        public bool MoveFirstInto(int wat)
        {
            BuckarooNvpData data = null;
            switch (wat)
            {
                case 0:
                    data = invoiceInfo.Request;
                    break;
                case 1:
                    data = invoiceInfo.Response;
                    break;
            }
            if (data == null)
            {
                datadict = null;
                return false;
            }
            datadict = data.GetDataDictionary();
            if (datadict.Count == 0)
            {
                return false;
            }
            dictEnum = datadict.GetEnumerator();
            return dictEnum.MoveNext();
        }

        /// <summary>
        /// Reads the pair that the last successful MoveFirstInto or MoveNext moved to.
        /// </summary>
        public string GetCurrentKey()
        {
            return dictEnum.Current.Key;
        }

        public string GetCurrentValue()
        {
            return dictEnum.Current.Value;
        }

        /// <summary>
        /// Returns false once the last pair has been passed, after which no pair remains to read.
        /// </summary>
        public bool MoveNext()
        {
            return dictEnum.MoveNext();
        }

        /// <summary>
        /// Drops the dictionary reference and disposes the enumerator; MoveFirstInto must be called
        /// again before reading more pairs.
        /// </summary>
        public void Cleanup()
        {
            datadict = null;
            dictEnum.Dispose();
        }

        /// <summary>
        /// Forwards the algorithm name as text to the invoice-info object, and reading it returns
        /// that object's value.
        /// </summary>
        public string HashAlgorthm
        {
          set
          {
            invoiceInfo.BuckarooHashAlgorithmString = value;
          }
          get
          {
            return invoiceInfo.BuckarooHashAlgorithmString;
          }
        }
    }
}
