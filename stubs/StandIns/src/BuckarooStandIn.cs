// Stand-in for the Buckaroo NVP gateway (?op=refundinfo, ?op=transactionrequest, ?op=invoiceinfo).
// Checks brq_signature with the website's secret key, keeps the paid transactions and invoices it was
// seeded with and the refunds made on them; answers URL-encoded BRQ_ pairs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Web;

namespace StandIns
{
    public class BuckarooStandIn : HttpStandIn
    {
        public class Transaction
        {
            public string Key, Invoice, ServiceCode;
            public decimal Amount, Refunded;
        }

        readonly string websiteKey, secretKey;
        readonly Dictionary<string, Transaction> transactions = new Dictionary<string, Transaction>();
        int counter;

        public BuckarooStandIn(string websiteKey, string secretKey)
        {
            this.websiteKey = websiteKey;
            this.secretKey = secretKey;
        }

        public void AddTransaction(string key, string invoice, decimal amount, string serviceCode)
        {
            transactions[key] = new Transaction { Key = key, Invoice = invoice, Amount = amount, ServiceCode = serviceCode };
        }

        public Transaction Find(string key)
        {
            Transaction t;
            return key != null && transactions.TryGetValue(key, out t) ? t : null;
        }

        static string Money(decimal amount)
        {
            return amount.ToString("0.00", CultureInfo.InvariantCulture);
        }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var form = HttpUtility.ParseQueryString(body);
            var fields = form.AllKeys.Where(k => k != null).ToDictionary(k => k, k => form[k] ?? "");
            string Get(string k) { string v; return fields.TryGetValue(k, out v) ? v : ""; }
            string signed = string.Concat(fields
                .Where(f => (f.Key.StartsWith("brq_") && f.Key != "brq_signature") || f.Key.StartsWith("add_") || f.Key.StartsWith("cust"))
                .OrderBy(f => f.Key, StringComparer.Ordinal).Select(f => f.Key + "=" + f.Value)) + secretKey;
            string sign = Get("brq_signature");
            var answer = new List<KeyValuePair<string, string>>();
            void Add(string k, string v) { answer.Add(new KeyValuePair<string, string>(k, v)); }

            if (Get("brq_websitekey") != websiteKey || Hash(ShaByLength(sign), signed) != sign)
            {
                Add("BRQ_APIRESULT", "Fail");
                Add("BRQ_APIERRORMESSAGE", "Invalid signature or website key");
            }
            else
            {
                switch (ctx.Request.QueryString["op"])
                {
                    case "refundinfo":
                        Transaction info = Find(Get("brq_transaction"));
                        if (info == null)
                        {
                            Add("BRQ_APIRESULT", "Fail");
                            Add("BRQ_APIERRORMESSAGE", "Transaction not found");
                            break;
                        }
                        Add("BRQ_APIRESULT", "Success");
                        Add("BRQ_REFUNDINFO_1_SERVICECODE", info.ServiceCode);
                        Add("BRQ_REFUNDINFO_1_ISREFUNDABLE", info.Refunded < info.Amount ? "True" : "False");
                        Add("BRQ_REFUNDINFO_1_MAXIMUMREFUNDAMOUNT", Money(info.Amount - info.Refunded));
                        Add("BRQ_REFUNDINFO_1_REFUNDCURRENCY", "EUR");
                        break;
                    case "transactionrequest":
                        Transaction original = Find(Get("brq_originalTransaction"));
                        decimal amount;
                        if (original == null || Get("brq_payment_method") != original.ServiceCode
                            || Get("brq_service_" + original.ServiceCode + "_action") != "Refund"
                            || !decimal.TryParse(Get("brq_amount_credit"), NumberStyles.Number, CultureInfo.InvariantCulture, out amount)
                            || amount <= 0 || amount > original.Amount - original.Refunded)
                        {
                            Add("BRQ_APIRESULT", "Fail");
                            Add("BRQ_STATUSCODE", "491");
                            Add("BRQ_APIERRORMESSAGE", "Refund not possible for this transaction or amount");
                            break;
                        }
                        original.Refunded += amount;
                        string refundKey = "R" + (++counter).ToString("D8") + original.Key;
                        transactions[refundKey] = new Transaction { Key = refundKey, Invoice = Get("brq_invoicenumber"), Amount = -amount, ServiceCode = original.ServiceCode };
                        Add("BRQ_APIRESULT", "Success");
                        Add("BRQ_STATUSCODE", "190");
                        Add("BRQ_AMOUNT_CREDIT", Money(amount));
                        Add("BRQ_INVOICENUMBER", Get("brq_invoicenumber"));
                        Add("BRQ_TRANSACTIONS", refundKey);
                        break;
                    case "invoiceinfo":
                        var found = transactions.Values.Where(t => t.Invoice == Get("brq_invoicenumber")).ToList();
                        Add("BRQ_APIRESULT", found.Count > 0 ? "Success" : "Fail");
                        Add("BRQ_INVOICE_1_NUMBER", Get("brq_invoicenumber"));
                        for (int i = 0; i < found.Count; i++)
                            Add("BRQ_INVOICE_1_TRANSACTIONS_" + (i + 1) + "_ID", found[i].Key);
                        break;
                    default:
                        Add("BRQ_APIRESULT", "Fail");
                        Add("BRQ_APIERRORMESSAGE", "Unknown operation");
                        break;
                }
            }
            Reply(ctx, 200, "application/x-www-form-urlencoded",
                string.Join("&", answer.Select(a => a.Key + "=" + HttpUtility.UrlEncode(a.Value))));
        }
    }
}
