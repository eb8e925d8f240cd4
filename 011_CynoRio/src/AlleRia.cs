using System;
using System.Text;
using System.IO;
using System.Net;
using System.Xml;
using System.Security.Cryptography;


namespace CynoRio
{
    /// <summary>
    /// Description of LORROLIOMultisafepay.
    /// </summary>
    public class AlleRia
    {
        public enum Mode {
            Live = 0,
            Test = 1,
            Other = 2,
        };


        private string baseURL;
        private Mode testAccount;

        private string amount ;
        private string currency ;
        private string errorCode ;
        private string errorDescription ;
        private string accountId ;
        private string siteId ;
        private string siteCode ;
        private string transactionId ;
        private string notificationUrl ;
        private string redirectUrl ;
        private string cancelUrl ;
        private string apiKey ;
        private string signature ;

        private bool    bLogOnError;
        private string  sLogFileName;

        /// <summary>
        /// Test account value.
        /// Options are: Live, Test, Other (uses baseURL).
        /// Default is Mode.Live
        /// </summary>
        public Mode TestAccount {
            get { return testAccount; }
            set { testAccount = value; }
        }

        /// <summary>
        /// Used for testing especially
        /// </summary>
        public string BaseURL {
            get { return baseURL; }
            set { baseURL =value;}
        }

        public string Amount {
            get { return amount; }
            set { amount =value;}
        }

        public string Currency {
            get { return currency; }
            set { currency =value;}
        }

        public string ErrorCode {
            get { return errorCode; }
        }

        public string ErrorDescription {
            get { return errorDescription; }
        }

        public string AccountId {
            get { return accountId; }
            set { accountId =value;}
        }

        public string SiteId {
            get { return siteId; }
            set { siteId =value;}
        }

        public string SiteCode {
            get { return siteCode; }
            set { siteCode =value;}
        }

        public string TransactionId {
            get { return transactionId; }
            set { transactionId =value;}
        }

        // Asynchronous datafeed
        public string NotificationUrl {
            get { return notificationUrl; }
            set { notificationUrl =value;}
        }
        public string RedirectUrl {
            get { return redirectUrl; }
            set { redirectUrl =value;}
        }

        public string CancelUrl {
            get { return cancelUrl; }
            set { cancelUrl =value;}
        }

        public string ApiKey{
            get { return apiKey; }
            set { apiKey =value;}
        }

        public string Signature {
            get
            {
                return CalculateSignatureSHA1();
            }
        }

        /// <summary>
        /// Sends a RefundRequest
        /// </summary>
        /// <returns></returns>
        public bool SendRefundRequest()
        {
            string xmlknown   = string.Empty;  // save the xml send in if a logfile is needed
            string xmlreceive = string.Empty;  // save the xml received in if a logfile is needed
            
            // reset error codes
            errorDescription = string.Empty;
            errorCode        = string.Empty;

            // swith the connect url libe live test etc
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ConnectUrl);
            request.Method = "POST"; // allways post

            // gen the xml string (refund only needs this)
            string xmlStr = GetXMLString();
            xmlknown = string.IsNullOrEmpty(apiKey) ? xmlStr : xmlStr.Replace(XmlEscape(apiKey), "***");
            
            // prepare the web post
            request.ContentLength = Encoding.UTF8.GetByteCount(xmlStr);
            request.ContentType = "application/x-www-form-urlencoded";
            StreamWriter writer = new StreamWriter(request.GetRequestStream());
            writer.Write(xmlStr);
            writer.Close();

            HttpWebResponse response = null;

