/*
 * Holds refund parameters and credentials as settable properties, builds a ModificationRequest
 * from them and sends it through the generated Payment SOAP client. DoRefund and DoRefundOrCancel
 * each create a fresh client with network credentials, replace its endpoint only when BaseUrl is
 * non-empty, and store the returned psp reference and response text. Success is an exact match of
 * the response against a fixed acknowledgement literal. GetXMLString writes the current parameters
 * as a small XML document. Setting TestAccount overwrites baseUrl, so the order in which
 * TestAccount and BaseUrl are set decides which endpoint is used.
 */
using System;
using System.Text;
using CynoRio.AdyenPayment;
using System.Net;
using System.Security.Cryptography;
using System.Security;

namespace CynoRio
{
    public class ObdaLio : IObdaLio
    {
        //member fields
        private string  wsUser;
        
        private string wsPassword;
        
        private string baseUrl;
        
        private string merchantAccount;
        private string referenceString;
        private string currencyString;
        private long amountlong;
        private string originalReference;

        
        private string responseString;
        private string newPspReference;
        private string lastErrorResult;
        private string errorCode;

        /// <summary>
        /// Initialize never clears this flag, and only its setter changes baseUrl.
        /// </summary>
        private bool testAccount;

        public ObdaLio()
        {
            // Every string field starts as an empty string rather than null, so an unset field is
            // sent to the service, or written by GetXMLString, as an empty value.
            Initialize();
        }

        public string NewPspReference
        {
            get
            {
                return newPspReference;
            }

            set
            {
                newPspReference = value;
            }
        }

        public string ResponseString
        {
            get
            {
                return responseString;
            }

            set
            {
                responseString = value;
            }
        }

        public string OriginalReference
        {
            get
            {
                return originalReference;
            }

            set
            {
                originalReference = value;
            }
        }

        public long Amountlong
        {
            get
            {
                return amountlong;
            }

            set
            {
                amountlong = value;
            }
        }

        public string CurrencyString
        {
            get
            {
                return currencyString;
            }

            set
            {
                currencyString = value;
            }
        }

        public string Reference
        {
            get
            {
                return referenceString;
            }

            set
            {
                referenceString = value;
            }
        }

        public string MerchantAccount
        {
            get
            {
                return merchantAccount;
            }

            set
            {
                merchantAccount = value;
            }
        }

        public string User
        {
            get
            {
                return wsUser;
            }

            set
            {
                wsUser = value;
            }

        }

        public string Password
        {
            get
            {
                return wsPassword;
            }

            set
            {
                wsPassword = value;
            }
        }

        public string BaseUrl
        {
            get
            {
                return baseUrl;
            }

            set
            {
                baseUrl = value;
            }
        }

        public bool DoRefund()
        {
            // Cleared first so that a successful refund leaves LastErrorResult empty instead of
            // holding the previous call's error.
            lastErrorResult = string.Empty;

            ModificationRequest refundRequest = new ModificationRequest();
            refundRequest.merchantAccount = MerchantAccount;
            refundRequest.reference = Reference;

            Amount amount = new Amount();
            amount.currency = CurrencyString;
            // Passed through unchanged; no conversion or range check is done, so zero or negative
            // amounts reach the service as given.
            amount.value = Amountlong;
            refundRequest.modificationAmount = amount;

            refundRequest.originalReference = OriginalReference;

            // The client's constructor reads its default endpoint from application settings; the
            // credentials set here are HTTP network credentials built from User and Password.
            Payment paymentService = new Payment();
            paymentService.Credentials = new NetworkCredential(User, Password);
            // After Initialize BaseUrl is empty, so the settings endpoint is used unless BaseUrl
            // or TestAccount has since been set.
            if ((BaseUrl != null) && (BaseUrl.Length > 0))
            {
                paymentService.Url = BaseUrl;
            }
            ModificationResult mr;
            // Any exception from the call (transport, SOAP fault or serialisation) is caught and
            // its message kept in LastErrorResult; the method then returns false, and
            // NewPspReference and ResponseString keep their earlier values.
            try
            {
                mr = paymentService.refund(refundRequest);
            }
            catch (Exception e)
            {
                lastErrorResult = e.Message;
                return false;
            }

            // Stored before the success test so a caller can read the psp reference and response
            // even when the refund is not accepted.
            NewPspReference = mr.pspReference;
            responseString = mr.response;

            // Exact, case-sensitive comparison; any other response, including null, counts as
            // failure and is copied into LastErrorResult.
            if (responseString == "[refund-received]")
                return true;

            lastErrorResult = responseString;

            return false;
        }

        
        /// <summary>
        /// Unlike DoRefund, no amount is sent, LastErrorResult is neither cleared nor set, and any
        /// exception from the SOAP call propagates to the caller.
        /// </summary>
        public bool DoRefundOrCancel()
        {
            ModificationRequest refundOrCancelRequest = new ModificationRequest();
            refundOrCancelRequest.merchantAccount = MerchantAccount;
            refundOrCancelRequest.reference = Reference;

            refundOrCancelRequest.originalReference = OriginalReference;
            Payment paymentService = new Payment();
            paymentService.Credentials = new NetworkCredential(User, Password);
            // As in DoRefund, an empty BaseUrl keeps the endpoint from settings.
            if ((BaseUrl != null) && (BaseUrl.Length > 0))
            {
                paymentService.Url = BaseUrl;
            }
            ModificationResult mr = paymentService.cancelOrRefund(refundOrCancelRequest);
            NewPspReference = mr.pspReference;
            responseString = mr.response;

            // Success needs the exact acknowledgement literal; otherwise the method returns false
            // and the response remains available only through ResponseString.
            if (responseString == "[cancelOrRefund-received]")
                return true;

            return false;
        }


