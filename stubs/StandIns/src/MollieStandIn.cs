// Stand-in for Mollie's payments API v2 (payments, refunds) that 010 (QuaviLin) calls through the
// Mollie.Api replacement. Checks the Bearer API key, keeps the payments it created (open, then paid once
// the checkout link is visited or MarkPaid is called) and their refunds (up to the paid amount);
// answers JSON with _links, errors as {status, title, detail}.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandIns
{
    /// <summary>
    /// Payments exist only if created through this object, ids are sequential and mode is always
    /// test whatever the key, whereas Mollie issues random ids and reports live for a live key.
    /// </summary>
    public class MollieStandIn : HttpStandIn
    {
        readonly string apiKey;
        int counter;
        public readonly Dictionary<string, JObject> Payments = new Dictionary<string, JObject>();
        readonly Dictionary<string, List<JObject>> refunds = new Dictionary<string, List<JObject>>();

        public MollieStandIn(string apiKey)
        {
            this.apiKey = apiKey;
        }

        /// <summary>The API address a client uses (MOLLIE_API_URL).</summary>
        public string ApiUrl { get { return BaseUrl + "v2/"; } }

        /// <summary>Stand-in control: the consumer has paid.</summary>
        public void MarkPaid(string paymentId)
        {
            lock (this)
                Payments[paymentId]["status"] = "paid";
        }

        static decimal Value(JToken amount)
        {
            return decimal.Parse((string)amount["value"], CultureInfo.InvariantCulture);
        }

        static JObject Money(string currency, decimal value)
        {
            return new JObject { ["currency"] = currency, ["value"] = value.ToString("0.00", CultureInfo.InvariantCulture) };
        }

        static void Json(HttpListenerContext ctx, int status, JToken body)
        {
            Reply(ctx, status, "application/hal+json", body.ToString(Formatting.None));
        }

        static void Error(HttpListenerContext ctx, int status, string title, string detail)
        {
            Json(ctx, status, new JObject { ["status"] = status, ["title"] = title, ["detail"] = detail });
        }

        decimal Refunded(string paymentId)
        {
            return refunds[paymentId].Where(r => (string)r["status"] != "failed").Sum(r => Value(r["amount"]));
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            string[] parts = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
            // Visiting the checkout link marks the payment paid at once, with no authentication or
            // choice of method, unlike Mollie's hosted checkout, where the consumer completes the
            // payment.
            if (parts.Length == 2 && parts[0] == "checkout" && Payments.ContainsKey(parts[1]))
            {
                Payments[parts[1]]["status"] = "paid";
                Reply(ctx, 200, "text/html", "<html><body>Payment " + parts[1] + " paid</body></html>");
                return;
            }
            if (ctx.Request.Headers["Authorization"] != "Bearer " + apiKey)
            {
                Error(ctx, 401, "Unauthorized Request", "Missing authentication, or failed to authenticate");
                return;
            }
            if (parts.Length < 2 || parts[0] != "v2" || parts[1] != "payments")
            {
                Error(ctx, 404, "Not Found", "The resource could not be found");
                return;
            }
            JObject request = body.Length > 0 ? JObject.Parse(body) : null;
            JObject payment = null;
            if (parts.Length > 2 && !Payments.TryGetValue(parts[2], out payment))
            {
                Error(ctx, 404, "Not Found", "No payment exists with token " + parts[2] + ".");
                return;
            }
            string method = ctx.Request.HttpMethod;
            // Only creating and getting a payment, and creating and getting a refund, are handled;
            // listing payments or refunds ends in the 405 answer, though Mollie's API supports
            // both.
            if (method == "POST" && parts.Length == 2)
            {
                if (request["amount"] == null || Value(request["amount"]) <= 0 || string.IsNullOrEmpty((string)request["description"]) || string.IsNullOrEmpty((string)request["redirectUrl"]))
                {
                    Error(ctx, 422, "Unprocessable Entity", "The amount, description and redirectUrl are required");
                    return;
                }
                string id = "tr_" + (++counter).ToString("D6") + "Stand";
                payment = new JObject
                {
                    ["resource"] = "payment", ["id"] = id, ["mode"] = "test", ["status"] = "open",
                    ["amount"] = request["amount"], ["description"] = request["description"], ["method"] = request["method"],
                    ["metadata"] = request["metadata"], ["locale"] = request["locale"], ["redirectUrl"] = request["redirectUrl"],
                    ["createdAt"] = DateTime.UtcNow.ToString("s") + "+00:00",
                    ["_links"] = new JObject
                    {
                        ["self"] = new JObject { ["href"] = ApiUrl + "payments/" + id, ["type"] = "application/hal+json" },
                        ["checkout"] = new JObject { ["href"] = BaseUrl + "checkout/" + id, ["type"] = "text/html" }
                    }
                };
                Payments[id] = payment;
                refunds[id] = new List<JObject>();
                Json(ctx, 201, payment);
            }
            else if (method == "GET" && parts.Length == 3)
            {
                decimal paid = Value(payment["amount"]), refunded = Refunded(parts[2]);
                var answer = (JObject)payment.DeepClone();
                // A paid payment gains no paidAt field here, which Mollie's payment object
                // carries.
                if ((string)payment["status"] == "paid")
                {
                    answer["amountRefunded"] = Money((string)payment["amount"]["currency"], refunded);
                    answer["amountRemaining"] = Money((string)payment["amount"]["currency"], paid - refunded);
                }
                Json(ctx, 200, answer);
            }
            else if (method == "POST" && parts.Length == 4 && parts[3] == "refunds")
            {
                decimal left = (string)payment["status"] == "paid" ? Value(payment["amount"]) - Refunded(parts[2]) : 0;
                if (request["amount"] == null || (string)request["amount"]["currency"] != (string)payment["amount"]["currency"] || Value(request["amount"]) <= 0 || Value(request["amount"]) > left)
                {
                    Error(ctx, 422, "Unprocessable Entity", "The refund amount is higher than the amount that can be refunded (" + left.ToString("0.00", CultureInfo.InvariantCulture) + ")");
                    return;
                }
                string id = "re_" + (++counter).ToString("D6") + "Stand";
                var refund = new JObject
                {
                    ["resource"] = "refund", ["id"] = id, ["paymentId"] = parts[2], ["status"] = "pending",
                    ["amount"] = request["amount"], ["description"] = request["description"], ["metadata"] = request["metadata"],
                    ["_links"] = new JObject
                    {
                        ["self"] = new JObject { ["href"] = ApiUrl + "payments/" + parts[2] + "/refunds/" + id },
                        ["payment"] = new JObject { ["href"] = ApiUrl + "payments/" + parts[2] }
                    }
                };
                refunds[parts[2]].Add(refund);
                Json(ctx, 201, refund);
                // The refund is carried out once it has been answered: the next read shows it done.
                refund["status"] = "refunded";
            }
            else if (method == "GET" && parts.Length == 5 && parts[3] == "refunds")
            {
                JObject refund = refunds[parts[2]].FirstOrDefault(r => (string)r["id"] == parts[4]);
                if (refund == null)
                    Error(ctx, 404, "Not Found", "No refund exists with token " + parts[4] + ".");
                else
                    Json(ctx, 200, refund);
            }
            else
                Error(ctx, 405, "Method Not Allowed", "Unsupported request " + method + " " + ctx.Request.Url.AbsolutePath);
        }
    }
}
