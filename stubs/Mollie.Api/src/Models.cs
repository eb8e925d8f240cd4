// Replacement for the Mollie API client library's models (Mollie.Api.Models...), written from how 010
// (QuaviLin) uses them; JSON as the Mollie v2 API writes it (camelCase, _links).
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Mollie.Api.Models
{
    public class Amount
    {
        public Amount()
        {
        }

        public Amount(string currency, decimal value)
        {
            Currency = currency;
            Value = value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        public string Currency { get; set; }

        /// <summary>The amount as the API writes it, e.g. "10.00".</summary>
        public string Value { get; set; }

        public override string ToString()
        {
            return Value + " " + Currency;
        }
    }

    public class UrlLink
    {
        public string Href { get; set; }
    }

    /// <summary>A metadata value: any JSON on the wire, its JSON text in the model.</summary>
    internal class RawJsonConverter : JsonConverter
    {
        public override bool CanConvert(System.Type objectType)
        {
            return objectType == typeof(string);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);
            return token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            string text = (string)value;
            JToken token;
            try { token = JToken.Parse(text); }
            catch (JsonReaderException) { token = new JValue(text); }
            token.WriteTo(writer);
        }
    }
}

namespace Mollie.Api.Models.Payment.Request
{
    /// <summary>
    /// Only these six fields are serialized, so a request built here cannot carry the other fields
    /// of the Mollie library's PaymentRequest, such as a webhook URL.
    /// </summary>
    public class PaymentRequest
    {
        public Amount Amount { get; set; }

        public string Description { get; set; }

        public string RedirectUrl { get; set; }

        public string Locale { get; set; }

        public string Method { get; set; }

        [JsonConverter(typeof(RawJsonConverter))]
        public string Metadata { get; set; }
    }
}

namespace Mollie.Api.Models.Payment.Response
{
    public class PaymentResponseLinks
    {
        public UrlLink Self { get; set; }

        public UrlLink Checkout { get; set; }

        public override string ToString()
        {
            return "self " + (Self == null ? "" : Self.Href) + ", checkout " + (Checkout == null ? "" : Checkout.Href);
        }
    }

    /// <summary>
    /// Any answer field outside this list, such as the method or creation time that the Mollie
    /// library's PaymentResponse exposes, is dropped when the API's JSON is read.
    /// </summary>
    public class PaymentResponse
    {
        public string Resource { get; set; }

        public string Id { get; set; }

        public string Status { get; set; }

        public Amount Amount { get; set; }

        public Amount AmountRemaining { get; set; }

        public Amount AmountRefunded { get; set; }

        public Amount AmountCaptured { get; set; }

        public string Description { get; set; }

        [JsonConverter(typeof(RawJsonConverter))]
        public string Metadata { get; set; }

        [JsonProperty("_links")]
        public PaymentResponseLinks Links { get; set; }

        public override string ToString()
        {
            return string.Format("Id: {0} - Status: {1} - Amount: {2} - Description: {3}", Id, Status, Amount, Description);
        }
    }
}

namespace Mollie.Api.Models.Refund
{
    public class RefundRequest
    {
        public Amount Amount { get; set; }

        public string Description { get; set; }

        [JsonConverter(typeof(RawJsonConverter))]
        public string Metadata { get; set; }
    }

    public class RefundResponseLinks
    {
        public UrlLink Self { get; set; }

        public UrlLink Payment { get; set; }

        public override string ToString()
        {
            return "self " + (Self == null ? "" : Self.Href) + ", payment " + (Payment == null ? "" : Payment.Href);
        }
    }

    public class RefundResponse
    {
        public string Resource { get; set; }

        public string Id { get; set; }

        public string PaymentId { get; set; }

        public string Status { get; set; }

        public Amount Amount { get; set; }

        public string Description { get; set; }

        [JsonConverter(typeof(RawJsonConverter))]
        public string Metadata { get; set; }

        [JsonProperty("_links")]
        public RefundResponseLinks Links { get; set; }
    }
}
