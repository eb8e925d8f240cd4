using Mollie.Api.Client;
using Mollie.Api.Client.Abstract;
using Mollie.Api.Models.Payment.Request;
using Mollie.Api.Models.Payment.Response;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace CynoRio.QuaviLin
{
    /// <summary>
    /// Wraps creating a payment and querying its status. Set the input properties, then call
    /// NewPayment.
    /// </summary>
    public class Payment
    {
        private CommonData data;
        private MollieFileLogging logging;

        /// <summary>
        /// For response only. This property contains the id of the payment created by the NewPayment method.
        /// </summary>
        public string PaymentId { get; set; }

        /// <summary>
        /// The checkout url the consumer should be sent to in order to do the payment.
        /// This property will be filled by the NewPayment method.
        /// </summary>
        public string PaymentHref { get; set; }

        /// <summary>
        /// Amount to be paid. You will obtain the value from this component, so please use the same units for currencies
        /// For example, if the currency is EUR, make sure this component stores data as 123.05. 
        /// If it stores EUROCENTS (unusable for euro) you should denormalize it first prior to sending it to this component
        /// </summary>
        public string PaymentAmount { get; set; }

        /// <summary>
        /// Standard three-letter ISO 4217 format of the currency
        /// </summary>
        public string PaymentCurrency { get; set; }

        /// <summary>
        /// Description of the payment
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The url the consumer will be redirected to after payment has completed. 
        /// On the return to url the webshop can update the payment status and any other data. 
        /// The result should be visible to the consumer.
        /// </summary>
        public string RedirectUrl { get; set; }

        /// <summary>
        /// The consumer's locale. Setting this enables Mollie to show localized pages.
        /// Defaults to nl_NL.
        /// Supported locales:  en_US 	nl_NL 	nl_BE  fr_FR  fr_BE  de_DE  de_AT  de_CH  es_ES  ca_ES  pt_PT  it_IT
        /// Experimental: af_NA 	af_ZA 	bg_BG 	cs_CZ 	da_DK 	el_GR 	et_EE 	fi_FI 	hr_HR 	hu_HU 	is_IS 					
        /// ja_JP 	lt_LT 	lv_LV 	nb_NO 	nn_NO 	pl_PL  ro_RO  ru_RU  sk_SK  sl_SI  sv_SE
        /// </summary>
        public string Locale { get; set; }

        /// <summary>
        /// The payment method to be used for the payment.
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// Payment meta data can be used to describe payment in more detail. You can use this data later to 
        /// identify which payments were already made in the past.
        /// </summary>
        public string MetaData { get; set; }


        public Payment()
        {
            this.data = CommonData.Instance;
            // Logging is enabled with a snapshot of the current shared file name and level. If the
            // name is empty, each write fails and is swallowed.
            this.logging = new MollieFileLogging(data.LogFileName, data.LogLevel, true);

            PaymentAmount = string.Empty;
            PaymentCurrency = string.Empty;
            Description = string.Empty;
            RedirectUrl = string.Empty;
            // This is the default locale unless the caller overrides it.
            Locale = "nl_NL";
            Method = string.Empty;
            MetaData = string.Empty;
            PaymentId = string.Empty;
            PaymentHref = string.Empty;
        }

        /// <summary>
        /// Checks to make sure that the values of the inputs are correct for the next operation
        /// </summary>
        /// <returns></returns>
        public bool ValidatePaymentInfo()
        {
            bool ret = true;

            if (PaymentAmount == string.Empty)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, "Payment Amount cannot be empty");
                data.LastErrorString = "Payment Amount cannot be empty";
                ret = false;
            }

            if (PaymentCurrency == string.Empty)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, "Payment Currency cannot be empty");
                data.LastErrorString = "Payment Currency cannot be empty";
                ret = false;
            }

            if (this.Description == string.Empty)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, "Payment Description cannot be empty");
                data.LastErrorString = "Payment Description cannot be empty";
                ret = false;
            }

            if (this.RedirectUrl == string.Empty)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, "Payment Redirect URL cannot be empty");
                data.LastErrorString = "Payment Redirect URL cannot be empty";
                ret = false;
            }

            if (this.Method == string.Empty)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, "Payment Method cannot be empty");
                data.LastErrorString = "Payment Method cannot be empty";
                ret = false;
            }

            // Empty metadata is only a warning and does not fail validation.
            if (this.MetaData == string.Empty)
            {
                logging.LogData(MollieFileLogging.LogLevels.verbose, "Warning: Payment Metadata is empty");
            }

            return ret;
        }

        public string NewPayment()
        {
            // These are cleared first so a failed call never leaves the previous payment's id or
            // link behind.
            this.PaymentId = string.Empty;
            this.PaymentHref = string.Empty;
            logging.LogSeperator();
            logging.LogData(MollieFileLogging.LogLevels.normal, "New payment request");
            this.logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Amount: {0}", this.PaymentAmount));
            this.logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Currency: {0}", this.PaymentCurrency));

            if (!ValidatePaymentInfo())
            {
                return string.Empty;
            }

            // A new client is built per call with the key current at this moment.
            IPaymentClient paymentClient = new PaymentClient(data.ApiKey);

            PaymentRequest payRequest = new PaymentRequest()
            {
                Amount = MollieHelpers.StringToAmount(this.PaymentCurrency, this.PaymentAmount),
                RedirectUrl = this.RedirectUrl,
                Description = this.Description,
                Locale = this.Locale,
                Method = this.Method,
                Metadata = this.MetaData
            };

            // A null amount means StringToAmount rejected the text, so no request is sent.
            if (payRequest.Amount == null)
            {
                return string.Empty;
            }

            PaymentResponse payment = null;


            try
            {
                // The async call runs on the thread pool and is blocked on here. This keeps a host
                // synchronization context from deadlocking the await.
                Task task1 = Task.Run(async () =>
                {
                    payment = await paymentClient.CreatePaymentAsync(payRequest);
                });
                // Wait wraps failures in an AggregateException, so the logged message is the
                // wrapper's text.
                task1.Wait();
            }
            catch (Exception ex)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("New Payment failed with message: {0}", ex.Message));
                data.LastErrorString = string.Format("Create New Payment failed: {0}", ex.Message);
                return string.Empty;
            }

            if (payment == null)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, "New Payment failed unknown error");
                data.LastErrorString = "Unknown Error in New Payment";
                return string.Empty;
            }

            // The response must echo the requested currency, value and description. A mismatch is
            // treated as failure, even though the provider has returned a payment.
            if (payment.Amount.Currency != payRequest.Amount.Currency ||
                payment.Amount.Value != payRequest.Amount.Value ||
                payment.Description != payRequest.Description
                )
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, "New Payment resulted in unexpected response!");
                logging.LogData(MollieFileLogging.LogLevels.normal, "Requested:");
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Currency   : {0}", payRequest.Amount.Currency));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Value      : {0}", payRequest.Amount.Value));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Description: {0}", payRequest.Description));
                logging.LogData(MollieFileLogging.LogLevels.normal, "Returned:");
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Currency   : {0}", payment.Amount.Currency));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Value      : {0}", payment.Amount.Value));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Description: {0}", payment.Description));
                data.LastErrorString = "New Payment resulted in unexpected response! See Mollie Logging for more detail";
                return string.Empty;
            }

            string logString = payment.ToString();

            logging.LogData(MollieFileLogging.LogLevels.normal, logString);
            logging.LogData(MollieFileLogging.LogLevels.normal, payment.Links.Self.Href);
            logging.LogData(MollieFileLogging.LogLevels.normal, payment.Links.Checkout.Href);

            // On success the id is returned and both the id and the checkout link are stored. The
            // host should send the consumer to PaymentHref.
            if (payment.Id != string.Empty)
            {
                this.PaymentId = payment.Id;
                this.PaymentHref = payment.Links.Checkout.Href;
                return payment.Id;
            }

            // If the id is empty, the response text is returned instead of an id.
            return payment.ToString();
        }

        /// <summary>
        /// Returns the payment status as text, or an empty string on failure with LastErrorString
        /// set.
        /// </summary>
        public string GetPaymentStatus(string paymentId)
        {
            logging.LogSeperator();
            IPaymentClient paymentClient = new PaymentClient(data.ApiKey);
            PaymentResponse payment = null;
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("GetPaymentStatus for Payment Id {0}", paymentId));
            try
            {
                Task task1 = Task.Run(async () =>
                {
                    payment = await paymentClient.GetPaymentAsync(paymentId, false, false, true);
                });
                // GetResult rethrows the original exception unwrapped, which lets the provider
                // exception type below be caught; any other one by the general catch.
                task1.GetAwaiter().GetResult();
            }
            catch (Mollie.Api.Client.MollieApiException ex)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: Refund failed for Payment Id {0}", paymentId));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: {0}", ex.Message));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: {0}", ex.Details.Title));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: {0}", ex.Details.Status));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: {0}", ex.Details.Detail));
                data.LastErrorString = ex.Details.Detail;
                return string.Empty;
            }
            catch (Exception ex)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: GetPaymentStatus failed for Payment Id {0}", paymentId));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: {0}", ex.Message));
                data.LastErrorString = ex.Message;
                return string.Empty;
            }

            if (payment == null)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: GetPaymentStatus failed for Payment Id {0}", paymentId));
                logging.LogData(MollieFileLogging.LogLevels.normal, "Request returned a null value");
                data.LastErrorString = "GetPaymentStatus Request returned a null value";
                return string.Empty;
            }

            // A response for a different id is rejected, so a status is never reported against the
            // wrong payment.
            if (payment.Id != paymentId)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, "GetPaymentStatus resulted in unexpected response!");
                logging.LogData(MollieFileLogging.LogLevels.normal, "Requested:");
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Payment Id   : {0}", paymentId));
                logging.LogData(MollieFileLogging.LogLevels.normal, "Returned:");
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Payment Id   : {0}", payment.Id));
                data.LastErrorString = "GetPaymentStatus resulted in unexpected response! See Mollie Logging for more detail";
                return string.Empty;
            }

            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Success: PaymentId={0} ", payment.Id));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Status: {0}", payment.Status));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Metadata: {0}", payment.Metadata));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Description: {0}", payment.Description));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Links: {0}", payment.Links.ToString()));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Resource: {0}", payment.Resource));


            // These amounts can be null depending on the payment, so each one is logged only when
            // present.
            if (payment.AmountRemaining != null)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Amount Remaining: {0}", payment.AmountRemaining.ToString()));
            }

            if (payment.AmountRefunded != null)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Amount Refunded: {0}", payment.AmountRefunded.ToString()));
            }

            if (payment.AmountCaptured != null)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Amount Captured: {0}", payment.AmountCaptured.ToString()));
            }

            return payment.Status.ToString();
        }
    }
}
