// Replacement for the Mollie API client library's clients (Mollie.Api.Client...), written from how 010
// (QuaviLin) calls them: Bearer-key HTTP with JSON against the v2 API. The API address is
// https://api.mollie.com/v2/ unless the environment variable MOLLIE_API_URL names another.
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Mollie.Api.Client.Abstract;
using Mollie.Api.Models.Payment.Request;
using Mollie.Api.Models.Payment.Response;
using Mollie.Api.Models.Refund;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Mollie.Api.Client.Abstract
{
    public interface IPaymentClient
    {
        Task<PaymentResponse> CreatePaymentAsync(PaymentRequest paymentRequest);

        Task<PaymentResponse> GetPaymentAsync(string paymentId, bool testmode = false, bool includeQrCode = false, bool includeRemainderDetails = false);
    }

    public interface IRefundClient
    {
        Task<RefundResponse> CreateRefundAsync(string paymentId, RefundRequest refundRequest);

        Task<RefundResponse> GetRefundAsync(string paymentId, string refundId, bool testmode = false);
    }
}

namespace Mollie.Api.Client
{
    /// <summary>The error answer of the API.</summary>
    public class MollieErrorMessage
    {
        public int Status { get; set; }

        public string Title { get; set; }

        public string Detail { get; set; }
    }

    public class MollieApiException : Exception
    {
        public MollieApiException(MollieErrorMessage details)
            : base(details.Status + " " + details.Title + ": " + details.Detail)
        {
            Details = details;
        }

        public MollieErrorMessage Details { get; private set; }
    }

    public abstract class BaseMollieClient
    {
        static readonly JsonSerializerSettings Json = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            NullValueHandling = NullValueHandling.Ignore
        };

        readonly string apiKey;

        /// <summary>
        /// Any key is accepted here, null or empty included, and it only shows up later as the
        /// Bearer value; the Mollie library's client constructor throws ArgumentNullException for
        /// an empty key.
        /// </summary>
        protected BaseMollieClient(string apiKey)
        {
            this.apiKey = apiKey;
        }

        static string ApiUrl
        {
            get
            {
                // The API address can be switched with MOLLIE_API_URL, which is read anew on every
                // request and given exactly one trailing slash; the Mollie library does not read
                // this variable.
                string url = Environment.GetEnvironmentVariable("MOLLIE_API_URL");
                return string.IsNullOrEmpty(url) ? "https://api.mollie.com/v2/" : url.TrimEnd('/') + "/";
            }
        }

        protected async Task<T> SendAsync<T>(HttpMethod method, string path, object body)
        {
            // A new HttpClient is made and disposed for each call, while the Mollie library's
            // client keeps one HttpClient, passed in or its own, for its whole lifetime.
            using (var client = new HttpClient())
            using (var request = new HttpRequestMessage(method, ApiUrl + path))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", apiKey);
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                if (body != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(body, Json), Encoding.UTF8, "application/json");
                using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        MollieErrorMessage error = null;
                        try { error = JsonConvert.DeserializeObject<MollieErrorMessage>(text, Json); }
                        catch (JsonException) { }
                        throw new MollieApiException(error ?? new MollieErrorMessage { Status = (int)response.StatusCode, Title = response.ReasonPhrase, Detail = text });
                    }
                    return JsonConvert.DeserializeObject<T>(text, Json);
                }
            }
        }

        protected static string Query(bool testmode, params string[] includes)
        {
            string query = testmode ? "testmode=true" : "";
            string include = string.Join(",", Array.FindAll(includes, i => i != null));
            if (include != "")
                query += (query == "" ? "" : "&") + "include=" + include;
            return query == "" ? "" : "?" + query;
        }
    }

    public class PaymentClient : BaseMollieClient, IPaymentClient
    {
        public PaymentClient(string apiKey) : base(apiKey)
        {
        }

        public Task<PaymentResponse> CreatePaymentAsync(PaymentRequest paymentRequest)
        {
            return SendAsync<PaymentResponse>(HttpMethod.Post, "payments", paymentRequest);
        }

        public Task<PaymentResponse> GetPaymentAsync(string paymentId, bool testmode = false, bool includeQrCode = false, bool includeRemainderDetails = false)
        {
            return SendAsync<PaymentResponse>(HttpMethod.Get, "payments/" + Uri.EscapeDataString(paymentId)
                + Query(testmode, includeQrCode ? "details.qrCode" : null, includeRemainderDetails ? "details.remainderDetails" : null), null);
        }
    }

    public class RefundClient : BaseMollieClient, IRefundClient
    {
        public RefundClient(string apiKey) : base(apiKey)
        {
        }

        public Task<RefundResponse> CreateRefundAsync(string paymentId, RefundRequest refundRequest)
        {
            return SendAsync<RefundResponse>(HttpMethod.Post, "payments/" + Uri.EscapeDataString(paymentId) + "/refunds", refundRequest);
        }

        public Task<RefundResponse> GetRefundAsync(string paymentId, string refundId, bool testmode = false)
        {
            return SendAsync<RefundResponse>(HttpMethod.Get, "payments/" + Uri.EscapeDataString(paymentId) + "/refunds/" + Uri.EscapeDataString(refundId) + Query(testmode), null);
        }
    }
}