            try
            {
                // get the responce
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (Exception e)
            {
                errorDescription = e.Message;
                return false;
            }

            // Read in the responce, closing it so the connection is free for the next request
            string retStr;
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                retStr = reader.ReadToEnd();
            xmlreceive = retStr;

#if (!PORTABLE)
            // process http return.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(retStr);

            // fin out if the request results in a ok answer from API (not the transaction!)
            string res = doc.DocumentElement.Attributes.GetNamedItem("result").Value;

            //*** save a logfile *************************************************
            if ( LogOnError){
                LogMessage(xmlknown,xmlreceive);
            }
            //*********************************************************************

            
            if (res != "ok")
            {
                // look of its a error
                if (doc.SelectSingleNode("/error") != null)
                {
                    errorCode = doc.SelectSingleNode("/error/error/code").InnerText;
                    errorDescription = doc.SelectSingleNode("/error/error/description").InnerText;
                }else if (doc.SelectSingleNode("/refundtransaction") != null)
                {
                    errorCode = doc.SelectSingleNode("/refundtransaction/error/code").InnerText;
                    errorDescription = doc.SelectSingleNode("/refundtransaction/error/description").InnerText;

                }

                    return false;
            }
#endif
            return (true);
        }

        protected string CalculateSignatureSHA1()
        {
            SHA1 sha1provider = new SHA1Managed();

  			UTF8Encoding objUtf8 = new UTF8Encoding();        

			byte[] bHash = null;

            if (siteId==null || siteCode==null || transactionId==null)
            {
                signature = "Some arguments are not filled (siteid,sitecode, transactionid)";
            }
            else
            {
                // calculate signature
                string sSignature = siteId+siteCode+transactionId;

      		    bHash = sha1provider.ComputeHash(objUtf8.GetBytes(sSignature));
                signature = BitConverter.ToString(bHash).Replace("-", "").ToLower();
            }
           
			return signature;
        }

        /// <summary>
        /// Gets the XML that is to be send to api.
        /// This is the same as posted to site.
        /// </summary>
        /// <returns></returns>
        public string GetXMLString()
        {
        	StringBuilder xmlStr  = new StringBuilder();

        	// the xml start
        	xmlStr.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
        	xmlStr.Append("<refundtransaction ua=\"refund\">\n");
        	
        	// the part which contains all the merchant data
        	xmlStr.Append("    <merchant>\n");
        	xmlStr.Append("        <account>"); xmlStr.Append(XmlEscape(accountId));
        	xmlStr.Append("</account>\n");
        	xmlStr.Append("        <site_id>"); xmlStr.Append(XmlEscape(siteId));
        	xmlStr.Append("</site_id>\n");
        	xmlStr.Append("        <api_key>"); xmlStr.Append(XmlEscape(apiKey));
        	xmlStr.Append("</api_key>\n");
        	xmlStr.Append("        <signature>"); xmlStr.Append(XmlEscape(Signature));
        	xmlStr.Append("</signature>\n");
    		xmlStr.Append("    </merchant>\n");
        	
        	//  transaction part
        	xmlStr.Append("    <transaction>\n");
        	xmlStr.Append("        <id>"); xmlStr.Append(XmlEscape(transactionId));
        	xmlStr.Append("</id>\n");
        	
        	// if either is set then add the amount/currency
        	if (amount.Length != 0 || currency.Length != 0)
        	{
        		xmlStr.Append("        <amount>"); xmlStr.Append(XmlEscape(amount));
        		xmlStr.Append("</amount>\n");
        		xmlStr.Append("        <currency>"); xmlStr.Append(XmlEscape(currency));
        		xmlStr.Append("</currency>\n");
        	}
        	
        	xmlStr.Append("    </transaction>\n");
        	
        	// the end of the refund xml
        	xmlStr.Append("</refundtransaction>\n");
        	
        	return xmlStr.ToString();
        }

        /// <summary>
        /// The url of multisafepay (main or test) 
        /// </summary>
        public string ConnectUrl
        {
            get {
                if (TestAccount == Mode.Test)
                    return ("https://testapi.multisafepay.com/ewx/");
                else if (TestAccount == Mode.Live)
                    return ("https://api.multisafepay.com/ewx/");
                else
                    return baseURL;
            }
        }

