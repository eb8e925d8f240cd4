// Stand-in for the Ogone (Ingenico ePayments) DirectLink back office: maintenancedirect.asp (refunds)
// and querydirect.asp (transaction query). Keeps the transactions it was seeded with and the refunds
// made on them; answers <ncresponse> XML as the gateway does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using System.Web;

namespace StandIns
{
    /// <summary>
    /// Knows only the transactions given to AddTransaction, while Ogone serves every transaction of
    /// the PSPID.
    /// </summary>
    public class OgoneStandIn : HttpStandIn
    {
        public class Transaction
        {
            public string PayId, OrderId, Currency;
            public int Amount, Refunded, Maintenances;
        }

        readonly string pspId, userId, password, shaKey;
        readonly Dictionary<string, Transaction> transactions = new Dictionary<string, Transaction>();

        public OgoneStandIn(string pspId, string userId, string password, string shaKey)
        {
            this.pspId = pspId;
            this.userId = userId;
            this.password = password;
            this.shaKey = shaKey;
        }

        public void AddTransaction(string payId, string orderId, int amount, string currency = "EUR")
        {
            transactions[payId] = new Transaction { PayId = payId, OrderId = orderId, Amount = amount, Currency = currency };
        }

        public Transaction Find(string payId)
        {
            Transaction t;
            return transactions.TryGetValue(payId, out t) ? t : null;
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var form = HttpUtility.ParseQueryString(body);
            var fields = form.AllKeys.Where(k => k != null).ToDictionary(k => k.ToUpperInvariant(), k => form[k]);
            string Get(string k) { string v; return fields.TryGetValue(k, out v) ? v : ""; }
            string path = ctx.Request.Url.AbsolutePath;
            Transaction t = Find(Get("PAYID")) ?? transactions.Values.FirstOrDefault(x => x.OrderId == Get("ORDERID") && Get("ORDERID") != "");

            if (Get("PSPID") != pspId || Get("USERID") != userId || Get("PSWD") != password)
                Answer(ctx, t, "", "50001119", "Unknown user or wrong password");
            else if (path.EndsWith("/querydirect.asp"))
                Answer(ctx, t, t == null ? "" : t.Refunded == 0 ? "9" : t.Refunded < t.Amount ? "91" : "8", t == null ? "50001130" : "0", t == null ? "unknown order/1/i" : "!");
            else if (!path.EndsWith("/maintenancedirect.asp"))
                Reply(ctx, 404, "text/plain", "Not found");
            else
            {
                string sign = Get("SHASIGN");
                string data = string.Concat(fields.Where(f => f.Key != "SHASIGN" && f.Value != "").OrderBy(f => f.Key, StringComparer.Ordinal)
                    .Select(f => f.Key + "=" + f.Value + shaKey));
                int amount;
                if (!string.Equals(Hash(ShaByLength(sign), data), sign, StringComparison.OrdinalIgnoreCase))
                    Answer(ctx, t, "0", "50001111", "unknown order/1/s");
                else if (t == null)
                    Answer(ctx, null, "0", "50001130", "unknown order/1/i");
                else if (Get("OPERATION") != "RFD" || !int.TryParse(Get("AMOUNT"), out amount) || amount <= 0 || amount > t.Amount - t.Refunded)
                    Answer(ctx, t, "0", "50001127", "Amount exceeds the amount left to refund");
                else if (Get("CURRENCY") != t.Currency)
                    Answer(ctx, t, "0", "50001128", "Currency differs from the transaction's " + t.Currency);
                else
                {
                    t.Refunded += amount;
                    t.Maintenances++;
                    Answer(ctx, t, "8", "0", "!", amount);
                }
            }
        }

        void Answer(HttpListenerContext ctx, Transaction t, string status, string ncError, string ncErrorPlus, int amount = 0)
        {
            string Attr(string name, object value) { return " " + name + "=\"" + SecurityElement.Escape(Convert.ToString(value)) + "\""; }
            string xml = "<?xml version=\"1.0\"?><ncresponse"
                + Attr("orderID", t == null ? "" : t.OrderId) + Attr("PAYID", t == null ? "" : t.PayId)
                + Attr("PAYIDSUB", t == null || t.Maintenances == 0 ? "" : t.Maintenances.ToString())
                + Attr("NCSTATUS", ncError == "0" ? "0" : "5") + Attr("NCERROR", ncError) + Attr("NCERRORPLUS", ncErrorPlus)
                + Attr("STATUS", status) + Attr("amount", amount != 0 ? amount : t == null ? 0 : t.Amount) + Attr("currency", t == null ? "EUR" : t.Currency)
                + "></ncresponse>";
            Reply(ctx, 200, "text/xml", xml);
        }
    }
}
