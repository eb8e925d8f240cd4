/*
 * Exposes a BuckarooNvpRefunder to COM callers by forwarding account, amount, order and logging
 * settings to it, and lets the caller walk the request, refund-info or response fields one pair at
 * a time. In the shown members a caller sets the properties, reads RequestString or
 * RefundInfoString, calls HandleRefund and inspects the errors. The caller then iterates with
 * MoveFirstInto, GetCurrentKey and GetCurrentValue, and MoveNext, ending with Cleanup. The
 * iteration members share one enumerator and the dictionary chosen last, so only one walk can be
 * in progress at a time.
 */
using System;
using System.Collections.Generic;
using CynoRio.BuckarooNVP;
using System.Runtime.InteropServices;

namespace CynoRio.BuckarooNVP
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach these
    /// members only through IACABuckarooCOM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class LORROLIOBuckarooCOM : IACABuckarooCOM
    {
        BuckarooNvpRefunder refunder;

        string logFileName;
        /// <summary>
        /// The enumerator is a struct copy held in this field; it is set by MoveFirstInto and
        /// advanced by MoveNext. Changing the chosen dictionary afterwards makes MoveNext throw
        /// InvalidOperationException.
        /// </summary>
        Dictionary<string, string>.Enumerator dictEnum;
        Dictionary<string, string> datadict;

        public LORROLIOBuckarooCOM()
        {
            refunder = new BuckarooNvpRefunder();
            Amount = 0;
        }

        /// <summary>
        /// Empties the response and refund-info fields and resets Amount to 0, but keeps the
        /// request, the keys, the mode and the logging settings.
        /// </summary>
        public void Initialize()
        {
            if (refunder.Response != null)
            {
              refunder.Response.Clear();
            }

            if (refunder.RefundInfo != null)
            {
                refunder.RefundInfo.Clear();
            }
            Amount = 0;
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
                    refunder.OperatingMode = BuckarooNvpBasicData.Mode.Test;
                }
                else
                {
                    refunder.OperatingMode = BuckarooNvpBasicData.Mode.Live;
                }
            }
            // Returns true only for Test, so Mode.Other, which a non-empty BaseURL selects, reads
            // as false.
            get
            {
                if (refunder.OperatingMode == BuckarooNvpBasicData.Mode.Test)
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
                return refunder.BaseURL;
            }
            set
            {
                refunder.BaseURL = value;
                // A non-empty URL switches to Mode.Other, the only mode that uses it.
                if (!String.IsNullOrEmpty(value))
                {
                    refunder.OperatingMode = BuckarooNvpBasicData.Mode.Other;
                }
            }
        }

        /// <summary>
        /// A null from the refunder is returned as String.Empty.
        /// </summary>
        public string WebsiteKey
        {
            get
            {
                if (refunder.WebsiteKey == null)
                {
                    return String.Empty;
                }
                return refunder.WebsiteKey;
            }
            set
            {
                refunder.WebsiteKey = value;
            }
        }

        public double Amount
        {
            get
            {
                return refunder.Amount;
            }
            set
            {
                refunder.Amount = value;
            }
        }
        
        public string TransactionId
        {
            set
            {
                refunder.TransactionId = value;
            }
        }

        public string PreSharedKey
        {
            set
            {
                refunder.PreSharedKey = value;
            }
        }

        public string LastErrorMessage
        {
            get
            {
                return refunder.LastErrorMessage;
            }
        }

        public int LastErrorCode
        {
            get
            {
                return Convert.ToInt32(refunder.LastErrorCode);
            }
        }

        public string InvoiceNumber
        {
            get
            {
                return refunder.InvoiceNumber;
            }
            set
            {
                refunder.InvoiceNumber = value;
            }
        }

        public string OrderNumber
        {
            get
            {
                return refunder.Ordernumber;
            }
            set
            {
                refunder.Ordernumber = value;
            }
        }

        public string Description
        {
            get
            {
                return refunder.Description;
            }
            set
            {
                refunder.Description = value;
            }
        }

        public int Version
        {
            get
            {
                return refunder.Version;
            }
            set
            {
                refunder.Version = value;
            }
        }

        /// <summary>
        /// Every read calls PrepareRefund first; an exception is returned as its message and stack
        /// trace, as text, instead of being thrown to the COM caller.
        /// </summary>
        public string RequestString
        {
            get
            {
                try
                {
                    refunder.PrepareRefund();
                }
                catch(Exception ex)
                {
                    return ex.Message + "\n" + ex.StackTrace;
                }
                
                return refunder.GetRequestString();
            }
        }
        /// <summary>
        /// Every read calls RetrieveRefundInfo before formatting; exceptions are not caught here
        /// and reach the caller as COM errors.
        /// </summary>
        public string RefundInfoString
        {
            get
            {
                refunder.RetrieveRefundInfo();
                return refunder.GetRefundInfoString();
            }
        }

        public string ResponseString
        {
            get
            {
                return refunder.GetResponseString();
            }
        }

        public bool HandleRefund()
        {
            return refunder.Handle();
        }

        /// <summary>
        /// Returns fixed text when there is no response; otherwise it looks up BRQ_APIERRORMESSAGE
        /// by exact, case-sensitive key and returns String.Empty when that key is absent.
        /// </summary>
        public string ApiErrorMessage()
        {
            if (refunder.Response == null)
            {
                return "Response is null";
            }

            return refunder.Response.GetValue("BRQ_APIERRORMESSAGE");
        }

        /// <summary>
        /// The setter disables logging for String.Empty and enables it for any other value; the
        /// getter reads the refunder's LogFile rather than the local copy.
        /// </summary>
        public string LogFileName
        {
            get
            {
                return refunder.LogFile;
            }
            set
            {
                logFileName = value;
                if (logFileName == String.Empty)
                {
                    refunder.EnableLogging = false;
                    refunder.LogFile = String.Empty;
                }
                else
                {
                    refunder.LogFile = logFileName;
                    refunder.EnableLogging = true;
                }
            }
        }

        public string CurrencyString
        {
            set
            {
                refunder.Currency = value;
            }
        }

        /// <summary>
        /// A null reference from the refunder is returned as String.Empty.
        /// </summary>
        public string NofiticationReference
        {
            get
            {
                if (refunder.NotificationReference == null)
                {
                    return String.Empty;
                }
                return refunder.NotificationReference;
            }
            set
            {
                refunder.NotificationReference = value;
            }
        }

        public int ArticleVatCategory
        {
          get { return refunder.ArticleVatCategory; }
          set { refunder.ArticleVatCategory = value; }
        }

        /// <summary>
        /// Selects by wat: 0 for the request, 1 for the refund info, 2 for the response; any other
        /// value or a null object returns false. For example a response with two fields gives true
        /// from this call, true from the first MoveNext and false from the second. The pairs come
        /// in dictionary order.
        /// </summary>
        public bool MoveFirstInto(int wat)
        {
            BuckarooNvpData data = null;
            switch (wat)
            {
                case 0:
                    data = refunder.Request;
                    break;
                case 1:
                    data = refunder.RefundInfo;
                    break;
                case 2:
                    data = refunder.Response;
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
        /// Meaningful only after MoveFirstInto or MoveNext has just returned true.
        /// </summary>
        public string GetCurrentKey()
        {
            return dictEnum.Current.Key;
        }

        public string GetCurrentValue()
        {
            return dictEnum.Current.Value;
        }

        public bool MoveNext()
        {
            return dictEnum.MoveNext();
        }

        /// <summary>
        /// Call this when a walk is finished; a later MoveFirstInto starts a new enumerator.
        /// </summary>
        public void Cleanup()
        {
            datadict = null;
            dictEnum.Dispose();
        }

        /// <summary>
        /// Passes the text to the refunder unchanged, and reading it returns the refunder's value.
        /// </summary>
        public string HashAlgorthm
        {
            set
            {
                refunder.BuckarooHashAlgorithmString = value;
            }
            get
            {
                return refunder.BuckarooHashAlgorithmString;
            }
        }

    }
}
