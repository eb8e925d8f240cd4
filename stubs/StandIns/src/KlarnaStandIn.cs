// Stand-in for Klarna's order management API (/ordermanagement/v1/orders/...) that 008 (GaldeNix)
// calls through the Klarna.Rest replacement. Checks Basic credentials, keeps the orders it was seeded
// with (authorised amount) and their captures and refunds; answers JSON, errors as Klarna's
// {error_code, error_messages, correlation_id}.
using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandIns
{
    /// <summary>
    /// Knows only the orders given to AddOrder, whereas Klarna's order management API serves every
    /// order of the merchant; the statuses EXPIRED and CLOSED never arise here.
    /// </summary>
    public class KlarnaStandIn : HttpStandIn
    {
        public class Order
        {
            public string Id, Status = "AUTHORIZED";
            public int Amount, Captured, Refunded, Released;
            public int Remaining { get { return Amount - Captured - Released; } }
        }

        readonly string merchantId, sharedSecret;
        int captures;
        public readonly Dictionary<string, Order> Orders = new Dictionary<string, Order>();

        public KlarnaStandIn(string merchantId, string sharedSecret)
        {
            this.merchantId = merchantId;
            this.sharedSecret = sharedSecret;
        }

        public void AddOrder(string id, int amountInMinorUnits)
        {
            Orders[id] = new Order { Id = id, Amount = amountInMinorUnits };
        }

        static void Json(HttpListenerContext ctx, int status, object body)
        {
            Reply(ctx, status, "application/json", body == null ? "" : JsonConvert.SerializeObject(body));
        }

        static void Error(HttpListenerContext ctx, int status, string code, string message)
        {
            Json(ctx, status, new { error_code = code, error_messages = new[] { message }, correlation_id = Guid.NewGuid().ToString() });
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            string auth = ctx.Request.Headers["Authorization"];
            if (auth != "Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(merchantId + ":" + sharedSecret)))
            {
                Error(ctx, 401, "UNAUTHORIZED", "Wrong merchant id or shared secret");
                return;
            }
            // /ordermanagement/v1/orders/{id}[/action]
            string[] parts = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
            Order order;
            if (parts.Length < 4 || parts[0] != "ordermanagement" || !Orders.TryGetValue(Uri.UnescapeDataString(parts[3]), out order))
            {
                Error(ctx, 404, "NO_SUCH_ORDER", "Order not found");
                return;
            }
            string action = parts.Length > 4 ? parts[4] : "";
            JObject request = body.Length > 0 ? JObject.Parse(body) : new JObject();
            int amount;
            switch (ctx.Request.HttpMethod + " " + action)
            {
                case "GET ":
                    // Gives only these six fields, whereas Klarna's order answer also carries the
                    // order lines, the currency and much more.
                    Json(ctx, 200, new { order_id = order.Id, status = order.Status, order_amount = order.Amount, captured_amount = order.Captured,
                        refunded_amount = order.Refunded, remaining_authorized_amount = order.Remaining });
                    break;
                case "POST captures":
                    amount = (int)request["captured_amount"];
                    if (order.Status == "CANCELLED" || amount <= 0 || amount > order.Remaining)
                    {
                        Error(ctx, 403, "CAPTURE_NOT_ALLOWED", "Captured amount is higher than the remaining authorized amount.");
                        return;
                    }
                    order.Captured += amount;
                    order.Status = order.Remaining == 0 ? "CAPTURED" : "PART_CAPTURED";
                    // Sets only a Location header; Klarna's capture answer also carries a
                    // Capture-Id header.
                    ctx.Response.AddHeader("Location", ctx.Request.Url.AbsoluteUri.TrimEnd('/') + "/capture-" + (++captures));
                    Json(ctx, 201, null);
                    break;
                case "POST refunds":
                    amount = (int)request["refunded_amount"];
                    if (amount <= 0 || amount > order.Captured - order.Refunded)
                    {
                        Error(ctx, 403, "REFUND_NOT_ALLOWED", "Refunded amount is higher than the captured amount.");
                        return;
                    }
                    order.Refunded += amount;
                    // Sends no Location or Refund-Id header, which Klarna's refund answer carries.
                    Json(ctx, 201, null);
                    break;
                case "POST cancel":
                    if (order.Captured > 0 || order.Status == "CANCELLED")
                    {
                        Error(ctx, 403, "CANCEL_NOT_ALLOWED", "Cancel not allowed: the order has captures or is cancelled.");
                        return;
                    }
                    order.Status = "CANCELLED";
                    order.Released = order.Amount;
                    Json(ctx, 204, null);
                    break;
                case "POST release-remaining-authorization":
                    if (order.Captured == 0 || order.Remaining == 0)
                    {
                        Error(ctx, 403, "NO_ACTIONS_ALLOWED", "Release is allowed only on a partly captured order.");
                        return;
                    }
                    order.Released += order.Remaining;
                    order.Status = "CAPTURED";
                    Json(ctx, 204, null);
                    break;
                default:
                    Error(ctx, 405, "NOT_ALLOWED", "Unknown action " + action);
                    break;
            }
        }
    }
}