        /// <summary>
        /// Children appear in the fixed order written below, e.g. Amountlong 1500 yields an
        /// amountlong element with text 1500; user and password are written as ordinary elements.
        /// </summary>
        public string GetXMLString()
        {
            StringBuilder xb = new StringBuilder();

            xb.Append("<adyenrequest>");

            GetStrHelper(xb, "user", User);
            GetStrHelper(xb, "password", Password);
            // Reads the field directly, which is the same value the BaseUrl property returns,
            // including any endpoint set through TestAccount.
            GetStrHelper(xb, "baseUrl", baseUrl);

            GetStrHelper(xb, "merchantaccount", MerchantAccount);
            GetStrHelper(xb, "reference", Reference);
            GetStrHelper(xb, "currency", CurrencyString);
            GetStrHelper(xb, "amountlong", Amountlong.ToString());
            GetStrHelper(xb, "originalreference", OriginalReference);
            
            xb.Append("</adyenrequest>");
            return xb.ToString();
        }

        /// <summary>
        /// Each element starts on a new line indented by three spaces. A null field adds nothing,
        /// giving an empty element; &amp;, &lt;, &gt; and quotes in a field are escaped.
        /// </summary>
        private void GetStrHelper(StringBuilder xb, string fieldname, string field)
        {
            xb.Append("   \n<");
            xb.Append(fieldname);
            xb.Append(">");
            xb.Append(System.Security.SecurityElement.Escape(field));
            xb.Append("</");
            xb.Append(fieldname);
            xb.Append(">");
        }

        public bool TestAccount
        {
            get
            {
                return testAccount;
            }
            set
            {
                testAccount = value;
                // Either value replaces baseUrl with a fixed test or live endpoint, discarding any
                // BaseUrl set earlier; assign BaseUrl afterwards to override it.
                if (testAccount)
                    baseUrl = "https://pal-test.adyen.com/pal/servlet/soap/Payment";
                else
                    baseUrl = "https://pal-live.adyen.com/pal/servlet/soap/Payment";
            }
        }

        public string ErrorCode
        {
            get
            {
                return errorCode;
            }

            set
            {
                errorCode = value;
            }
        }

        /// <summary>
        /// Public so one instance can be reused; because testAccount is untouched, baseUrl is empty
        /// after this call even if TestAccount still reads true.
        /// </summary>
        public void Initialize()
        {
            wsUser = String.Empty;
            wsPassword = String.Empty;
            baseUrl = String.Empty;
            merchantAccount = String.Empty;
            referenceString = String.Empty;
            currencyString = string.Empty;
            amountlong = 0;
            originalReference = String.Empty;
            responseString = String.Empty;
            newPspReference = String.Empty;
            lastErrorResult = String.Empty;
            errorCode = String.Empty;
        }

        /// <summary>
        /// Written only by DoRefund; DoRefundOrCancel leaves whatever value was there before.
        /// </summary>
        public string LastErrorResult
        {
            get
            {
                return lastErrorResult;
            }

            set
            {
                lastErrorResult = value;
            }
        }
    }
}
