using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Net;
using System.Xml;

namespace CynoRio
{

    public interface IQuareNia
    {
        string Amount { get; set; }
        string Currency { get; set; }
        string ErrorCode { get; }
        string ErrorDescription { get; }
        string BaseURL { get; set; }
        string WebOrder { get; set; }
        string PaymentPassword { get; set; }
        string ErrorBody { get; set; }
        string InvoiceNo { get; set; }

        void Initialize();
        bool SendPaymentRequest();
    }

    public class QuareNia : IQuareNia
    {
        private string amount; // Specifies the amount to be charged, supports 2 decimals 
        private string currency; // At this moment, only currency codes ISO 4217 are supported. SEK for Swedish CRONA, EUR for EURO. Required field
        private string errorCode; // This string will contain the code of an error during transfer of an order
        private string errorDescription; // Further and more detailed description of an error
        private string baseURL; // Base URL is the WebShop URL without any argument
        private string webOrder; // WebOrder is something that should be filled in from the WebShop. WebOrder might be a short description on the order, the name on the buyer, etc. 
        private string paymentPassword; // Payment password is a shared key between the WebShop and the 3rd party payment.
        private string errorBody; // This will contain the raw data from the last failed webservice comparison with 3rd party payment 
        private string invoiceNo; // Should contain the actual invoice number, or any other unique order or customer identifying sequence of numbers

        public string Amount { get { return amount; } set { amount = value; } }
        public string Currency { get { return currency; } set { currency = value; } }
        public string ErrorCode { get { return errorCode; } }
        public string ErrorDescription { get { return errorDescription; } }


        /// <summary>
        /// Sets every field except invoiceNo to an empty string, which passes the null check in
        /// CalculatePaymentSignature.
        /// </summary>
        public void Initialize()
        {
            this.errorCode = string.Empty;
            this.errorDescription = string.Empty;
            this.currency = string.Empty;
            this.amount = string.Empty;
            this.baseURL = string.Empty;
            this.paymentPassword = string.Empty;
            this.webOrder = string.Empty;
            this.errorBody = string.Empty;
        }


        /// <summary>
        /// Percent-encodes a query value, so "A B&amp;C" becomes "A%20B%26C". A null value throws.
        /// </summary>
        protected string QueryEscape(string content)
        {
            return Uri.EscapeDataString(content);
        }

        public bool SendPaymentRequest()
        {
            string url = null;

            // Cleared on every call so that a body left from an earlier call does not survive.
            errorBody = String.Empty;

            try
            {
                // BaseURL is a composite format string: {0} is the escaped WebOrder, {1} is Amount
                // as given, {2} is the escaped InvoiceNo and {3} is the signature. The signature
                // hashes the unescaped values. A null BaseURL or a placeholder above {3} throws,
                // and the method returns false here.
                url = string.Format(baseURL, new object[] { QueryEscape(webOrder), amount, QueryEscape(invoiceNo), CalculatePaymentSignature() });
            }
            catch (Exception ex)
            {
                this.errorDescription = ex.Message;
                return false;
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            HttpWebResponse response = null;
            try
            {
                // GetResponse throws for non-success HTTP statuses, so those end here and their
                // body is never read.
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (Exception ex)
            {
                this.errorDescription = ex.Message;
                return false;
            }

            string responseString;
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                responseString = reader.ReadToEnd();

            XmlDocument xDoc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while parsing.
            xDoc.XmlResolver = null;
            try
            {
                xDoc.LoadXml(responseString);
            }
            catch (XmlException ex)
            {
                this.errorBody = responseString;
                // ErrorCode is set only here, to the line number of the XML parse error.
                this.errorCode = ex.LineNumber.ToString();
                this.errorDescription = ex.Message + " Inspect ErrorBody property for XML details.";
                return false;
            }

            // Only the text of /extrapayment/status decides success, and it must equal "Accepted"
            // exactly, case included. The status description is copied to ErrorDescription on
            // success as well, or "Undefined" when it is absent.
            if (xDoc.SelectSingleNode("/extrapayment/status") != null)
            {
                if (xDoc.SelectSingleNode("/extrapayment/status").InnerText != "Accepted")
                {
                    if (xDoc.SelectSingleNode("/extrapayment/statusdescription") != null)
                    {
                        this.errorDescription = xDoc.SelectSingleNode("/extrapayment/statusdescription").InnerText;
                    }
                    else
                    {
                        this.errorDescription = "Undefined";
                    }
                    return false;
                }
                else
                {
                    if (xDoc.SelectSingleNode("/extrapayment/statusdescription") != null)
                    {
                        this.errorDescription = xDoc.SelectSingleNode("/extrapayment/statusdescription").InnerText;
                    }
                    else
                    {
                        this.errorDescription = "Undefined";
                    }
                }
                return true;
            }

            // Well-formed XML without that element counts as a failure, and the whole body goes
            // into the description.
            this.errorDescription = "Unexpected response: " + responseString;
            return false;
        }

        public string BaseURL { get { return baseURL; } set { baseURL = value; } }
        public string WebOrder { get { return webOrder; } set { webOrder = value; } }
        public string PaymentPassword { get { return paymentPassword; } set { paymentPassword = value; } }


        /// <summary>
        /// Signs WebOrder + InvoiceNo + Amount + PaymentPassword, in that order and UTF-8 encoded,
        /// as 32 lowercase hex digits of the MD5 hash. For example, hash bytes 0A-FF become "0aff".
        /// If any of the four is null, the fixed message text is returned instead of a hash.
        /// </summary>
        protected string CalculatePaymentSignature()
        {
            string content;
            string constructedString;

            // Hash algorithm the payment provider expects for the signature.
            MD5CryptoServiceProvider hash = new MD5CryptoServiceProvider();

            // This is an object we'll need to calculate the signature. 
            UTF8Encoding textConverter = new UTF8Encoding();

            // The order fields are concatenated and the PaymentPassword 
            // is attached directly afterwards before hashing. 
            if (paymentPassword == null || amount == null || webOrder == null || InvoiceNo == null)
                constructedString = "Some arguments are not filled (weborder, invoiceno, amount, payment password)";
            else
            {
                // Concatenate the signed fields and the shared password
                content = webOrder + invoiceNo + amount + paymentPassword;

                // So... since the ComputeHash method returns a byte 
                // array, we need to convert it to a string. I figure 
                // a simple hex string is what we want. 
                constructedString = BitConverter.ToString(hash.ComputeHash(textConverter.GetBytes(content))).Replace("-", "").ToLower();

            }


            return (constructedString);

        }

        public string ErrorBody
        {
            get
            {
                return errorBody;
            }

            set
            {
                errorBody = value;
            }
        }

        public string InvoiceNo
        {
            get
            {
                return invoiceNo;
            }

            set
            {
                invoiceNo = value;
            }
        }

        /// <summary>
        /// Builds the same expansion as the request URL, but WebOrder and InvoiceNo are not
        /// escaped. A format error returns a message in place of the URL.
        /// </summary>
        public string GetDebugApiUrl()
        {
            string url = null;

            try
            {
                url = string.Format(baseURL, new object[] { webOrder, amount, invoiceNo, CalculatePaymentSignature() });
            }
            catch (Exception ex)
            {
                this.errorDescription = ex.Message;
                return (string.Format("Error expanding {0}: {1}", baseURL, ex.Message));
            }


            return url;
        }
    }
}
