/*
 * Creates a refund for an earlier payment and looks up a refund's status through the Mollie API
 * client, blocking the caller until each call completes. Callers set PaymentId, PaymentAmount,
 * PaymentCurrency, Description and MetaData, then call RefundAmount, which returns the new refund
 * id. GetRefundStatus takes the payment and refund ids and returns the status text. Both methods
 * return an empty string on failure and leave the reason in the shared LastErrorString. The API
 * key is read from the shared settings each time a client is created, so it must be set before
 * either call.
 */
using Mollie.Api.Client;
using Mollie.Api.Client.Abstract;
using Mollie.Api.Models;
using Mollie.Api.Models.Refund;
using System;
using System.Threading.Tasks;

namespace CynoRio.QuaviLin
{
    /// <summary>
    /// Each instance carries the input for one refund, and the properties keep their values after a
    /// call, so an object can be reused by changing them.
    /// </summary>
    public class Refund
    {
        /// <summary>
        /// The shared settings object, kept so the clients can read the API key and failures can
        /// set LastErrorString.
        /// </summary>
        private CommonData data;
        /// <summary>
        /// Built once in the constructor, so it keeps the log file name and level that were current
        /// then.
        /// </summary>
        private MollieFileLogging logging;

        /// <summary>
        /// The id of the Mollie Payment for which to create a refund.
        /// </summary>
        public string PaymentId { get; set; }

        /// <summary>
        /// The amount to be charged back to the consumer.
        /// </summary>
        public string PaymentAmount { get; set; }

        /// <summary>
        /// Standard three-letter ISO 4217 format of the currency
        /// </summary>
        public string PaymentCurrency { get; set; }

        /// <summary>
        /// A description for the refund which you can provide to help you identify the refund. This description may appear on your customers bank or card statement.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// If you need to store custom information, you can use this field to save up to 1 kb of JSON data.		
        /// </summary>
        public string MetaData { get; set; }


        public Refund()
        {
            this.data = CommonData.Instance;
            // The logger is created enabled with the shared file name and level; later changes to
            // the shared settings do not reach this object.
            this.logging = new MollieFileLogging(data.LogFileName, data.LogLevel, true);

            // Inputs start empty rather than null, so they appear as blanks in the log lines
            // below.
            this.PaymentId = string.Empty;
            this.PaymentAmount = string.Empty;
            this.PaymentCurrency = string.Empty;
            this.Description = string.Empty;
            this.MetaData = string.Empty;
        }

