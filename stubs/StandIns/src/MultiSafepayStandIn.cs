// Stand-in for the MultiSafepay XML API (/ewx/): <refundtransaction> and <status> requests. Checks the
// merchant's API key, site code and signature, keeps the transactions it was seeded with and their
// refunds; answers with result="ok" or an <error> as the API does.
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Xml;

namespace StandIns
{
    /// <summary>
    /// Knows only the transactions given to AddTransaction, and its status answer holds just the
    /// id, status, amount and currency, whereas MultiSafepay reports every transaction of the
    /// account with many more fields.
    /// </summary>
    public class MultiSafepayStandIn : HttpStandIn
    {
        public class Transaction
        {
            public string Id, Currency;
            public long Amount, Refunded;
        }

        readonly string account, siteId, siteCode, apiKey;
        readonly Dictionary<string, Transaction> transactions = new Dictionary<string, Transaction>();

        public MultiSafepayStandIn(string account, string siteId, string siteCode, string apiKey)
        {
            this.account = account;
            this.siteId = siteId;
            this.siteCode = siteCode;
            this.apiKey = apiKey;
        }

        public void AddTransaction(string id, long amountInCents, string currency)
        {
            transactions[id] = new Transaction { Id = id, Amount = amountInCents, Currency = currency };
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var doc = new XmlDocument();
            doc.LoadXml(body);
            XmlElement root = doc.DocumentElement;
            string Get(string path) { XmlNode n = root.SelectSingleNode(path); return n == null ? "" : n.InnerText; }
            string id = Get("transaction/id");
            Transaction t;
            transactions.TryGetValue(id, out t);

            if (Get("merchant/account") != account || Get("merchant/site_id") != siteId)
                Error(ctx, root.Name, "1005", "Invalid merchant account or site");
            else if (root.Name == "status")
            {
                if (Get("merchant/site_secure_code") != siteCode)
                    Error(ctx, "status", "1005", "Invalid site secure code");
                else if (t == null)
                    Error(ctx, "status", "1006", "Invalid transaction ID");
                else
                    Reply(ctx, 200, "text/xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<status result=\"ok\"><ewallet><id>"
                        + SecurityElement.Escape(t.Id) + "</id><status>" + (t.Refunded == 0 ? "completed" : t.Refunded < t.Amount ? "partial_refunded" : "refunded")
                        + "</status></ewallet><transaction><id>" + SecurityElement.Escape(t.Id) + "</id><amount>" + t.Amount + "</amount><currency>"
                        + t.Currency + "</currency></transaction></status>");
            }
            else if (root.Name == "refundtransaction")
            {
                long amount;
                if (Get("merchant/api_key") != apiKey || Get("merchant/signature") != Hash("SHA1", siteId + siteCode + id))
                    Error(ctx, root.Name, "1032", "Invalid API key or signature");
                else if (t == null)
                    Error(ctx, root.Name, "1006", "Invalid transaction ID");
                else if (!long.TryParse(Get("transaction/amount"), out amount) || amount <= 0 || amount > t.Amount - t.Refunded
                    || Get("transaction/currency") != t.Currency)
                    Error(ctx, root.Name, "1016", "Refund amount or currency not possible");
                else
                {
                    t.Refunded += amount;
                    Reply(ctx, 200, "text/xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<refundtransaction result=\"ok\"><transaction><id>"
                        + SecurityElement.Escape(t.Id) + "</id><refunded>" + t.Refunded + "</refunded></transaction></refundtransaction>");
                }
            }
            else
                Error(ctx, "error", "1000", "Unknown request " + root.Name);
        }

        static void Error(HttpListenerContext ctx, string root, string code, string description)
        {
            Reply(ctx, 200, "text/xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<" + root + " result=\"error\"><error><code>" + code
                + "</code><description>" + description + "</description></error></" + root + ">");
        }
    }
}
