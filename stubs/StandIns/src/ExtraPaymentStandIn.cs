// Stand-in for the web shop's extra-payment service that 016 (QuareNia) calls with a GET: checks the
// MD5 signature of weborder + invoice + amount + payment password, keeps the accepted payments and
// answers <extrapayment><status>..</status><statusdescription>..</statusdescription></extrapayment>.
using System.Collections.Generic;
using System.Net;
using System.Security;

namespace StandIns
{
    public class ExtraPaymentStandIn : HttpStandIn
    {
        readonly string paymentPassword;
        public readonly Dictionary<string, string> Payments = new Dictionary<string, string>();

        public ExtraPaymentStandIn(string paymentPassword)
        {
            this.paymentPassword = paymentPassword;
        }

        /// <summary>The URL format NAV puts in BaseURL: {0} web order, {1} amount, {2} invoice, {3} signature.</summary>
        public string UrlFormat { get { return BaseUrl + "extrapayment?weborder={0}&amount={1}&invoice={2}&signature={3}"; } }

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            var q = ctx.Request.QueryString;
            string webOrder = q["weborder"], amount = q["amount"], invoice = q["invoice"];
            string status, description;
            if (q["signature"] != Hash("MD5", webOrder + invoice + amount + paymentPassword))
            {
                status = "Refused";
                description = "Invalid signature";
            }
            else if (Payments.ContainsKey(invoice))
            {
                status = "Refused";
                description = "Invoice " + invoice + " already paid";
            }
            else
            {
                Payments[invoice] = amount;
                status = "Accepted";
                description = "Payment of " + amount + " for order " + webOrder + " accepted";
            }
            Reply(ctx, 200, "text/xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><extrapayment><status>" + status
                + "</status><statusdescription>" + SecurityElement.Escape(description) + "</statusdescription></extrapayment>");
        }
    }
}