        /// <summary>
        /// Logs the request, builds a RefundRequest from the string inputs and sends it. The
        /// response is then checked in order: no response, a status beginning with 4 or 5, a
        /// missing status, and a mismatch with what was sent. Returns the refund id on success,
        /// otherwise an empty string with LastErrorString set.
        /// </summary>
        public string RefundAmount()
        {
            logging.LogSeperator();
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Refund request for Payment Id: {0}", PaymentId));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Amount    : {0}", PaymentAmount));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Currency  : {0}", PaymentCurrency));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Description: {0}", Description));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("MetaData: {0}", MetaData));

            // StringToAmount returns null when the amount text does not parse, and it logs its own
            // reason.
            RefundRequest refundRequest = new RefundRequest()
            {
                Amount = MollieHelpers.StringToAmount(this.PaymentCurrency, this.PaymentAmount),
                Description = this.Description,
                Metadata = this.MetaData
            };

            // A new client is created on each call, using the key currently held in the shared
            // settings.
            IRefundClient refundClient = new RefundClient(data.ApiKey);
            RefundResponse refundResponse = null;

            try
            {
                // The async call runs as a thread-pool task that the caller blocks on, so this
                // method is synchronous for its callers.
                Task task1 = Task.Run(async () =>
                {
                    refundResponse = await refundClient.CreateRefundAsync(this.PaymentId, refundRequest);
                });
                // Wait reports a failed task as an AggregateException wrapping the original error,
                // which is why the general catch below inspects InnerException.
                task1.Wait();
            }
            catch (Mollie.Api.Client.MollieApiException ex)
            {
                // The title, status and detail from the provider's error body go to the log, and
                // its Detail text becomes the error that callers see.
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: Refund failed for Payment Id {0}", this.PaymentId));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error Message: {0}", ex.Message));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error Title  : {0}", ex.Details.Title));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error Status : {0}", ex.Details.Status));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error Detail : {0}", ex.Details.Detail));
                data.LastErrorString = ex.Details.Detail;
                return string.Empty;
            }
            catch (System.Exception ex)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: Refund failed for Payment Id {0}", this.PaymentId));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: {0}", ex.Message));
                if (ex.InnerException !=null)
                {
                    logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Inner: {0}", ex.InnerException.Message));
                    // Provider details are dug out of the inner exception, so the log shows title,
                    // status and detail, and LastErrorString gets the provider's detail.
                    if (ex.InnerException is Mollie.Api.Client.MollieApiException)
                    {
                        Mollie.Api.Client.MollieApiException MollieEx = (Mollie.Api.Client.MollieApiException)ex.InnerException;
                        logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: Refund failed for Payment Id {0}", this.PaymentId));
                        logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error Message: {0}", MollieEx.Message));
                        logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error Title  : {0}", MollieEx.Details.Title));
                        logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error Status : {0}", MollieEx.Details.Status));
                        logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error Detail : {0}", MollieEx.Details.Detail));
                        data.LastErrorString = MollieEx.Details.Detail;
                        return string.Empty;
                    }
                }
                // Reached when there is no inner exception or it is not the provider's type, so
                // the outer message becomes the error text.
                data.LastErrorString = ex.Message;
                return string.Empty;
            }

            // A call that completed without producing a response is still treated as a failure.
            if (refundResponse == null)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: Refund failed for Payment Id {0}", this.PaymentId));
                logging.LogData(MollieFileLogging.LogLevels.normal, "Refund Request returned a null value");
                data.LastErrorString = "Refund Request returned a null value";
                return string.Empty;
            }

            // The status is judged by its first character. "2" continues; "4" maps 400, 401 and
            // 404 to fixed messages and any other code to the code plus ". Refund failed", so
            // "422" gives "422. Refund failed"; "5" is handled the same way. An empty status, or
            // one starting with anything else such as a letter, matches no case and goes on to the
            // comparison below.
            if (refundResponse.Status != null)
            {
                if (refundResponse.Status.Length > 0)
                {
                    string firstChar = refundResponse.Status.Substring(0, 1);
                    switch (firstChar)
                    {
                        case "2":
                            break;

                        case "4":
                            if (refundResponse.Status == "400")
                            {
                                data.LastErrorString = "400 Bad Request";
                                return string.Empty;
                            }
                            if (refundResponse.Status == "401")
                            {
                                data.LastErrorString = "401 Unautorized.";
                                return string.Empty;
                            }
                            if (refundResponse.Status == "404")
                            {
                                data.LastErrorString = "404 Not Found";
                                return string.Empty;
                            }
                            data.LastErrorString = refundResponse.Status + ". Refund failed";
                            return string.Empty;

                        case "5":
                            data.LastErrorString = refundResponse.Status + ". Refund failed";
                            return string.Empty;
                    }
                }
            }
            else
            {
                // A null status is rejected here without a log line.
                data.LastErrorString = "No valid statuscode returned";
                return string.Empty;
            }

            // The response must echo the requested value, currency and description. Any difference
            // is logged with the requested and returned values side by side and is treated as a
            // failure, even when the refund was created.
            if (refundResponse.Amount.Value != refundRequest.Amount.Value ||
                refundResponse.Amount.Currency != refundRequest.Amount.Currency ||
                refundResponse.Description != refundRequest.Description
                )
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, "Refund resulted in unexpected response!");
                logging.LogData(MollieFileLogging.LogLevels.normal, "Requested:");
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Currency   : {0}", refundRequest.Amount.Currency));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Value      : {0}", refundRequest.Amount.Value));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Description: {0}", refundRequest.Description));
                logging.LogData(MollieFileLogging.LogLevels.normal, "Returned:");
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Currency   : {0}", refundResponse.Amount.Currency));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Value      : {0}", refundResponse.Amount.Value));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Description: {0}", refundResponse.Description));
                data.LastErrorString = "New Refund resulted in unexpected response! See Mollie Logging for more detail";
                return string.Empty;
            }

            // This point is reached only after every check passes; the caller keeps the returned
            // id together with the payment id to query it later through GetRefundStatus.
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Success: Id={0} for PaymentId={1} ", refundResponse.Id, refundResponse.PaymentId));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Status: {0}", refundResponse.Status));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Metadata: {0}", refundResponse.Metadata));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Description: {0}", refundResponse.Description));

            return refundResponse.Id;
        }

        /// <summary>
        /// Returns the status text of one refund of one payment, or an empty string with
        /// LastErrorString set. The ids sent to the API come from the arguments, not from the
        /// properties.
        /// </summary>
        public string GetRefundStatus(string paymentId, string refundId)
        {
            logging.LogSeperator();

            IRefundClient refundClient = new RefundClient(data.ApiKey);
            RefundResponse refundResponse = null;

            try
            {
                Task task1 = Task.Run(async () =>
                {
                    refundResponse = await refundClient.GetRefundAsync(paymentId, refundId, false);
                });
                // GetResult unwraps the exception, so the provider exception is caught directly
                // here, and any other one, such as a network failure, by the general catch.
                task1.GetAwaiter().GetResult();
            }
            catch(Mollie.Api.Client.MollieApiException ex)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: Refund failed for Payment Id {0}", this.PaymentId));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: {0}", ex.Message));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: {0}", ex.Details.Title));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: {0}", ex.Details.Status));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: {0}", ex.Details.Detail));
                data.LastErrorString = ex.Details.Detail;
                return string.Empty;
            }
            catch (System.Exception ex)
            {
                // Any other failure, such as a network error, logs both ids, and its message
                // becomes the error text.
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: GetRefundStatus failed for Payment Id {0}, Refund Id {1}", paymentId, refundId));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: {0}", ex.Message));
                data.LastErrorString = ex.Message;
                return string.Empty;
            }

            // A call that completed without producing a response counts as a failure.
            if (refundResponse == null)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Error: GetRefundStatus failed for Payment Id {0}, Refund Id {1}", paymentId, refundId));
                logging.LogData(MollieFileLogging.LogLevels.normal, "Request returned a null value");
                data.LastErrorString = "GetRefundStatus Request returned a null value";
                return string.Empty;
            }

            // The response must name the same payment and refund that were requested. A mismatch
            // is logged with both pairs and treated as a failure, using the same error text that
            // RefundAmount sets for a mismatch.
            if (refundResponse.PaymentId != paymentId ||  refundResponse.Id != refundId)
            {
                logging.LogData(MollieFileLogging.LogLevels.normal, "GetRefundStatus resulted in unexpected response!");
                logging.LogData(MollieFileLogging.LogLevels.normal, "Requested:");
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Payment Id   : {0}", paymentId));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Refund Id    : {0}", refundId));
                logging.LogData(MollieFileLogging.LogLevels.normal, "Returned:");
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Payment Id   : {0}", refundResponse.PaymentId));
                logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Refund Id    : {0}", refundResponse.Id));
                data.LastErrorString = "New Refund resulted in unexpected response! See Mollie Logging for more detail";
                return string.Empty;
            }

            // On success the response details are logged before the status is returned.
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Success: Id={0} for PaymentId={1} ", refundResponse.Id, refundResponse.PaymentId));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Status: {0}", refundResponse.Status));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Metadata: {0}", refundResponse.Metadata));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Description: {0}", refundResponse.Description));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Links: {0}", refundResponse.Links.ToString()));
            logging.LogData(MollieFileLogging.LogLevels.normal, string.Format("Resource: {0}", refundResponse.Resource));

            // The status is returned as the API gave it; unlike RefundAmount, no first-character
            // check is made here.
            return refundResponse.Status;
        }
    }
}
