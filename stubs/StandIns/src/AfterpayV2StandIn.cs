// Stand-in for the Afterpay order management service v2 (NL and BE) that 006 (QuariNex, QuariNexBE)
// calls: SOAP 1.1 document/literal captureFull, capturePartial, refundInvoice, refundFullInvoice,
// cancelOrder, doVoid, requestNewInvoiceNumber. Checks the authorization, keeps the orders it was seeded
// with and what was captured, refunded, cancelled or voided on them; captures and refunds are also kept per
// invoice, and a refund is checked against its own invoice.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace StandIns
{
    public class AfterpayV2StandIn : SoapStandIn
    {
        static readonly XNamespace Ns = "http://www.afterpay.nl/ad3/";

        public class Order
        {
            public string Number;
            public int Amount, InvoiceNumbers;
            public bool Cancelled, Voided;
            public readonly Dictionary<string, Invoice> Invoices = new Dictionary<string, Invoice>();
            public int Captured { get { return Invoices.Values.Sum(i => i.Captured); } }
            public int Refunded { get { return Invoices.Values.Sum(i => i.Refunded); } }
        }

        public class Invoice
        {
            public int Captured, Refunded;
        }

        readonly int merchantId;
        readonly string password;
        long transactions = 1000;
        public readonly Dictionary<string, Order> Orders = new Dictionary<string, Order>();

        public AfterpayV2StandIn(int merchantId, string password)
        {
            this.merchantId = merchantId;
            this.password = password;
        }

        public void AddOrder(string number, int amountInCents)
        {
            Orders[number] = new Order { Number = number, Amount = amountInCents };
        }

        static int LinesTotal(XElement obj)
        {
            return obj.Elements().Where(e => e.Name.LocalName == "invoicelines").Sum(l => int.Parse(Value(l, "quantity")) * int.Parse(Value(l, "unitprice")));
        }

        protected override object Operation(HttpListenerContext ctx, XElement request)
        {
            string op = request.Name.LocalName;
            XElement auth = Child(request, "authorization");
            XElement obj = request.Elements().FirstOrDefault(e => e != auth);
            string number = Value(Child(obj, "transactionkey"), "ordernumber"), invoice = Value(obj, "invoicenumber");
            Order order;
            Orders.TryGetValue(number, out order);
            string field = null, failure = null;

            if (Value(auth, "merchantId") != merchantId.ToString() || Value(auth, "password") != password)
            {
                field = "password"; failure = "Authorization failed";
            }
            else if (order == null || order.Cancelled || order.Voided)
            {
                field = "ordernumber"; failure = "Unknown, cancelled or voided order " + number;
            }
            else
            {
                int left = order.Amount - order.Captured;
                Invoice inv;
                order.Invoices.TryGetValue(invoice, out inv);
                switch (op)
                {
                    case "captureFull":
                    case "capturePartial":
                        int amount = op == "captureFull" ? left : LinesTotal(obj);
                        if (amount <= 0 || amount > left) { field = "invoicelines"; failure = "Capture of " + amount + " exceeds the authorised " + left; }
                        else
                        {
                            if (inv == null) order.Invoices[invoice] = inv = new Invoice();
                            inv.Captured += amount;
                        }
                        break;
                    case "refundInvoice":
                    case "refundFullInvoice":
                        if (inv == null) { field = "invoicenumber"; failure = "Unknown invoice " + invoice; break; }
                        int captured = inv.Captured - inv.Refunded, refund = op == "refundFullInvoice" ? captured : LinesTotal(obj);
                        if (refund <= 0 || refund > captured) { field = "invoicelines"; failure = "Refund of " + refund + " exceeds the captured " + captured; }
                        else inv.Refunded += refund;
                        break;
                    case "cancelOrder":
                    case "doVoid":
                        if (order.Captured > 0) { field = "ordernumber"; failure = "Order already captured"; }
                        else if (op == "cancelOrder") order.Cancelled = true;
                        else order.Voided = true;
                        break;
                    case "requestNewInvoiceNumber":
                        order.InvoiceNumbers++;
                        break;
                    default:
                        throw new SoapFault("Client", "Unknown operation " + op);
                }
            }

            if (op == "requestNewInvoiceNumber")
                return new XElement(Ns + (op + "Response"), new XElement("return",
                    new XElement("resultId", failure == null ? 0 : 1), new XElement("timestampIn", DateTime.Now.ToString("s"))));
            return new XElement(Ns + (op + "Response"), new XElement("return",
                failure == null ? null : new XElement("failures", new XElement("failure", failure), new XElement("fieldname", field)),
                new XElement("resultId", failure == null ? 0 : field == "password" ? 1 : 2),
                new XElement("statusCode", failure == null ? "A" : "R"),
                new XElement("transactionId", ++transactions)));
        }
    }
}