        /// <summary>
        /// Process a request for order status of multisafepay
        /// </summary>
        /// <returns></returns>
        public string GetStatus()
        {
            String xmlstr = null;

            // reset error codes
            errorDescription = string.Empty;
            errorCode        = string.Empty;

            // create the xml part of string
            xmlstr = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n";
            xmlstr += "<status>\n";
            xmlstr += "  <merchant>\n";
            xmlstr += "    <account>"+XmlEscape(accountId)+"</account>\n";
            xmlstr += "    <site_id>"+XmlEscape(siteId)+"</site_id>\n";
            xmlstr += "    <site_secure_code>"+XmlEscape(siteCode)+"</site_secure_code>\n";
            xmlstr += "  </merchant>\n";
            xmlstr += "  <transaction>\n";
            xmlstr += "    <id>"+XmlEscape(transactionId)+"</id>\n";
            xmlstr += "  </transaction>\n";
            xmlstr += "</status>\n";
           
            // generate url request
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ConnectUrl);
            request.Method = "POST";
            request.ContentLength = Encoding.UTF8.GetByteCount(xmlstr);
            request.ContentType = "application/x-www-form-urlencoded";
            StreamWriter writer = new StreamWriter(request.GetRequestStream());
            writer.Write(xmlstr);
            writer.Close();

            String retStr;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader postResponse = new StreamReader(response.GetResponseStream()))
                retStr = postResponse.ReadToEnd();

#if (!PORTABLE)
            // process http return.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(retStr);

            // step1 check if we get an error  check for api
            if (doc.DocumentElement.Attributes.GetNamedItem("result").Value == "ok")
            {
                return (doc.SelectSingleNode("/status/ewallet/status").InnerText);
            }
            else
            {
                errorCode = doc.SelectSingleNode("/status/error/code").InnerText;
                errorDescription = doc.SelectSingleNode("/status/error/description").InnerText;
                return ("");
            }
#else
			return "";
#endif
        }
        
        protected string XmlEscape(string content)
        {
            return System.Net.WebUtility.HtmlEncode(content);
        }

        public void Initialize()
        {
            errorCode = string.Empty ;
            errorDescription = string.Empty;
            currency = string.Empty;
            amount = string.Empty;
            accountId = string.Empty;
            siteId = string.Empty;
            siteCode = string.Empty;
            notificationUrl = string.Empty;
            redirectUrl = string.Empty;
            cancelUrl = string.Empty;
            apiKey = string.Empty;
            transactionId = string.Empty;

            sLogFileName = string.Empty;
            bLogOnError = false;
        }


        #region Logging  related routine section *******************    

        /************************************************************
          * allow loggint of requests to file
          * if logontrror is true then a log wil be made
         ***********************************************************/
        public bool LogOnError
        {
            get { return bLogOnError; }
            set { bLogOnError = value; }
        }

        /************************************************************
          * the filename of the logfile to use.
          * without a filename no log is written
         ***********************************************************/
        public string LogFileName
        {
            get { return sLogFileName; }
            set { sLogFileName = value; }
        }
        #if (!PORTABLE)
        private void LogMessage(string request, string response)
        {
            if (sLogFileName == string.Empty) return;  // without a filename no log

            try
            {
                using (StreamWriter sw = new StreamWriter(sLogFileName, true))
                {
                    sw.WriteLine("=============");
                    sw.WriteLine("Request of {0}", DateTime.Now);
                    sw.WriteLine("=============");
                    if (request != null)
                    {
                        sw.WriteLine(request);
                    }
                    else
                    {
                        sw.WriteLine("NULL");
                    }
                    sw.WriteLine("======End of request=======");
                    sw.WriteLine("Response: ");
                    sw.WriteLine("=============");
                    if (response != null)
                    {
                        sw.WriteLine(response);
                    }
                    else
                    {
                        sw.WriteLine("NULL");
                    }
                    sw.WriteLine("====== END OF CALL =====");
                }
            }
            catch (Exception)
            {
            }
        }
        #endif
        #endregion
    } 
} // namespace end
